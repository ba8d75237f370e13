/*
 * Sets one named color on the target renderer through a property block, so the shared material
 * asset is left untouched.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyMenu("Renderer/Set Color")]
    public class RendererSetColorStateProperty : RendererSetPropertyStateProperty
    {
        // fields

        [ColorUsage(true, true)]
        public Color color = Color.white;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            // Reading the current block first keeps values other steps already set on this
            // renderer; Start must have created the block and resolved the id.
            renderer.GetPropertyBlock(materialPropertyBlock);
            materialPropertyBlock.SetColor(propertyId, color);
            renderer.SetPropertyBlock(materialPropertyBlock);
        }
    }
}
