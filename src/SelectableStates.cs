/*
 * Holds named interaction states and tracks which one is active and which substate was last
 * applied. Awake starts every state's property lists and forces the first state. SetState only
 * records the new state and notifies the component that implements
 * IInteractionStateChangeListener. The property changes happen in ApplyStateWithSubstate, which
 * leaves the previous substate's list and applies the new one.
 */
using System;
using System.Collections.Generic;
using InspectorToolkit;
using UnityEngine;

namespace Bowser.Interactables.States
{
	[AddComponentMenu("Bowser/Selectables/Selectable States (Bowser)")]
	[HelpURL("https://wiki.example/Using-Interactables")]
	public class SelectableStates : MonoBehaviour
	{
		/// <summary>
		/// Must implement IInteractionStateChangeListener, or SetState throws.
		/// </summary>
		[Required, InterfaceComponent(typeof(IInteractionStateChangeListener), false)]
		public Component stateChangeListener;
		public bool debugStateChanges;

		/// <summary>
		/// Starts with one entry named Default, because Awake reads the first state.
		/// </summary>
		public List<InteractableState> states = new List<InteractableState>
		{
			new InteractableState(){name = "Default"}
		};

		private InteractableState activeState;
		private InteractableState appliedState;
		private InteractableSubstate currentSubState;

		public void Awake()
		{
			foreach (var state in states)
			{
				state.Start();
			}

			// Forces the first state in the list and passes force on to the listener.
			SetState(states[0].name, true);
		}

		public void OnDestroy()
		{
			foreach (var state in states)
			{
				state.End();
			}
		}

		public void SetState(string newStateName)
		{
			SetState(newStateName, false);
		}

		public void SetState(string newStateName, bool force)
		{
			// Asking for the state that is already active does nothing unless forced.
			if (activeState?.name == newStateName && !force) return;

			if (!TryGetInteractableState(newStateName, out var state))
			{
				throw new Exception($"Cannot {nameof(SetState)} '{newStateName}', it does not exist.");
			}

			activeState = state;

			if (debugStateChanges)
			{
				Debug.Log($"{gameObject.name} Selectable entered state {newStateName}");
			}

			if (stateChangeListener is IInteractionStateChangeListener listener)
			{
				listener.OnInteractionStateChanged(force);
			}
			else
			{
				throw new Exception("State Change listener is missing, cannot apply state");
			}
		}

		/// <summary>
		/// Linear search by name. With duplicate names, the first match wins.
		/// </summary>
		private bool TryGetInteractableState(string stateName, out InteractableState state)
		{
			foreach (var interactableState in states)
			{
				if (interactableState.name == stateName)
				{
					state = interactableState;
					return true;
				}
			}

			state = null;
			return false;
		}

		/// <summary>
		/// Does nothing until a state is active. For example, applying Highlighted and then Clicked
		/// on one state runs Leave on the highlighted list, then Apply on the clicked list.
		/// </summary>
		public void ApplyStateWithSubstate(InteractableSubstate substate, bool initial = false)
		{
			if (activeState != null)
			{
				// The Disabled substate is never left, so effects applied on entering it are not
				// undone by a Leave call. After SetState switches states, the substate is left on the
				// state it was applied on.
				if (currentSubState != InteractableSubstate.Disabled)
				{
					(appliedState ?? activeState).GetSubstate(currentSubState).Leave();
				}

				activeState.GetSubstate(substate).Apply(initial);
				appliedState = activeState;

				currentSubState = substate;

				if (debugStateChanges)
				{
					Debug.Log(
						$"{gameObject.name} Selectable applied substate {substate} on state {activeState.name}");
				}
			}
		}

		public bool IsStateActive(string stateName)
		{
			return activeState?.name == stateName;
		}

		/// <summary>
		/// Compares only with the last applied substate, whichever state it was applied on.
		/// </summary>
		public bool IsSubStateActive(InteractableSubstate subState)
		{
			return subState == currentSubState;
		}
	}
}
