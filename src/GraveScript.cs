using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads build index 5 one second after the player enters; same as Bushscript.
/// </summary>
public class GraveScript : MonoBehaviour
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
            Invoke("ChangeLevel", 1f);
        }
    }
    
    private void ChangeLevel()
    {
        SceneManager.LoadScene(5);
    }
}
