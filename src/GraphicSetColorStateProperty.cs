/*
 * Assigns a fixed color straight to the target UI Graphic when its state applies, with no fade and
 * ignoring the initial flag.
 */
using UnityEngine.UI;
using UnityEngine;
using System;

namespace Bowser.Interactables.States
{
    // types

    [Serializable]
    [StatePropertyMenu("Graphic/Set Color")]
    public class GraphicSetColorStateProperty : GraphicStateProperty
    {
        // fields

        public Color color = Color.white;

        // StateProperty

        public override void Apply(bool initial = false)
        {
            graphic.color = color;
        }
    }
}
