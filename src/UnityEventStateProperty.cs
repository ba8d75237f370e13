/*
 * Invokes a serialized UnityEvent whenever its state applies, including on the initial
 * application.
 */
using System;
using UnityEngine.Events;

namespace Bowser.Interactables.States
{
    [Serializable]
    [StatePropertyColor(0.6f, 0.9f, 0.9f)]
    [StatePropertyMenu("Unity Event/Invoke")]
    public class UnityEventStateProperty : StateProperty
    {
        // fields

        public UnityEvent unityEvent;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            // A null event is skipped instead of throwing.
            unityEvent?.Invoke();
        }
    }
}
