/*
 * Counts player entries into this trigger. The third entry schedules Tuske2 and the fourth
 * schedules Tuske3, each after 0.2 seconds.
 */
using UnityEngine;

public class spikes4 : MonoBehaviour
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
            if (counter ==3)
            {
                Debug.Log("Mukodj te szar");
                Invoke("Tuske2", .2f);
            }
            if (counter==4)
            {
                Debug.Log("Mukodj te mar megint szar");
                Invoke("Tuske3", .2f);
            }
        }
    }

    private void Tuske2()
    {
        // Both methods place the object a Time.deltaTime * 2 step from a fixed point toward
        // waypointspike, then make the collider solid. The point is (-4, -3) here and (-7, -3) in
        // Tuske3.
        transform.position = Vector2.MoveTowards(new Vector2(-4f, -3f), waypointspike.transform.position, Time.deltaTime * 2f);
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }
    private void Tuske3()
    {
        transform.position = Vector2.MoveTowards(new Vector2(-7f, -3f), waypointspike.transform.position, Time.deltaTime * 2f);
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }
}
