/*
 * Base for Animator parameter properties. It holds the Animator and the parameter hash that
 * subclasses compute in Start, and drops the Animator in End.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyColor(1f, 0.6f, 0.6f)]
	public abstract class AnimatorStateProperty : StateProperty
	{
		public Animator animator;
		protected int parameterId;

		public override void End()
		{
			base.End();
			animator = null;
		}
	}
}
