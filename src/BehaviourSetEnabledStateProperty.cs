/*
 * Enables or disables the assigned Behaviour on apply, immediately and regardless of initial.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("Behaviour/Set Enabled")]
	public class BehaviourSetEnabledStateProperty : BehaviourStateProperty
	{
		public bool isEnabled = true;

		public override void Apply(bool initial = false)
		{
			behaviour.enabled = isEnabled;
		}
	}
}
