using UnityEngine;

/// <summary>
/// Disables this object's edge collider once the referenced door object has been renamed "cucc".
/// </summary>
public class ColiderRemove : MonoBehaviour
{
    public GameObject door;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame because the rename happens elsewhere with no event to listen for.
        if (door.name == "cucc")
        {
            gameObject.GetComponent<EdgeCollider2D>().enabled = false;
        }
    }
}
