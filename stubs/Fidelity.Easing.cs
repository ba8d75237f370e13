// Replacement for the outside library Fidelity.Easing, which no registry serves: a small working
// replacement with only the members the project's code names, written from its callers.
using System;

namespace Fidelity.Easing
{
    // types

    public enum EasingType
    {
        SineOut,
        /// <summary>
        /// The caller evaluates its own curve instead of calling Ease.
        /// </summary>
        Custom
    }

    public static class Easing
    {
        // public methods

        /// <summary>
        /// Maps progress t, 0 to 1, onto the eased progress.
        /// </summary>
        public static float Ease(EasingType type, float t) => type switch
        {
            EasingType.SineOut => MathF.Sin(t * MathF.PI / 2f),
            _ => throw new ArgumentOutOfRangeException(nameof(type), type, "No easing function for this type")
        };
    }
}
