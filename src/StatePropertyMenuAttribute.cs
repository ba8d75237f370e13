/*
 * Tags a step class with a slash-separated path such as "Graphic/Set Color", stored unchanged.
 */
using System;

namespace Bowser.Interactables.States
{
    // types

    [AttributeUsage(System.AttributeTargets.Class)]
    public class StatePropertyMenuAttribute : Attribute
    {
        // fields

        public string path;

        // constructors

        public StatePropertyMenuAttribute(string path)
        {
            this.path = path;
        }
    }
}
