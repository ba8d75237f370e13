/*
 * Eases the renderer's shader color toward color through the assigned SelectableAnimator, and
 * snaps to it at once when initial is true.
 */
using System;
using Fidelity.Easing;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("Animate/Material/Color")]
	public class AnimateMaterialColorStateProperty : AnimateMaterialPropertyStateProperty
	{
		/// <summary>
		/// Alpha and HDR values are allowed, so a channel may exceed 1.
		/// </summary>
		[ColorUsage(true, true)]
		public Color color = Color.white;

		public override void Apply(bool initial = false)
		{
			animator.AnimateMaterialProperty(propertyId, color, duration, easingType, customEasing, initial);
		}
	}
}
