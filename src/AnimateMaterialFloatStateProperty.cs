/*
 * Eases a float shader property toward value through the SelectableAnimator, and snaps to it when
 * initial is true.
 */
using System;
using Fidelity.Easing;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("Animate/Material/Float")]
	public class AnimateMaterialFloatStateProperty : AnimateMaterialPropertyStateProperty
	{
		public float value;

		public override void Apply(bool initial = false)
		{
			// On one animator, using a shader id that already has an animation of another value
			// type throws.
			animator.AnimateMaterialProperty(propertyId, value, duration, easingType, customEasing, initial);
		}
	}
}
