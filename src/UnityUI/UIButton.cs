/*
 * Extends Unity's Button so that each selection-state change also drives a SelectableStates set.
 * Selectable calls DoStateTransition whenever it evaluates the state; the Unity state is mapped to
 * an InteractableSubstate and handed on with initial false. OnInteractionStateChanged instead
 * re-applies the button's current substate and passes its own initial flag through.
 */
using TMPro;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UnityEngine;
using Bowser.Interactables.States;
using InspectorToolkit;

namespace Bowser.Interactables.States.UnityUI
{
    // components

    [AddComponentMenu("Bowser/UI/UIButton (Bowser)")]
    [HelpURL("https://docs.example/using-interactables")]
    public class UIButton : Button, IInteractionStateChangeListener
    {
        // serialized fields

        [FormerlySerializedAs("interactableStateData")]
        [SerializeField, Required]
        private SelectableStates selectableStates;


        // Button

        protected override void DoStateTransition(SelectionState state, bool instant)
        {
            // The base call keeps Button's own configured transition running before the extra
            // state data is applied.
            base.DoStateTransition(state, instant);
            // Selected maps to Highlighted and Pressed maps to Clicked; any state not listed falls
            // back to Normal.
            selectableStates.ApplyStateWithSubstate(GetInteractableSubstate(state), initial: false);
        }


        // private methods

        private InteractableSubstate GetInteractableSubstate(SelectionState state) => state switch
        {
            SelectionState.Normal => InteractableSubstate.Normal,
            SelectionState.Highlighted => InteractableSubstate.Highlighted,
            SelectionState.Pressed => InteractableSubstate.Clicked,
            SelectionState.Selected => InteractableSubstate.Highlighted,
            SelectionState.Disabled => InteractableSubstate.Disabled,
            _ => InteractableSubstate.Normal
        };


        // public methods

        public InteractableSubstate GetInteractableSubstate()
        {
            // currentSelectionState is Selectable's live state, so the result reflects the button
            // as it is at this moment.
            return GetInteractableSubstate(currentSelectionState);
        }


        // implements IInteractionStateChangeListener

        public void OnInteractionStateChanged(bool initial)
        {
            // Unlike DoStateTransition, this forwards the caller's initial flag, which lets steps
            // such as tints skip their fade on a first application.
            selectableStates.ApplyStateWithSubstate(GetInteractableSubstate(), initial: initial);
        }
    }
}
