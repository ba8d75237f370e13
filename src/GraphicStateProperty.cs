using System;
using UnityEngine.UI;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyColor(0.6f, 1, 0.6f)]
    public abstract class GraphicStateProperty : StateProperty
    {
        // fields

        public Graphic graphic;
    }
}
