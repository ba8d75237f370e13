/*
 * Fires a trigger parameter on the Animator on every apply, including the initial one. A trigger
 * carries no value, so only the name is stored.
 */
using System;
using InspectorToolkit;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("Animator/Set Trigger")]
	public class AnimatorSetTriggerStateProperty : AnimatorStateProperty
	{
		[AnimatorParameter("animator", AnimatorControllerParameterType.Trigger)]
		public string parameterName;

		public override void Start()
		{
			base.Start();

			// The name is hashed once here, so Apply needs Start to have run.
			parameterId = Animator.StringToHash(parameterName);
		}

		public override void Apply(bool initial = false)
		{
			animator.SetTrigger(parameterId);
		}
	}
}
