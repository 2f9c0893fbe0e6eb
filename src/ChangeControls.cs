/*
 * UI entry points that set the global control scheme, so button presses can pick touch or
 * on-screen button controls.
 */
using UnityEngine ;

public class ChangeControls : MonoBehaviour
{
    public void SwitchControls ( Controls control )
    {
        ControlType.CurrentControl = control ;
    }

    public void TouchControls ()
    {
        SwitchControls ( Controls.Touch ) ;
    }

    public void ButtonControls ()
    {
        SwitchControls ( Controls.Button ) ;
    }    
}
