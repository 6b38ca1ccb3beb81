using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads build index 4 two seconds after the player enters the trigger.
/// </summary>
public class oltalchangescene : MonoBehaviour
{
    public GameObject geci;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Re-entering within two seconds queues another load.
            Invoke("ChangeLevel", 2f);
        }
    }

    private void ChangeLevel()
    {
        SceneManager.LoadScene(4);
    }
}
