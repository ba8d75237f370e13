/*
 * Fades the target Graphic's rendered alpha, not its color field, toward a chosen value over a set
 * time when its state applies.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Bowser.Interactables.States
{
    // types

    [System.Serializable]
    [StatePropertyMenu("Graphic/Tint Alpha")]
    public class GraphicTintAlphaStateProperty : GraphicStateProperty
    {
        // fields

        [Range(0, 1)]
        public float alpha = 1;
        [Min(0)]
        public float duration;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            // On initial application the duration is zero, so the alpha snaps; true means the fade
            // runs on unscaled time.
            graphic.CrossFadeAlpha(alpha, initial ? 0 : duration, true);
        }
    }
}
