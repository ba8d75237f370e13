/*
 * Base that holds the CanvasGroup its subclasses change.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	[StatePropertyColor(0.6f, 1f, 0.6f)]
	public abstract class CanvasGroupStateProperty : StateProperty
	{
		public CanvasGroup canvasGroup;
	}
}
