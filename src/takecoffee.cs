/*
 * On the first "nail" entry, copies that cup under ClonePos with collisions and ChildMove off,
 * hides the original and starts the arm's takecoffee animation. istake then blocks every later
 * cup.
 */
using UnityEngine;

public class takecoffee : MonoBehaviour
{
    public Animator ArmHand;
    public bool istake;
    public GameObject Clonecup;
    public GameObject ClonePos;

    // Start is called before the first frame update
    void Start()
    {
        istake = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "nail")
        {
            Debug.Log("arm");

            if (istake == false)
            {
                istake = true;

                // Instantiate copies the whole object, scripts included, so the clone also carries
                // nailCtr.
                Clonecup = Instantiate(other.gameObject, ClonePos.transform.position, Quaternion.identity);
                Clonecup.GetComponent<Rigidbody>().detectCollisions = false;

                Clonecup.transform.parent = ClonePos.transform;
                Clonecup.GetComponent<ChildMove>().enabled = false;

                other.gameObject.SetActive(false);

                ArmHand.SetBool("takecoffee", true);
            }

        }
    }
}
