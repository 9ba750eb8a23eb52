using UnityEngine;

/// <summary>
/// Defines an interface for a class to implement in order to listen for
/// input changes.
/// </summary>
public interface IInputListener
{
    /// <summary>
    /// Called with the kind of input and its value whenever the input changes.
    /// </summary>
    void InputOccured(InputManager.InputType type, float inputValue);
    /// <summary>
    /// An id that identifies this listener.
    /// </summary>
    string GetListenerId();
}
