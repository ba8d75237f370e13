/*
 * Replaces the target renderer's material with the chosen one when its state applies, the same way
 * on the initial application.
 */
using UnityEngine;
using System;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyMenu("Renderer/Set Material")]
    public class RendererSetMaterialStateProperty : RendererStateProperty
    {
        // fields

        public Material material;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            renderer.material = material;
        }
    }
}
