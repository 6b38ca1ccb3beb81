/*
 * Counts player entries into this trigger. On exactly the second entry it freezes rb and loads
 * scene sceneNum 0.2 seconds later. Later entries do nothing, because the check is for equality.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelFinish : MonoBehaviour
{
    public Rigidbody2D rb;
    public int sceneNum;
    public int counter;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            counter++;

            if (counter == 2)
            {
                rb.bodyType = RigidbodyType2D.Static;
                Invoke("ChangeScenery", 0.2f);
            }
        }
    }
    void ChangeScenery()
    {
        SceneManager.LoadScene(sceneNum);
    }

}
