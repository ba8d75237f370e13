using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyColor(0.6f, 0.9f, 0.6f)]
    public abstract class SpriteRendererStateProperty : StateProperty
    {
        // fields

        public SpriteRenderer spriteRenderer;
    }
}
