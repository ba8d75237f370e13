/*
 * Shared base for properties that drive a SelectableAnimator, holding the animator and the timing
 * and easing settings that each Apply passes along.
 */
using System;
using Fidelity.Easing;
using InspectorToolkit;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyColor(1f, 0.6f, 0.6f)]
	public abstract class AnimateStateProperty : StateProperty
	{
		public SelectableAnimator animator;

		[Min(0f)]
		public float duration = .1f;
		public EasingType easingType = EasingType.SineOut;
		/// <summary>
		/// Read only when easingType is Custom. The default rises from 0 to 1 with a start slope of
		/// 2.
		/// </summary>
		[ConditionalField("easingType", false, EasingType.Custom)]
		public AnimationCurve customEasing = new AnimationCurve(new Keyframe(0f, 0f, 2f, 2f), new Keyframe(1f, 1f));

		public override void End()
		{
			base.End();
			animator = null;
		}

	}
}
