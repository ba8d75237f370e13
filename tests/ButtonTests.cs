using System;
using System.IO;
using Bowser.GameIntegration;
using Bowser.Interactables.States;
using Fidelity.Easing;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Xunit;
using static Bowser.Interactables.Tests.TestButton;

namespace Bowser.Interactables.Tests
{
    // types

    /// <summary>
    /// The button and each kind of state property, tested through a button joined as the start joins it.
    /// </summary>
    public class ButtonTests
    {
        // fields

        private static readonly Color Red = new Color(1f, 0f, 0f, 1f);
        private static readonly Color Green = new Color(0f, 1f, 0f, 1f);

        /// <summary>
        /// xUnit makes a new instance of the test class for each test, so every test gets its own
        /// button and none shares state with another.
        /// </summary>
        private readonly TestButton t = new TestButton();

        // tests

        [Fact]
        public void Activation_starts_every_state_and_applies_the_first_normal_list_initially()
        {
            // The id comes from the same table the renderer property uses for "_Level", so the
            // block can be read back by it.
            int otherId = Shader.PropertyToID("_Level");
            // Activation applies the first state's normal list. The 0.5 s tint is expected to land
            // with zero duration, so the first look is set at once, not faded in.
            t.Activate(
                State("Default", List(
                    new AnimateScaleStateProperty { animator = t.animator, scale = new Vector3(2f, 2f, 2f) },
                    new GraphicTintColorStateProperty { graphic = t.image, color = Red, duration = 0.5f })),
                State("Other", List(new RendererSetFloatStateProperty { renderer = t.renderer, propertyName = "_Level", value = 4f })));

            Assert.True(t.states.IsStateActive("Default"));
            Assert.True(t.states.IsSubStateActive(InteractableSubstate.Normal));
            Assert.Equal(new Vector3(2f, 2f, 2f), t.gameObject.transform.localScale);
            Assert.Equal((Red, 0f), (t.image.crossFadeColor, t.image.crossFadeDuration));

            // Switching to Other applies its normal list, which writes 4 into the renderer's
            // property block under "_Level".
            t.states.SetState("Other");
            var block = new MaterialPropertyBlock();
            t.renderer.GetPropertyBlock(block);
            Assert.Equal(4f, block.GetFloat(otherId));
        }

        [Fact]
        public void Selection_states_apply_their_substate_lists()
        {
            // Each list sets only the red channel, so the red value read back tells which substate
            // list ran last.
            StatePropertyList SetColor(float r) => List(new GraphicSetColorStateProperty { graphic = t.image, color = new Color(r, 0f, 0f, 1f) });
            var highlighted = SetColor(0.2f);
            highlighted.properties.Add(new GraphicTintColorStateProperty { graphic = t.image, color = Green, duration = 0.3f });
            // The four lists go in as normal, highlighted, clicked and disabled, with red values
            // 0.1, 0.2, 0.3 and 0.4.
            t.Activate(State("Default", SetColor(0.1f), highlighted, SetColor(0.3f), SetColor(0.4f)));

            (Action input, float r, InteractableSubstate substate)[] steps =
            {
                (t.button.OnPointerEnter, 0.2f, InteractableSubstate.Highlighted),
                (t.button.OnPointerDown, 0.3f, InteractableSubstate.Clicked),
                (t.button.OnPointerUp, 0.2f, InteractableSubstate.Highlighted),
                (t.button.OnPointerExit, 0.1f, InteractableSubstate.Normal),
                (t.button.OnSelect, 0.2f, InteractableSubstate.Highlighted),
                (() => t.button.interactable = false, 0.4f, InteractableSubstate.Disabled)
            };
            // The steps run in order and build on each other. Down after enter gives Clicked, and
            // up gives back Highlighted. OnSelect after exit is expected to show the Highlighted
            // list, so the selected state maps to it. Making the button not interactable ends on
            // the disabled list.
            foreach (var (input, r, substate) in steps)
            {
                input();
                // The colour is set, not animated, so the value must be equal at once.
                Assert.Equal(r, t.image.color.r);
                Assert.True(t.states.IsSubStateActive(substate));
            }

            // Only the highlighted list tints, so the 0.3 s from its last run is still the last
            // cross-fade after the later steps.
            Assert.Equal(0.3f, t.image.crossFadeDuration);
        }

