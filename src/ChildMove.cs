/*
 * Each frame slides this object along x toward the object tagged "hand", keeping its own y and z,
 * at speed units per second.
 */
using UnityEngine;

public class ChildMove : MonoBehaviour
{
    public GameObject Player;
    public float speed;
    void Start()
    {
        Player = GameObject.FindWithTag("hand");
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(Player.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
    }
}
