using UnityEngine.UI;
using UnityEngine;
using System;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyColor(0.6f, 0.9f, 0.6f)]
    public abstract class RendererStateProperty : StateProperty
    {
        // fields

        public Renderer renderer;
    }
}
