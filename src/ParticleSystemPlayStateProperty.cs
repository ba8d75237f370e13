/*
 * Starts the target particle system when its state applies, including on the initial application.
 */
using System;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyMenu("Particles/Play")]
    public class ParticleSystemPlayStateProperty : ParticleSystemStateProperty
    {
        // StateProperty

        public override void Apply(bool initial = false)
        {
            // withChildren also starts any nested child particle systems.
            particleSystem.Play(withChildren: true);
        }
    }
}
