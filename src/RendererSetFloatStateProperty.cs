/*
 * Sets one named float shader property on the target renderer through its property block when the
 * state applies.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyMenu("Renderer/Set Float")]
    public class RendererSetFloatStateProperty : RendererSetPropertyStateProperty
    {
        // fields

        public float value = 0;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            // Fetch the block, change one entry and write it back, so other entries survive; this
            // needs the block and id from Start.
            renderer.GetPropertyBlock(materialPropertyBlock);
            materialPropertyBlock.SetFloat(propertyId, value);
            renderer.SetPropertyBlock(materialPropertyBlock);
        }
    }
}
