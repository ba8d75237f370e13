namespace Bowser.Interactables.States
{
    // types
    
    public interface IInteractionStateChangeListener
    {
        // methods

        void OnInteractionStateChanged(bool initial);
    }
}
