/*
 * Shows the on-screen button controls only while the game is running and the button scheme is
 * selected; in any other state they are hidden every frame.
 */
using UnityEngine ;

public class DisplayControls : MonoBehaviour
{
    public ControlsHandler controls ;
    public GameObject swipeTutorial ;

    private GameObject gameMngr ;
    private MainScript mainScript ;

    /// <summary>
    /// Start resolves references; CheckShow repeats this because it may be called before Start
    /// runs.
    /// </summary>
    private void Start ()
    {
        Setup () ;
    }

    public void Update ()
    {
        if ( mainScript.gameState == GameState.GameRunning )
        {
            CheckShow () ;
        }

        else
        {
            controls.Disable () ;   
        }
    
    }

    public void CheckShow ()
    {
        Setup () ;

        // Both conditions are needed: touch controls, or any non-running state, hide the buttons.
        bool isButtonControls = ( ControlType.CurrentControl == Controls.Button ) ;
        bool isGameActive = ( mainScript.gameState == GameState.GameRunning ) ;

        if ( isButtonControls && isGameActive )
        {
            controls.Enable () ;
        }

        else
        {
            controls.Disable () ;
        }
    }

    /// <summary>
    /// References are resolved lazily: MainScript comes from the object named "GameManager", and
    /// ControlsHandler defaults to the first one found in the children.
    /// </summary>
    private void Setup ()
    {
        if ( mainScript == null )
        {
            gameMngr = GameObject.Find("GameManager") ;
            mainScript = gameMngr.GetComponent<MainScript> () ;
        }

        if ( controls == null )
        {
            controls = GetComponentInChildren<ControlsHandler>() ;
        }
    }
}