        [Fact]
        public void A_named_state_reapplies_the_current_substate_and_logs()
        {
            StatePropertyList SetColor(Color color) => List(new GraphicSetColorStateProperty { graphic = t.image, color = color });
            // Turned on before activation so that the state changes write log lines.
            t.states.debugStateChanges = true;
            t.Activate(State("A", SetColor(Color.white), SetColor(Red)), State("B", SetColor(Color.white), SetColor(Green)));
            // Puts the button in Highlighted before the switch, so the test can check that B
            // reapplies the current substate and not normal.
            t.button.OnPointerEnter();

            var console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                t.states.SetState("B");
            }
            finally
            {
                // Restored in finally, so a failing SetState does not leave later output going
                // into this writer.
                Console.SetOut(console);
            }

            // Green comes only from B's highlighted list, so this shows the substate was applied
            // again on the new state.
            Assert.Equal(Green, t.image.color);
            Assert.True(t.states.IsStateActive("B"));
            Assert.False(t.states.IsStateActive("A"));
            Assert.True(t.states.IsSubStateActive(InteractableSubstate.Highlighted));
            Assert.Contains("Button Selectable entered state B", log.ToString());
            Assert.Contains("Button Selectable applied substate Highlighted on state B", log.ToString());
        }

        [Fact]
        public void Destroying_ends_every_property_so_a_later_apply_throws()
        {
            // A separate Animator on the same object takes the bool parameter.
            var animator = t.gameObject.AddComponent<Animator>();
            var scale = new AnimateScaleStateProperty { animator = t.animator };
            var setBool = new AnimatorSetBoolStateProperty { animator = animator, parameterName = "Open" };
            var setColor = new RendererSetColorStateProperty { renderer = t.renderer, propertyName = "_Color" };
            t.Activate(State("Default", List(scale, setBool, setColor)));

            // Called directly, as the host would call it when the object is destroyed.
            t.states.OnDestroy();

            // The test expects each property to throw NullReferenceException when applied after
            // destruction.
            Assert.Throws<NullReferenceException>(() => scale.Apply());
            Assert.Throws<NullReferenceException>(() => setBool.Apply());
            Assert.Throws<NullReferenceException>(() => setColor.Apply());
        }

        [Fact]
        public void Transform_values_ease_to_their_targets_frame_by_frame()
        {
            // Only the highlighted list is given, so activation leaves position and rotation at
            // zero and scale at one.
            t.Activate(State("Default", highlighted: List(
                new AnimatePositionStateProperty { animator = t.animator, position = new Vector3(1f, 2f, 3f) },
                new AnimateRotationStateProperty { animator = t.animator, rotation = new Vector3(0f, 0f, 90f) },
                new AnimateScaleStateProperty { animator = t.animator, scale = new Vector3(2f, 2f, 2f) })));

            t.button.OnPointerEnter();
            // After three frames the animations are part way, so each value must lie strictly
            // between its start and its target.
            Frames(3);
            var transform = t.gameObject.transform;
            Assert.InRange(transform.localPosition.z, 0.1f, 2.9f);
            Assert.InRange(transform.localEulerAngles.z, 1f, 89f);
            Assert.InRange(transform.localScale.x, 1.1f, 1.9f);

            // Frames(8) runs well past the 0.1 s, and exact equality shows each value ends on its
            // target.
            Frames(8);
            Assert.Equal(new Vector3(1f, 2f, 3f), transform.localPosition);
            Assert.Equal(new Vector3(0f, 0f, 90f), transform.localEulerAngles);
            Assert.Equal(new Vector3(2f, 2f, 2f), transform.localScale);
        }

        [Fact]
        public void Material_values_ease_through_the_property_block_and_keep_other_values()
        {
            int colorId = Shader.PropertyToID("_Color"), floatId = Shader.PropertyToID("_Float");
            int vectorId = Shader.PropertyToID("_Vector"), otherId = Shader.PropertyToID("_Other");
            t.renderer.sharedMaterial.SetColor(colorId, new Color(0f, 0f, 0f, 1f));
            t.renderer.sharedMaterial.SetFloat(floatId, 1f);
            var block = new MaterialPropertyBlock();
            // "_Other" is put into the block beforehand. The animations must write their values
            // into the block without dropping it.
            block.SetFloat(otherId, 5f);
            t.renderer.SetPropertyBlock(block);
            t.Activate(State("Default", highlighted: List(
                new AnimateMaterialColorStateProperty { animator = t.animator, propertyName = "_Color", color = Color.white },
                new AnimateMaterialFloatStateProperty { animator = t.animator, propertyName = "_Float", value = 3f },
                new AnimateMaterialVectorStateProperty { animator = t.animator, propertyName = "_Vector", value = new Vector4(2f, 2f, 2f, 2f) })));

            t.button.OnPointerEnter();
            Frames(3);
            t.renderer.GetPropertyBlock(block);
            Assert.InRange(block.GetColor(colorId).r, 0.1f, 0.9f);
            // Half way through, sine-out progress is sin(pi/4), about 0.707, so the float goes
            // from 1 toward 3 as 1 + 2 × 0.707 ≈ 2.414.
            Assert.Equal(1f + 2f * MathF.Sin(MathF.PI / 4f), block.GetFloat(floatId), 0.001f);
            Assert.InRange(block.GetVector(vectorId).x, 0.1f, 1.9f);

            Frames(8);
            t.renderer.GetPropertyBlock(block);
            Assert.Equal(Color.white, block.GetColor(colorId));
            Assert.Equal(3f, block.GetFloat(floatId));
            Assert.Equal(new Vector4(2f, 2f, 2f, 2f), block.GetVector(vectorId));
            // Still 5 after the animations, so writes into the block kept the value they did not
            // own.
            Assert.Equal(5f, block.GetFloat(otherId));
        }

