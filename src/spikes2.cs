/*
 * On each player entry, waits 0.2 seconds, then places this object one step of Time.deltaTime * 2
 * from (10, -3) toward waypointspike and makes its collider solid.
 */
using UnityEngine;

public class spikes2 : MonoBehaviour
{
    public float speed = 0.2f;
    public GameObject waypointspike;
    public int counter;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // counter is set to 1 on every entry, so every entry passes the check below.
            counter = 1;
            if (counter == 1)
            {
                Debug.Log("ccccc");
                Invoke("Tuske", .2f);
            }
        }
    }

    private void Tuske()
    {
        transform.position = Vector2.MoveTowards(new Vector2(10f, -3f), waypointspike.transform.position, Time.deltaTime * 2f);
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }
}
