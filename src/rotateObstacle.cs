/*
 * Spins 2° per frame around x unless ras is set. When onetimenail is raised, it spawns five random
 * nailsparts at tr, each with a random force pointing mostly up, then clears the flag so the burst
 * happens once per raise.
 */
using UnityEngine;

public class rotateObstacle : MonoBehaviour
{
    public bool onetimenail;
    public GameObject[] nailsparts;
    public Transform tr;
    public bool ras;

    void Update()
    {
        if(ras == false)
        transform.Rotate(2f, 0, 0);

        if (onetimenail)
        {
            onetimenail = false;
            for (int i = 0; i < 5; i++)
            {
                Instantiate(nailsparts[Random.Range(0,nailsparts.Length)], tr.position, Quaternion.identity).GetComponent<Rigidbody>().AddForce(Random.Range(5f, 10f), Random.Range(30f, 45f), Random.Range(10f, 15f));
            }
        }
    }
}
