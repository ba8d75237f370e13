/*
 * Eases a Vector4 shader property toward value through the SelectableAnimator, and snaps to it
 * when initial is true. The value starts as all zeros.
 */
using System;
using Fidelity.Easing;
using InspectorToolkit;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("Animate/Material/Vector")]
	public class AnimateMaterialVectorStateProperty : AnimateMaterialPropertyStateProperty
	{
		[CompactVector4]
		public Vector4 value = Vector4.zero;

		public override void Apply(bool initial = false)
		{
			animator.AnimateMaterialProperty(propertyId, value, duration, easingType, customEasing, initial);
		}
	}
}
