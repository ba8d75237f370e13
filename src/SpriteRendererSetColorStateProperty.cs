/*
 * Sets the target SpriteRenderer's color directly when its state applies, instantly and the same
 * way on the initial application.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyMenu("Sprite Renderer/Set Color")]
    public class SpriteRendererSetColorStateProperty : SpriteRendererStateProperty
    {
        // fields

        public Color color = Color.white;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            spriteRenderer.color = color;
        }
    }
}
