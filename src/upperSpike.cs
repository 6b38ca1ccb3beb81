/*
 * Counts player entries and logs the count. The first entry schedules Tuske after 0.1 seconds, and
 * the third schedules Tuske2 almost at once.
 */
using UnityEngine;

public class upperSpike : MonoBehaviour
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
            counter++;
            Debug.Log(counter.ToString()+"-nál tart");
            if (counter == 1)
            {
                Debug.Log("ccccc");
                Invoke("Tuske", .1f);
            }
            if(counter==3)
            {
                Debug.Log("Elment");
                Invoke("Tuske2", .00000001f);
            }

        }
    }

    /// <summary>
    /// Tuske starts its step from (29.5, -12.5) and Tuske2 from (100, -100). Each step is
    /// Time.deltaTime * 2 toward waypointspike, and each method makes the collider solid.
    /// </summary>
    private void Tuske()
    {
        transform.position = Vector2.MoveTowards(new Vector2(29.5f, -12.5f), waypointspike.transform.position, Time.deltaTime * 2f);
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }
    private void Tuske2()
    {
        transform.position = Vector2.MoveTowards(new Vector2(100f, -100f), waypointspike.transform.position, Time.deltaTime * 2f);
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }
}
