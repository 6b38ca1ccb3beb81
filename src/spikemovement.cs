/*
 * Each time the player enters the trigger, waits 0.1 seconds. It then places the spike one step of
 * Time.deltaTime * 30 from (14.5, -2.96) toward waypointspike.
 */
using UnityEngine;

public class spikemovement : MonoBehaviour
{
    public float speed = 0.2f;
    public GameObject waypointspike;
    // Start is called before the first frame update
    void Start()
    {
        
       
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Debug.Log("ccccc");
            Invoke("Tuske", .1f);
        }
    }

    private void Tuske()
    {
        transform.position = Vector2.MoveTowards(new Vector2(14.5f, -2.96f), waypointspike.transform.position, Time.deltaTime * 30f);
    }
}
