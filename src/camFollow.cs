/*
 * Makes the camera trail the playerCtr object at the offset it had at start, easing by speed ×
 * deltaTime each frame, and eases toward winfollow at rate 5 once winlevel is set.
 */
using UnityEngine;

public class camFollow : MonoBehaviour
{
    playerCtr playerCont;

    // Private variables
    GameObject playerContainer;
    Vector3 offset;

    // Public variables
    public float speed;

    public Transform winfollow;

    void Start()
    {
        playerCont = FindObjectOfType<playerCtr>();
        if (playerCont != null)
        {
            playerContainer = playerCont.gameObject;

            // The offset is taken once, so the camera keeps its starting gap to the player.
            offset = transform.position - playerContainer.transform.position;
        }

    }

    // Runs once per frame
    void Update()
    {
  
        if (playerContainer != null && playerCont.winlevel == false)
        {
            transform.position = Vector3.Lerp(transform.position, playerContainer.transform.position + offset, speed * Time.deltaTime);
        }
        if(playerCont.winlevel == true)
        {
            transform.position = Vector3.Lerp(transform.position, winfollow.position, 5 * Time.deltaTime);
        }

      

    }
}
