/*
 * Holds the current control scheme for the whole game and notifies listeners when it is assigned.
 */
using System ;

public static class ControlType
{
    public static event Action<Controls> OnControlsChanged;
    private static Controls currentControl;

    public static Controls CurrentControl
    {
        get { return currentControl; }
        set
        {
            // The event fires on every assignment, even when the value is unchanged, and passes
            // the new scheme.
            currentControl = value;

            if ( OnControlsChanged != null )
                OnControlsChanged( currentControl );
        }
    }
}
