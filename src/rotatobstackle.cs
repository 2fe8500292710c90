/*
 * When nailCtr raises onetimenail after an obstacle hit, the next Update spawns five random
 * nailsparts at tr, each pushed by a random force (x 5–10, y 30–45, z 10–15). It then clears the
 * flag. ras is not read.
 */
using UnityEngine;

public class rotatobstackle : MonoBehaviour
{
    public bool onetimenail;
    public GameObject[] nailsparts;
    public Transform tr;
    public bool ras;

    void Update()
    {
        

        if (onetimenail)
        {
            onetimenail = false;
            for (int i = 0; i < 5; i++)
            {
                Instantiate(nailsparts[Random.Range(0, nailsparts.Length)], tr.position, Quaternion.identity).GetComponent<Rigidbody>().AddForce(Random.Range(5f, 10f), Random.Range(30f, 45f), Random.Range(10f, 15f));
            }
        }
    }
}
