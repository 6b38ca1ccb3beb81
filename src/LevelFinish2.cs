/*
 * Counts player entries into this trigger and logs the count. From the fifth entry on, each entry
 * freezes rb and schedules loading scene sceneNum 0.2 seconds later.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LevelFinish2 : MonoBehaviour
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

            if (counter >= 5)
            {
                rb.bodyType = RigidbodyType2D.Static;
                Invoke("ChangeScenery", 0.2f);
            }
            Debug.Log("Ajtó: " + counter);
        }
    }
    void ChangeScenery()
    {
        SceneManager.LoadScene(sceneNum);
    }

}
