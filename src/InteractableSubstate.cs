/*
 * Lists the interaction substates; UIButton's mapping never yields None.
 */
namespace Bowser.Interactables.States
{
    // types

    public enum InteractableSubstate
    {
        None,
        Normal,
        Highlighted,
        Clicked,
        Disabled
    }
}
