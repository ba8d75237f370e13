/*
 * Tests how SelectableStates selects a named InteractableState and applies or leaves the property
 * list of its current substate. The shared TestButton wires UIButton as the listener, and
 * activating it puts a state in place, so tests count calls through a UnityEvent or
 * CountingProperty. Substates change through the button's interactable flag or through direct
 * calls on the states component.
 */
using System;
using Bowser.Interactables.States;
using UnityEngine;
using UnityEngine.Events;
using Xunit;
using static Bowser.Interactables.Tests.TestButton;

namespace Bowser.Interactables.Tests
{
    // types

    public class SelectableStatesTests
    {
        // fields

        private readonly TestButton t = new TestButton();

        // tests

        [Fact]
        public void SetState_throws_for_an_unknown_name_and_for_a_missing_or_wrong_listener()
        {
            t.Activate(State("Default"));

            Assert.Contains("does not exist", Assert.Throws<Exception>(() => t.states.SetState("Unknown")).Message);
            // A null listener and the renderer, which takes no state changes, must both fail; the
            // call is forced because Default is already active and an unforced call would be
            // ignored.
            foreach (var listener in new Component[] { null, t.renderer })
            {
                t.states.stateChangeListener = listener;
                Assert.Contains("listener is missing", Assert.Throws<Exception>(() => t.states.SetState("Default", true)).Message);
            }
        }

        [Fact]
        public void SetState_ignores_the_active_name_unless_forced()
        {
            int applies = 0;
            var unityEvent = new UnityEvent();
            unityEvent.AddListener(() => applies++);
            t.Activate(State("Default", List(new UnityEventStateProperty { unityEvent = unityEvent })));

            t.states.SetState("Default");
            // The one apply comes from activation; the unforced call names the active state and
            // does nothing.
            Assert.Equal(1, applies);

            t.states.SetState("Default", true);
            Assert.Equal(2, applies);
        }

        [Fact]
        public void No_substate_applies_before_a_state_is_active()
        {
            var counter = new CountingProperty();
            // States are assigned but the object is never activated, so no state is active and a
            // highlight request must neither apply the list nor mark the substate active.
            t.states.states = new() { State("Default", highlighted: List(counter)) };

            t.states.ApplyStateWithSubstate(InteractableSubstate.Highlighted);

            Assert.Equal(0, counter.applies);
            Assert.False(t.states.IsSubStateActive(InteractableSubstate.Highlighted));
        }

        [Fact]
        public void Leaving_a_substate_leaves_its_list_but_Disabled_is_never_left()
        {
            CountingProperty normal = new CountingProperty(), disabled = new CountingProperty(), otherNormal = new CountingProperty();
            t.Activate(State("Default", List(normal), disabled: List(disabled)), State("Other", List(otherNormal)));
            // This baseline is taken after activation, so only the leaves caused below are
            // counted.
            int normalLeaves = normal.leaves;

            t.button.interactable = false;
            t.button.interactable = true;

            // Turning interactable off leaves the normal list once and applies the disabled list;
            // turning it back on does not leave the disabled list.
            Assert.Equal(normalLeaves + 1, normal.leaves);
            Assert.Equal((1, 0), (disabled.applies, disabled.leaves));

            t.states.SetState("Other");
            // Switching to Other leaves Default's normal list a second time, which shows it was
            // active again after re-enabling.
            Assert.Equal(normalLeaves + 2, normal.leaves);
            Assert.Equal((1, 0), (otherNormal.applies, otherNormal.leaves));
        }

        [Fact]
        public void Substate_None_gives_the_normal_list_and_a_list_without_properties_does_nothing()
        {
            var state = State("Default");
            Assert.Same(state.normal, state.GetSubstate(InteractableSubstate.None));

            var empty = new StatePropertyList();
            // The list's properties are never set; the test passes only if Start, Apply, Leave and
            // End all return without throwing.
            empty.Start();
            empty.Apply();
            empty.Leave();
            empty.End();
        }

        // types

        private class CountingProperty : StateProperty
        {
            // fields

            public int applies;
            /// <summary>
            /// Apply counts every call whether or not it is initial, so applies made during
            /// activation are counted too.
            /// </summary>
            public int leaves;

            // StateProperty

            public override void Apply(bool initial = false) => applies++;

            public override void Leave() => leaves++;
        }
    }
}
