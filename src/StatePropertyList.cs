/*
 * Holds an ordered list of steps of mixed types and forwards each lifecycle call to every entry in
 * list order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [System.Serializable]
    public class StatePropertyList
    {
        /// <summary>
        /// SerializeReference lets the list store instances of different StateProperty subclasses
        /// and keep their concrete types.
        /// </summary>
        [SerializeReference]
        public List<StateProperty> properties;


        // public methods

        public void Start()
        {
            // If the list was never assigned, each of these calls does nothing.
            if (properties != null)
            {
                foreach (var p in properties) p.Start();
            }
        }

        public void End()
        {
            if (properties != null)
            {
                foreach (var p in properties) p.End();
            }
        }

        public void Apply(bool initial = false)
        {
            if (properties != null)
            {
                // initial is passed through unchanged, so each step can choose to snap instead of
                // animate.
                foreach (var p in properties) p.Apply(initial);
            }
        }

        public void Leave()
        {
            if (properties != null)
            {
                foreach (var p in properties) p.Leave();
            }
        }
    }
}
