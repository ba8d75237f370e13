using System;
using UnityEngine.UI;
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyColor(0.9f, 0.9f, 0.6f)]
    public abstract class ParticleSystemStateProperty : StateProperty
    {
        // fields

        public ParticleSystem particleSystem;
    }
}
