/*
 * Cross-fades the target Graphic's rendered tint to a chosen color over a set duration when its
 * state applies.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Bowser.Interactables.States
{
    // types

    [System.Serializable]
    [StatePropertyMenu("Graphic/Tint Color")]
    public class GraphicTintColorStateProperty : GraphicStateProperty
    {
        // fields

        public Color color = Color.white;
        [Min(0)]
        public float duration;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            // An initial application snaps instantly; the flags select unscaled time and fade both
            // alpha and RGB.
            graphic.CrossFadeColor(color, initial ? 0 : duration, true, true, true);
        }
    }
}
