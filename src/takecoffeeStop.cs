/*
 * Takes the tail cup from the line, but only if it is not the main cup. It pauses the player for
 * 0.5 s, copies the cup under ClonePos, hides and detaches the original, and moves isLast to the
 * new tail. istake limits this to one cup per instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class takecoffeeStop : MonoBehaviour
{
     public Animator ArmHand;
    public bool istake;
    public GameObject Clonecup;
    public GameObject ClonePos;
    /// <summary>
    /// Belongs to this instance and is decremented only once because of istake, so it is -1 when
    /// used.
    /// </summary>
    int lastOffset;

    // Start is called before the first frame update
    void Start()
    {
        istake = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "nail")
        {
            Debug.Log("arm01");

            // Only a non-main cup marked as tail qualifies, so a cup in the middle of the line
            // passes through.
            if (other.gameObject.GetComponent<nailCtr>().mainNail==false && other.gameObject.GetComponent<nailCtr>().isLast == true)
            {

                if (istake == false)
            {
                istake = true;

                // Steering and forward motion stop at once. Because the coroutine starts here, it
                // resumes 0.5 s later.
                StartCoroutine(PlayerWait());

                Clonecup = Instantiate(other.gameObject, ClonePos.transform.position, Quaternion.identity);
                Clonecup.GetComponent<Rigidbody>().detectCollisions = false;

                Clonecup.transform.parent = ClonePos.transform;
                Clonecup.GetComponent<ChildMove>().enabled = false;
                
                // The cup is hidden and leaves the line, so childCount below no longer includes it
                // and the new tail is picked by lastOffset: with 5 children left, child 4.
                other.gameObject.SetActive(false);
                other.transform.parent = null;

                 // count is childCount - 1. The loop clears isLast on children 1 to count - 1.
                 int count=  playerCtr._playerCtr.Player.transform.childCount;
                count--;
                
                lastOffset--;

            for (int i = 1; i<count; i++)
            {
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<nailCtr>().isLast=false;

            }

              // childCount + lastOffset is childCount - 1, the last child.
              playerCtr._playerCtr.Player.transform.GetChild(playerCtr._playerCtr.Player.transform.childCount +lastOffset).GetComponent<nailCtr>().isLast=true;
            



                ArmHand.SetBool("takecoffee", true);
            }
            }

        }
    }

    IEnumerator PlayerWait()
    {
        // Afterwards speed is set to 0.1 and speedForward to 0.7, whatever they were before the
        // pause.
        playerCtr._playerCtr.speed=0;
        playerCtr._playerCtr.speedForward=0;
        
        yield return new WaitForSeconds(0.5f);
playerCtr._playerCtr.speed=0.1f;
        playerCtr._playerCtr.speedForward=0.7f;

    }
}
