/*
 * Sets whether the CanvasGroup's UI elements accept input when applied. The default is false, so a
 * newly added property blocks input.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyMenu("CanvasGroup/Set Interactable")]
	public class CanvasGroupSetInteractableStateProperty : CanvasGroupStateProperty
	{
		public bool isInteractable;

		public override void Apply(bool initial = false)
		{
			canvasGroup.interactable = isInteractable;
		}
	}
}
