/*
 * Sets the CanvasGroup's alpha on apply, which fades everything under the group at once. The
 * inspector limits the value to 0 to 1.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("CanvasGroup/Set Alpha")]
	public class CanvasGroupSetAlphaStateProperty : CanvasGroupStateProperty
	{
		[Range(0f, 1f)]
		public float alpha = 1f;

		public override void Apply(bool initial = false)
		{
			canvasGroup.alpha = alpha;
		}
	}
}
