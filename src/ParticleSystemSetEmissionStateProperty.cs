/*
 * Turns new-particle emission of the target particle system on or off when its state applies.
 */
using System;

namespace Bowser.Interactables.States
{
    [Serializable]
    [StatePropertyMenu("Particles/Set Emission")]
    public class ParticleSystemSetEmissionStateProperty : ParticleSystemStateProperty
    {
        // fields

        public bool isEmitting = true;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            var emission = particleSystem.emission;
            // The emission module is a struct that writes through to the system, but it must be
            // held in a local before it can be assigned.
            emission.enabled = isEmitting;
        }
    }
}
