using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads build index 5 one second after the player enters the trigger.
/// </summary>
public class Bushscript : MonoBehaviour
{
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
            // Each entry schedules another load, so re-entering within the second queues a second
            // call.
            Invoke("ChangeLevel", 1f);
        }
    }

    private void ChangeLevel()
    {
        SceneManager.LoadScene(5);
    }

}
