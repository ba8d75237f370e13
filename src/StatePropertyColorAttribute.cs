/*
 * Tags a step class with an opaque RGB color; subclasses inherit the tag because Inherited stays
 * at its default of true.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
    // types

    [AttributeUsage(System.AttributeTargets.Class)]
    public class StatePropertyColorAttribute : Attribute
    {
        // fields

        public Color color;

        // constructors

        public StatePropertyColorAttribute(float r, float g, float b)
        {
            // Alpha is always fixed at 1.
            color = new Color(r, g, b, 1);
        }
    }
}
