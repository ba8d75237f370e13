using UnityEngine.UI;
using System;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyColor(0.6f, 1, 0.6f)]
    public abstract class ImageStateProperty : StateProperty
    {
        // fields

        public Image image;
    }
}
