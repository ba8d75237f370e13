/*
 * Eases the target transform's local scale toward scale, or snaps when initial is true. The
 * default of one keeps the original size.
 */
using System;
using Fidelity.Easing;
using InspectorToolkit;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("Animate/Scale")]
	public class AnimateScaleStateProperty : AnimateStateProperty
	{
		[UniformVector3]
		public Vector3 scale = Vector3.one;

		public override void Apply(bool initial = false)
		{
			animator.AnimateScale(scale, duration, easingType, customEasing, initial);
		}
	}
}
