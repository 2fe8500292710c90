using UnityEngine;

public class camFollow : MonoBehaviour
{
    playerCtr playerCont;

    // Private variables
    GameObject playercContainer;
    Vector3 offset;

    // Public variables
    public float speed;

    public Transform winfollow;

    void Start()
    {
        playerCont = FindObjectOfType<playerCtr>();
        if (playerCont != null)
        {
            playercContainer = playerCont.gameObject;

            // The offset is measured once, so the camera keeps its scene-set distance from the
            // player.
            offset = transform.position - playercContainer.transform.position;
        }

    }

    // Runs once per frame
    void Update()
    {
  
        if (playercContainer != null && playerCont.winlevel == false)
        {
            transform.position = Vector3.Lerp(transform.position, playercContainer.transform.position + offset, speed * Time.deltaTime);
        }
        // After the win, the camera eases toward winfollow instead of the player.
        if(playerCont.winlevel == true)
        {
            transform.position = Vector3.Lerp(transform.position, winfollow.position, 5 * Time.deltaTime);
        }

      

    }
}
