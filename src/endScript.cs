using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads the configured scene immediately when the player enters the trigger.
/// </summary>
public class endScript : MonoBehaviour
{
    [SerializeField] private int sceneNumber;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            // No delay, unlike the other exits, so the switch happens in the same physics step.
            SceneManager.LoadScene(sceneNumber);

        }
    }
}
