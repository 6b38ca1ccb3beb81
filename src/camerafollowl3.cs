/*
 * Each frame, centres the camera one unit above the player while keeping the camera's own z.
 */
using UnityEngine;

public class camerafollowl3 : MonoBehaviour
{
    [SerializeField] private Transform player;

    private void Update()
    {
        transform.position = new Vector3(player.position.x, player.position.y + 1, transform.position.z);
    }




}
