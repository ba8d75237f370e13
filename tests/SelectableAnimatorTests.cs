/*
 * Tests how SelectableAnimator moves a TestButton's scale and material properties as its
 * SelectableStates change substate through UIButton pointer calls. Each test activates the shared
 * button with its own states, sends pointer events, advances the player loop with Frames and reads
 * the x scale. Most tests begin with StartHighlightScale, which leaves a 1-to-2 highlight half
 * way, so the assertions can tell snapping, retargeting and stopping apart.
 */
using System;
using Bowser.Interactables.States;
using Fidelity.Easing;
using UnityEngine;
using Xunit;
using static Bowser.Interactables.Tests.TestButton;

namespace Bowser.Interactables.Tests
{
    // types

    public class SelectableAnimatorTests
    {
        // fields

        private readonly TestButton t = new TestButton();

        // tests

        [Fact]
        public void Snaps_and_stays_when_the_duration_is_zero_mid_run_and_when_the_object_is_inactive()
        {
            // The clicked scale has zero duration, so pressing mid-highlight must set 0.5 at once,
            // and the unfinished highlight run must not pull it back over the next frames.
            StartHighlightScale(new AnimateScaleStateProperty { animator = t.animator, scale = new Vector3(0.5f, 0.5f, 0.5f), duration = 0f });

            t.button.OnPointerDown();
            Assert.Equal(0.5f, Scale);
            Frames(8);
            Assert.Equal(0.5f, Scale);

            // This button is never activated, so its object stays inactive and the animator must
            // set the scale at once instead of running over 0.1 s.
            var inactive = new TestButton();
            inactive.animator.AnimateScale(new Vector3(3f, 3f, 3f), 0.1f, EasingType.SineOut, null);
            Assert.Equal(3f, inactive.gameObject.transform.localScale.x);
        }

        [Fact]
        public void A_new_target_mid_run_retargets_from_the_current_value()
        {
            StartHighlightScale();
            float reached = Scale;

            t.button.OnPointerExit();
            Frames(2);
            // A value strictly between 1 and the half-way scale shows that the run started from
            // where the highlight stopped, not from 2 and not by snapping to 1.
            Assert.InRange(Scale, 1.01f, reached - 0.01f);

            Frames(8);
            Assert.Equal(1f, Scale);
        }

        [Fact]
        public void A_target_already_reached_starts_nothing()
        {
            // Enter and exit come with no frame between them, so the scale is still 1 when exit
            // targets 1, and eight frames later it must still be 1.
            t.Activate(State("Default", List(ScaleTo(1f)), List(ScaleTo(2f))));

            t.button.OnPointerEnter();
            t.button.OnPointerExit();
            Frames(8);

            Assert.Equal(1f, Scale);
        }

        [Fact]
        public void Deactivating_mid_run_stops_where_it_was_and_after_activating_the_next_change_animates()
        {
            StartHighlightScale();
            float reached = Scale;

            // While the object is inactive the run stays stopped at the half-way value; after
            // reactivation the exit to 1 must animate rather than snap.
            t.gameObject.SetActive(false);
            Frames(8);
            Assert.Equal(reached, Scale);

            t.gameObject.SetActive(true);
            t.button.OnPointerExit();
            Frames(3);
            Assert.InRange(Scale, 1.01f, reached - 0.01f);
            Frames(8);
            Assert.Equal(1f, Scale);
        }

        [Fact]
        public void A_material_property_throws_when_animated_as_a_second_type_or_an_unsupported_one()
        {
            t.Activate(State("Default"));
            int id = Shader.PropertyToID("_Typed");

            t.animator.AnimateMaterialProperty(id, Color.white, 0.1f, EasingType.SineOut, null);

            // The id was first animated as a Color, so animating it as a float throws.
            Assert.Throws<Exception>(() => t.animator.AnimateMaterialProperty(id, 1f, 0.1f, EasingType.SineOut, null));
            // The literal 1 is an int, a type with no material support, unlike the 1f above.
            Assert.Throws<NotImplementedException>(() =>
                t.animator.AnimateMaterialProperty(Shader.PropertyToID("_Untyped"), 1, 0.1f, EasingType.SineOut, null));
        }

        // private methods

        private float Scale => t.gameObject.transform.localScale.x;

        private AnimateScaleStateProperty ScaleTo(float scale) =>
            new AnimateScaleStateProperty { animator = t.animator, scale = new Vector3(scale, scale, scale) };

        /// <summary>
        /// Activates a button whose highlight scales it from 1 to 2 over 0.1 s, and leaves it half way.
        /// </summary>
        private void StartHighlightScale(AnimateScaleStateProperty clicked = null)
        {
            // State turns a null clicked list into an empty one.
            t.Activate(State("Default", List(ScaleTo(1f)), List(ScaleTo(2f)), clicked == null ? null : List(clicked)));
            t.button.OnPointerEnter();
            Frames(3);
        }
    }
}
