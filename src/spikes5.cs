/*
 * On each player entry, waits 0.2 seconds, then places this object one step of Time.deltaTime * 2
 * from (27.5, -13.5) toward waypointspike and makes its collider solid.
 */
using UnityEngine;

public class spikes5 : MonoBehaviour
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
        transform.position = Vector2.MoveTowards(new Vector2(27.5f, -13.5f), waypointspike.transform.position, Time.deltaTime * 2f);
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }
}
