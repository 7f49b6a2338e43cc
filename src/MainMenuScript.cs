/*
 * Reads the main-menu keys each frame: held flags for seven keys switch on a cheat or open the
 * credits scene, and a fresh press of any other key loads scene 1 to start the game.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    /// <summary>
    /// Each flag is set on its key's down event and cleared on its up event, so it is true only
    /// while that key is held.
    /// </summary>
    bool twoKeyDown;
    bool fourKeyDown;
    bool sixKeyDown;
    bool nKeyDown;
    bool mKeyDown;
    bool AKeyDown;
    bool XKeyDown;

    // update
    void Update()
    {
        if (Input.GetKeyDown("n"))
            nKeyDown = true;
        if (Input.GetKeyUp("n"))
            nKeyDown = false;
        if (Input.GetKeyDown("m"))
            mKeyDown = true;
        if (Input.GetKeyUp("m"))
            mKeyDown = false;

        if (Input.GetKeyDown("2"))
            twoKeyDown = true;
        if (Input.GetKeyUp("2"))
            twoKeyDown = false;
        if (Input.GetKeyDown("4"))
            fourKeyDown = true;
        if (Input.GetKeyUp("4"))
            fourKeyDown = false;
        if (Input.GetKeyDown("6"))
            sixKeyDown = true;
        if (Input.GetKeyUp("6"))
            sixKeyDown = false;

        if (Input.GetKeyDown("a"))
            AKeyDown = true;
        if (Input.GetKeyUp("a"))
            AKeyDown = false;
        if (Input.GetKeyDown("x"))
            XKeyDown = true;
        if (Input.GetKeyUp("x"))
            XKeyDown = false;

        //activate cheat
        if (twoKeyDown && fourKeyDown && sixKeyDown && nKeyDown && mKeyDown)
        {
            // This runs again on every frame that all five keys stay held, so the log line repeats
            // too.
            scoreScript.invulnerable = true;
            Debug.Log("incincibility on");
        }

        //credit scene
        if (AKeyDown && XKeyDown)
        {
            // Scene 2 loads once A and X are both held, whichever was pressed first.
            Application.LoadLevel(2);
        }


        //start game
        if (Input.anyKeyDown && !Input.GetKeyDown("2") && !Input.GetKeyDown("4") && !Input.GetKeyDown("6") && !Input.GetKeyDown("n") && !Input.GetKeyDown("m") && !Input.GetKeyDown("a") && !Input.GetKeyDown("x"))
            Application.LoadLevel(1);
    }
}
