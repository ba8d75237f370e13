// Host stand-in for InspectorToolkit's inspector attributes: a plain stand-in. The host's inspector
// reads them; here they are constructors only, and nothing reads them.
using System;
using UnityEngine;

namespace InspectorToolkit
{
    // types

    public class ConditionalFieldAttribute : Attribute
    {
        public ConditionalFieldAttribute(string fieldToCheck, bool inverse, params object[] compareValues)
        {
        }
    }

    public class RequiredAttribute : Attribute
    {
    }

    public class InterfaceComponentAttribute : Attribute
    {
        public InterfaceComponentAttribute(Type interfaceType, bool allowSceneObjects)
        {
        }
    }

    public class AutoFindAttribute : Attribute
    {
    }

    public class ShowInInspectorAttribute : Attribute
    {
    }

    public class CompactVector4Attribute : Attribute
    {
    }

    public class UniformVector3Attribute : Attribute
    {
    }

    public class AnimatorParameterAttribute : Attribute
    {
        public AnimatorParameterAttribute(string animatorField, AnimatorControllerParameterType parameterType)
        {
        }
    }
}
