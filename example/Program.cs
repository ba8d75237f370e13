// The start: a short example program that does the host's part for one button, as a loaded scene and
// the player loop would, and prints what the project's code did after each step.
using System;
using System.Collections.Generic;
using System.Reflection;
using Bowser.Interactables.States;
using Bowser.Interactables.States.UnityUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// the scene: an inactive button object whose components are filled in as the scene file fills them

var button = new GameObject("Play Button");
button.SetActive(false);

var renderer = button.AddComponent<Renderer>();
renderer.sharedMaterial = new Material();
// The glow starts black in the shared material, and Print reads the animated value back from the
// renderer's property block.
int glowId = Shader.PropertyToID("_GlowColor");
renderer.sharedMaterial.SetColor(glowId, new Color(0f, 0f, 0f, 1f));
var image = button.AddComponent<Image>();
var animator = button.AddComponent<Animator>();
int pressedId = Animator.StringToHash("Pressed");
int clicks = 0;
var onClick = new UnityEvent();
// Both clicked substates carry this event, so clicks counts each time a clicked list is applied.
onClick.AddListener(() => clicks++);

var selectableAnimator = button.AddComponent<SelectableAnimator>();
selectableAnimator.targetTransform = button.transform;
selectableAnimator.targetRenderer = renderer;

var states = button.AddComponent<SelectableStates>();
var uiButton = button.AddComponent<UIButton>();
// The private field is set by reflection, as loading the scene file would set it.
typeof(UIButton).GetField("selectableStates", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(uiButton, states);
states.stateChangeListener = uiButton;
states.debugStateChanges = true;
states.states = new List<InteractableState>
{
    new InteractableState
    {
        name = "Default",
        normal = Substate(1f, new Color(0f, 0f, 0f, 1f), Color.white, false, null),
        highlighted = Substate(1.1f, new Color(0.2f, 0.2f, 0.8f, 1f), new Color(0.9f, 0.9f, 1f, 1f), false, null),
        clicked = Substate(0.9f, new Color(0.4f, 0.4f, 1f, 1f), new Color(0.7f, 0.7f, 1f, 1f), true, onClick),
        disabled = Substate(1f, new Color(0f, 0f, 0f, 1f), new Color(0.5f, 0.5f, 0.5f, 0.5f), false, null)
    },
    new InteractableState
    {
        name = "Toggled",
        normal = Substate(1.2f, new Color(0f, 0.6f, 0f, 1f), new Color(0.6f, 1f, 0.6f, 1f), false, null),
        highlighted = Substate(1.3f, new Color(0.2f, 1f, 0.2f, 1f), new Color(0.8f, 1f, 0.8f, 1f), false, null),
        clicked = Substate(1.1f, new Color(0.6f, 1f, 0.6f, 1f), new Color(0.4f, 0.8f, 0.4f, 1f), true, onClick),
        disabled = Substate(1.2f, new Color(0f, 0.2f, 0f, 1f), new Color(0.5f, 0.5f, 0.5f, 0.5f), false, null)
    }
};

// the player loop: activation, then input between frames

button.SetActive(true);
Print("activated");
Step("pointer enter", uiButton.OnPointerEnter);
Step("pointer down", uiButton.OnPointerDown);
Step("pointer up", uiButton.OnPointerUp);
Step("pointer exit", uiButton.OnPointerExit);
// Switches state while the pointer is out and not pressed, so the Toggled lists show their resting
// look.
Step("state Toggled", () => states.SetState("Toggled"));
Step("select", uiButton.OnSelect);
Step("not interactable", () => uiButton.interactable = false);
states.OnDestroy();
// The cast relies on Substate putting the scale property first in every list.
var scaleProperty = (AnimateStateProperty)states.states[0].normal.properties[0];
Console.WriteLine($"destroyed: the scale property's animator is {(scaleProperty.animator == null ? "dropped" : "kept")}");

// Every substate gets the same five properties in this order. Scale, glow and tint each run for
// 0.1 s, while the bool and the event have no duration.
StatePropertyList Substate(float scale, Color glow, Color tint, bool pressed, UnityEvent unityEvent) => new StatePropertyList
{
    properties = new List<StateProperty>
    {
        new AnimateScaleStateProperty { animator = selectableAnimator, scale = new Vector3(scale, scale, scale), duration = 0.1f },
        new AnimateMaterialColorStateProperty { animator = selectableAnimator, propertyName = "_GlowColor", color = glow, duration = 0.1f },
        new GraphicTintColorStateProperty { graphic = image, color = tint, duration = 0.1f },
        new AnimatorSetBoolStateProperty { animator = animator, parameterName = "Pressed", value = pressed },
        new UnityEventStateProperty { unityEvent = unityEvent }
    }
};

void Step(string name, Action input)
{
    input();
    // Printed before any frame ends, so the values that take effect at once show ahead of the
    // animations.
    Print($"{name}, same frame");
    // frames of a 60 Hz player until the 0.1 s animations have ended
    for (int frame = 1; frame <= 8; frame++)
    {
        // At 1/60 s a frame, 0.1 s has passed after six frames. Frame 3 prints the half-way values
        // and frame 8 the settled ones.
        Time.NextFrame(1f / 60f);
        if (frame == 3 || frame == 8) Print($"{name}, {frame} frames on");
    }
}

void Print(string step)
{
    var block = new MaterialPropertyBlock();
    renderer.GetPropertyBlock(block);
    // Gives null when no state reports active. Array.Find below likewise gives the enum's default
    // value when no substate does.
    string state = states.states.Find(s => states.IsStateActive(s.name))?.name;
    var substate = Array.Find(Enum.GetValues<InteractableSubstate>(), states.IsSubStateActive);
    Console.WriteLine($"[frame {Time.frameCount}, {Time.time:F3} s] {step}: {state}/{substate}");
    Console.WriteLine($"    scale {button.transform.localScale}, glow {block.GetColor(glowId)}, " +
                      $"tint {image.crossFadeColor} over {image.crossFadeDuration} s, Pressed {animator.GetBool(pressedId)}, clicks {clicks}");
}
