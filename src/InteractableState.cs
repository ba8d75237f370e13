/*
 * Groups four property lists, one for each interaction substate, under a named state. Start and
 * End are forwarded to every list, and GetSubstate picks the list that SelectableStates applies or
 * leaves.
 */
using System;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[Serializable]
	public class InteractableState
	{
		public string name;
		public StatePropertyList normal;
		public StatePropertyList highlighted;
		public StatePropertyList clicked;
		public StatePropertyList disabled;

		public void Start()
		{
			normal.Start();
			highlighted.Start();
			clicked.Start();
			disabled.Start();
		}

		public void End()
		{
			normal.End();
			highlighted.End();
			clicked.End();
			disabled.End();
		}

		public StatePropertyList GetSubstate(InteractableSubstate substate)
		{
			switch (substate)
			{
				case InteractableSubstate.Clicked: return clicked;

				case InteractableSubstate.Disabled: return disabled;

				case InteractableSubstate.Highlighted: return highlighted;

				case InteractableSubstate.Normal: return normal;

				// Any other enum value falls back to the normal list.
				default: return normal;
			}
		}
	}
}
