/*
 * Ends the running player through Application.Quit; in the Editor the call has no effect.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour
{

    public void QuitGame()
    {
        Application.Quit();
    }
}
