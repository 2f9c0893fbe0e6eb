/*
 * Shows or hides the object it is attached to.
 */
using UnityEngine;

public class ControlsHandler : MonoBehaviour
{
    public void Enable ()
    {
        gameObject.SetActive ( true ) ;
    }

    public void Disable ()
    {
        gameObject.SetActive ( false ) ;
    }

}
