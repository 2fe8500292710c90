/*
 * Each frame moves this object toward the Player's x plus 0.01 and its z, keeping its own height,
 * at speed units per second.
 */
using UnityEngine;

public class HandMove : MonoBehaviour
{
    
    public GameObject Player;
    public float speed;

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(Player.transform.position.x + .01f,transform.position.y,Player.transform.position.z), speed * Time.deltaTime);
    }
}
