/*
 * Counts player entries. Only on the second entry, after 0.2 seconds, it places the object a
 * Time.deltaTime * 2 step from (-5, -3) toward waypointspike and turns off the collider's trigger
 * flag, making it solid.
 */
using UnityEngine;

public class spikes3 : MonoBehaviour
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
            if (counter == 2)
            {
                Debug.Log("Mukodj te szar");
                Invoke("Tuske2", .2f);
            }

        }
    }

    private void Tuske2()
    {
        transform.position = Vector2.MoveTowards(new Vector2(-5f, -3f), waypointspike.transform.position, Time.deltaTime * 2f);
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }
}
