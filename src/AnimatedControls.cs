/*
 * Dims the control overlay to half opacity and freezes its animation when disabled; full opacity
 * and normal animation speed when enabled.
 */
using UnityEngine;

public class AnimatedControls : MonoBehaviour
{
    public Animator anim ;
    public CanvasGroup group ;

    public bool startEnabled ;

    private void Start ()
    {
        // Controls not flagged to start enabled are dimmed and frozen on their first frame.
        if ( !startEnabled )
            Disable() ;
    }

    public void Enable ()
    {
        anim.speed = 1 ;
        group.alpha = 1f ;
    }
    
    public void Disable ()
    {
        anim.speed = 0 ;
        group.alpha = 0.5f  ;
    }
}
