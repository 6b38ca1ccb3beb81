/*
 * Loads the scene at build index 1 when StartGame is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class StratButton : MonoBehaviour
{
    public void StartGame()
    {
        SceneManager.LoadScene(1);
    }
}
