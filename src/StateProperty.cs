/*
 * Base for one serialized step: subclasses must implement Apply, while Start, End and Leave
 * default to doing nothing.
 */
using System;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    public abstract class StateProperty
    {
        // public methods

        public abstract void Apply(bool initial = false);

        public virtual void Start()
        {
        }

        public virtual void End()
        {
        }

        public virtual void Leave()
        {
        }
    }
}
