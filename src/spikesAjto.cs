/*
 * Acts when the player enters after Moving_Door_Script_2 has renamed door to "cucc". Almost at
 * once, it places this object a Time.deltaTime * 2 step from (100, -3) toward waypointspike and
 * makes its collider solid.
 */
using UnityEngine;

public class spikesAjto : MonoBehaviour
{
    public float speed = 0.2f;
    public GameObject waypointspike;
    public GameObject door;
    // Start is called before the first frame update
    void Start()
    {



    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")&&door.name=="cucc")
        {
            Debug.Log("SIKER");
            Invoke("Tuske", .0001f);
        }
    }

    private void Tuske()
    {
        transform.position = Vector2.MoveTowards(new Vector2(100f, -3f), waypointspike.transform.position, Time.deltaTime * 2f);
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }
}
