/*
 * Sets an integer parameter on the Animator each time the property is applied. Initial is ignored,
 * so the change takes effect at once.
 */
using System;
using InspectorToolkit;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("Animator/Set Integer")]
	public class AnimatorSetIntStateProperty : AnimatorStateProperty
	{
		public int value;
		[AnimatorParameter("animator", AnimatorControllerParameterType.Int)]
		public string parameterName;

		public override void Start()
		{
			base.Start();

			// The name is hashed once here so that Apply can skip the string lookup, which means
			// Apply needs Start to have run.
			parameterId = Animator.StringToHash(parameterName);
		}

		public override void Apply(bool initial = false)
		{
			animator.SetInteger(parameterId, value);
		}
	}
}
