// Host stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events) and TextMeshPro: a plain stand-in,
// not Unity. Graphics draw nothing and hold what is written to them; Selectable takes the calls that
// an event system makes and works out its selection state as Unity's does.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    // types

    public class Graphic : MonoBehaviour
    {
        // properties

        public Color color { get; set; } = Color.white;
        /// <summary>
        /// Stand-in only, no Unity members: the tint that the last cross-fade aims at, and how long it
        /// takes. No tween runs.
        /// </summary>
        public Color crossFadeColor { get; private set; } = Color.white;
        public float crossFadeDuration { get; private set; }

        // public methods

        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            var tint = crossFadeColor;
            if (useRGB) (tint.r, tint.g, tint.b) = (targetColor.r, targetColor.g, targetColor.b);
            if (useAlpha) tint.a = targetColor.a;
            crossFadeColor = tint;
            crossFadeDuration = duration;
        }

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CrossFadeColor(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false);
        }
    }

    public class Image : Graphic
    {
        // fields

        private Sprite overriddenSprite;

        // properties

        public Sprite sprite { get; set; }
        /// <summary>
        /// Reads the image's own sprite while no override is set.
        /// </summary>
        public Sprite overrideSprite
        {
            get => overriddenSprite ?? sprite;
            set => overriddenSprite = value;
        }
    }

    public class Selectable : MonoBehaviour
    {
        // fields

        private bool isInteractable = true;
        private bool isPointerInside;
        private bool isPointerDown;
        private bool hasSelection;

        // properties

        public bool interactable
        {
            get => isInteractable;
            set
            {
                if (isInteractable == value) return;
                isInteractable = value;
                DoStateTransition(currentSelectionState, false);
            }
        }

        protected SelectionState currentSelectionState =>
            !isInteractable ? SelectionState.Disabled :
            isPointerDown ? SelectionState.Pressed :
            hasSelection ? SelectionState.Selected :
            isPointerInside ? SelectionState.Highlighted :
            SelectionState.Normal;

        // public methods: the calls an event system makes

        public void OnPointerEnter() => Transition(ref isPointerInside, true);
        public void OnPointerExit() => Transition(ref isPointerInside, false);
        public void OnPointerDown() => Transition(ref isPointerDown, true);
        public void OnPointerUp() => Transition(ref isPointerDown, false);
        public void OnSelect() => Transition(ref hasSelection, true);
        public void OnDeselect() => Transition(ref hasSelection, false);

        // protected methods

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
        }

        // private methods

        /// <summary>
        /// A button that is not interactable keeps its Disabled look whatever the pointer does.
        /// </summary>
        private void Transition(ref bool flag, bool value)
        {
            flag = value;
            if (isInteractable) DoStateTransition(currentSelectionState, false);
        }

        // types

        protected enum SelectionState
        {
            Normal,
            Highlighted,
            Pressed,
            Selected,
            Disabled
        }
    }

    public class Button : Selectable
    {
    }
}

namespace UnityEngine.Events
{
    // types

    public delegate void UnityAction();

    public class UnityEvent
    {
        // fields

        private readonly List<UnityAction> listeners = new List<UnityAction>();

        // public methods

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var listener in listeners.ToArray()) listener();
        }
    }
}

namespace TMPro
{
    // types

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        // properties

        public bool enableVertexGradient { get; set; }
    }
}