        [Fact]
        public void Sine_out_runs_ahead_of_linear_and_a_custom_curve_may_overshoot()
        {
            t.Activate(State("Default", highlighted: List(
                new AnimatePositionStateProperty { animator = t.animator, position = new Vector3(1f, 0f, 0f) },
                new AnimateScaleStateProperty
                {
                    animator = t.animator, scale = new Vector3(2f, 2f, 2f), easingType = EasingType.Custom,
                    customEasing = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1.2f), new Keyframe(1f, 1f))
                })));

            t.button.OnPointerEnter();
            // Three frames of 1/60 s are 0.05 s, half of the 0.1 s duration.
            Frames(3); // the last tick falls half way through the 0.1 s

            // Sine-out at half time gives about 0.707 of the way from 0 to 1, ahead of the 0.5
            // that linear progress would give.
            Assert.Equal(MathF.Sin(MathF.PI / 4f), t.gameObject.transform.localPosition.x, 0.001f);
            // At time 0.5 the curve sits on its middle key, so the Hermite segment gives that
            // key's 1.2. Scale from 1 to 2 then reads 1 + 1 × 1.2 = 2.2, past the target.
            Assert.Equal(2.2f, t.gameObject.transform.localScale.x, 0.001f);
        }

        [Fact]
        public void Animator_parameters_are_set_by_their_hashed_names()
        {
            var animator = t.gameObject.AddComponent<Animator>();
            t.Activate(State("Default", highlighted: List(
                new AnimatorSetBoolStateProperty { animator = animator, parameterName = "Open", value = true },
                new AnimatorSetFloatStateProperty { animator = animator, parameterName = "Speed", value = 2.5f },
                new AnimatorSetIntStateProperty { animator = animator, parameterName = "Mode", value = 3 },
                new AnimatorSetTriggerStateProperty { animator = animator, parameterName = "Pulse" })));

            t.button.OnPointerEnter();

            Assert.True(animator.GetBool(Animator.StringToHash("Open")));
            Assert.Equal(2.5f, animator.GetFloat(Animator.StringToHash("Speed")));
            Assert.Equal(3, animator.GetInteger(Animator.StringToHash("Mode")));
            Assert.True(animator.GetBool(Animator.StringToHash("Pulse")));
        }

        [Fact]
        public void Behaviours_objects_and_canvas_groups_take_their_values()
        {
            // A CanvasGroup is a Behaviour, so the same component can take the enabled, alpha and
            // interactable properties.
            var group = t.gameObject.AddComponent<CanvasGroup>();
            // A new GameObject starts active, so false here can only come from the property.
            var other = new GameObject("Other");
            t.Activate(State("Default", highlighted: List(
                new BehaviourSetEnabledStateProperty { behaviour = group, isEnabled = false },
                new GameObjectSetActiveStateProperty { gameObject = other, isActive = false },
                new CanvasGroupSetAlphaStateProperty { canvasGroup = group, alpha = 0.25f },
                new CanvasGroupSetInteractableStateProperty { canvasGroup = group, isInteractable = false })));

            t.button.OnPointerEnter();

            Assert.False(group.enabled);
            Assert.False(other.activeSelf);
            Assert.Equal(0.25f, group.alpha);
            Assert.False(group.interactable);
        }

        [Fact]
        public void Graphics_take_colours_cross_fades_and_sprites()
        {
            var text = t.gameObject.AddComponent<TMP_Text>();
            Sprite own = new Sprite(), hover = new Sprite();
            // The normal list sets a null override sprite, so overrideSprite falls back to this
            // one.
            t.image.sprite = own;
            t.Activate(State("Default",
                List(
                    new GraphicTintAlphaStateProperty { graphic = text, alpha = 1f, duration = 0.2f },
                    new ImageSetSpriteStateProperty { image = t.image, sprite = null }),
                List(
                    new GraphicSetColorStateProperty { graphic = t.image, color = Red },
                    new GraphicTintColorStateProperty { graphic = t.image, color = Green, duration = 0.2f },
                    new GraphicTintAlphaStateProperty { graphic = text, alpha = 0.4f, duration = 0.2f },
                    new ImageSetSpriteStateProperty { image = t.image, sprite = hover })));
            // Activation applies the normal list's alpha tint, which is expected with zero
            // duration.
            Assert.Equal(0f, text.crossFadeDuration);

            t.button.OnPointerEnter();
            Assert.Equal(Red, t.image.color);
            Assert.Equal((Green, 0.2f), (t.image.crossFadeColor, t.image.crossFadeDuration));
            // The alpha tint changes only the alpha of the text's cross-fade colour, and its 0.2 s
            // duration is recorded.
            Assert.Equal((0.4f, 0.2f), (text.crossFadeColor.a, text.crossFadeDuration));
            Assert.Same(hover, t.image.overrideSprite);

            t.button.OnPointerExit();
            // Going back to normal sets the override to null again, and the image shows its own
            // sprite.
            Assert.Same(own, t.image.overrideSprite);
        }

        [Fact]
        public void Renderer_values_go_through_its_block_and_keep_the_others()
        {
            int colorId = Shader.PropertyToID("_Color"), floatId = Shader.PropertyToID("_Float");
            int otherId = Shader.PropertyToID("_Other");
            var block = new MaterialPropertyBlock();
            block.SetFloat(otherId, 5f);
            // The block holds "_Other" before activation, and the renderer properties must keep it
            // when they write theirs.
            t.renderer.SetPropertyBlock(block);
            var material = new Material();
            t.Activate(State("Default", highlighted: List(
                new RendererSetColorStateProperty { renderer = t.renderer, propertyName = "_Color", color = Red },
                new RendererSetFloatStateProperty { renderer = t.renderer, propertyName = "_Float", value = 0.5f },
                new RendererSetMaterialStateProperty { renderer = t.renderer, material = material })));

            t.button.OnPointerEnter();

            t.renderer.GetPropertyBlock(block);
            Assert.Equal(Red, block.GetColor(colorId));
            Assert.Equal(0.5f, block.GetFloat(floatId));
            Assert.Equal(5f, block.GetFloat(otherId));
            Assert.Same(material, t.renderer.material);
        }

        [Fact]
        public void Sprite_renderers_take_colour_and_sprite()
        {
            var spriteRenderer = t.gameObject.AddComponent<SpriteRenderer>();
            var sprite = new Sprite();
            t.Activate(State("Default", highlighted: List(
                new SpriteRendererSetColorStateProperty { spriteRenderer = spriteRenderer, color = Red },
                new SpriteRendererSetSpriteStateProperty { spriteRenderer = spriteRenderer, sprite = sprite })));

            t.button.OnPointerEnter();

            Assert.Equal(Red, spriteRenderer.color);
            Assert.Same(sprite, spriteRenderer.sprite);
        }

        [Fact]
        public void Particles_play_and_set_emission_through_the_module()
        {
            var particles = t.gameObject.AddComponent<ParticleSystem>();
            t.Activate(State("Default", highlighted: List(
                new ParticleSystemPlayStateProperty { particleSystem = particles },
                new ParticleSystemSetEmissionStateProperty { particleSystem = particles, isEmitting = false })));

            t.button.OnPointerEnter();

            Assert.True(particles.isPlaying);
            // The emission module is a handle onto its system, so the value read through a fresh
            // module shows the property's write.
            Assert.False(particles.emission.enabled);
        }

        [Fact]
        public void Unity_events_run_on_every_apply_and_a_null_one_is_skipped()
        {
            int calls = 0;
            var unityEvent = new UnityEvent();
            unityEvent.AddListener(() => calls++);
            // The second property has no event. Activation applies the normal list, which runs the
            // first event once and is expected to skip the null one without throwing.
            t.Activate(State("Default", List(new UnityEventStateProperty { unityEvent = unityEvent }, new UnityEventStateProperty())));
            Assert.Equal(1, calls);

            t.button.OnPointerEnter();
            // Entering applies the highlighted list, which has no event. Exiting applies normal
            // again, so the count goes from 1 to 2.
            t.button.OnPointerExit();

            Assert.Equal(2, calls);
        }

        [Fact]
        public void Text_vertex_gradient_is_toggled()
        {
            var text = t.gameObject.AddComponent<TMP_Text>();
            t.Activate(State("Default", highlighted: List(new TextToggleVertexGradientStateProperty { text = text, isActive = true })));

            t.button.OnPointerEnter();

            // Set directly on apply, with no animation, so the value is true right after entering.
            Assert.True(text.enableVertexGradient);
        }
    }
}
