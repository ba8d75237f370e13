/*
 * Changes which sprite the target Image shows when its state applies.
 */
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [System.Serializable]
    [StatePropertyMenu("Image/Set Sprite")]
    public class ImageSetSpriteStateProperty : ImageStateProperty
    {
        // fields

        public Sprite sprite;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            // overrideSprite leaves the Image's own sprite field intact, and a null value falls
            // back to it.
            image.overrideSprite = sprite;
        }
    }
}
