/*
 * Turns the target transform toward rotation as local Euler angles in degrees, easing over
 * duration or snapping when initial is true.
 */
using System;
using Fidelity.Easing;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("Animate/Rotation")]
	public class AnimateRotationStateProperty : AnimateStateProperty
	{
		public Vector3 rotation = Vector3.zero;

		public override void Apply(bool initial = false)
		{
			animator.AnimateRotation(rotation, duration, easingType, customEasing, initial);
		}
	}
}
