/*
 * On Start, sets the global control scheme to startControl from the Inspector.
 */
using UnityEngine ;

public class DefaultControls : MonoBehaviour
{
    public Controls startControl ;

    private void Start ()
    {
        ControlType.CurrentControl = startControl ;
    }
}
