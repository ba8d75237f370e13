/*
 * Moves the animator's target transform toward position in local space, easing over duration or
 * snapping when initial is true.
 */
using System;
using Fidelity.Easing;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("Animate/Position")]
	public class AnimatePositionStateProperty : AnimateStateProperty
	{
		public Vector3 position = Vector3.zero;

		public override void Apply(bool initial = false)
		{
			animator.AnimatePosition(position, duration, easingType, customEasing, initial);
		}
	}
}
