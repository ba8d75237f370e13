/*
 * Replaces the sprite drawn by the target SpriteRenderer when its state applies; a null sprite
 * leaves it drawing nothing.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyMenu("Sprite Renderer/Set Sprite")]
    public class SpriteRendererSetSpriteStateProperty : SpriteRendererStateProperty
    {
        // fields

        public Sprite sprite;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            spriteRenderer.sprite = sprite;
        }
    }
}
