using System.Collections.Generic;
using System.Reflection;
using Bowser.Interactables.States;
using Bowser.Interactables.States.UnityUI;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Bowser.Interactables.Tests
{
    // types

    /// <summary>
    /// One button joined as the start and a loaded scene join it: an inactive object with a renderer,
    /// an image, SelectableAnimator, SelectableStates and UIButton, activated with a test's states.
    /// </summary>
    internal sealed class TestButton
    {
        // fields

        public const float FrameTime = 0.025f;

        public readonly GameObject gameObject = new GameObject("Button");
        public readonly Renderer renderer;
        public readonly Image image;
        public readonly SelectableAnimator animator;
        public readonly SelectableStates states;
        public readonly UIButton button;

        // constructors

        public TestButton()
        {
            gameObject.SetActive(false);
            renderer = gameObject.AddComponent<Renderer>();
            renderer.sharedMaterial = new Material();
            image = gameObject.AddComponent<Image>();
            animator = gameObject.AddComponent<SelectableAnimator>();
            animator.targetTransform = gameObject.transform;
            animator.targetRenderer = renderer;
            states = gameObject.AddComponent<SelectableStates>();
            button = gameObject.AddComponent<UIButton>();
            typeof(UIButton).GetField("selectableStates", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(button, states);
            states.stateChangeListener = button;
        }

        // public methods

        public TestButton Activate(params InteractableState[] interactableStates)
        {
            states.states = new List<InteractableState>(interactableStates);
            gameObject.SetActive(true);
            return this;
        }

        public static InteractableState State(string name, StatePropertyList normal = null, StatePropertyList highlighted = null,
            StatePropertyList clicked = null, StatePropertyList disabled = null) => new InteractableState
        {
            name = name,
            normal = normal ?? new StatePropertyList(),
            highlighted = highlighted ?? new StatePropertyList(),
            clicked = clicked ?? new StatePropertyList(),
            disabled = disabled ?? new StatePropertyList()
        };

        public static StatePropertyList List(params StateProperty[] properties) =>
            new StatePropertyList { properties = new List<StateProperty>(properties) };

        /// <summary>
        /// Runs frames of the player loop; an animation started between two steps ticks at the end of
        /// each frame after its own.
        /// </summary>
        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Time.NextFrame(FrameTime);
        }
    }
}
