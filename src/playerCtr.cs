/*
 * Moves the player root along z and steers it in x from pointer drags. It also drives the
 * end-of-level moves, using PlayerTigger's flags. Other scripts read and write its public fields
 * through the _playerCtr static. Reaching z 12 sets winlevel, which stops both forward motion and
 * steering.
 */
using UnityEngine;
using TMPro;

public class playerCtr : MonoBehaviour

{

    public GameObject Player;
    public GameObject CupPos;
    public GameObject PlayerPositionSet;
    public GameObject[] Money;
    public Material[] Cupmaterial;
    public Animator PlayerAnim;
    public GameObject[] PlayerPos;
    public GameObject PlayerLastPos;
    public Animator CameraAnim;

    private Vector3 presspos;
    private Vector3 actualpos;

    public float speed;
    public float speedForward;
    public bool winlevel;
    public bool gamerun;
    public bool isFinish,isEndline;
    GameObject finish;
    public GameObject CountTxtAnimObject;
    public TextMeshProUGUI CupCountTxt ; 
    public TextMeshProUGUI CountTxtAnim ;
    public int cupCount;
    public int cupCountAnim;

     public static playerCtr _playerCtr;
     private void Awake() {

        _playerCtr=this;
        
     }
    // Start is called before the first frame update
    void Start()
    {
        // The count starts at 1 for the cup the player begins with.
        cupCount=1;
        isFinish = false;
        isEndline=false;
        finish = GameObject.FindGameObjectWithTag("finish");

       CountTxtAnimObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
     
      // Refreshed every frame, so changes made elsewhere to cupCount show up at once.
      CupCountTxt.text = cupCount.ToString()+" $";

        if (isFinish == false && gamerun && winlevel == false)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speedForward * Time.deltaTime);
        }

        // If isFinish and isUp are both true, both moves run in the same frame.
        if (isFinish == true && PlayerTigger._PlayerTigger.isUp == false)

        {
            transform.position = Vector3.MoveTowards(transform.position, PlayerPos[0].transform.position, 2 * Time.deltaTime);
        }

        if (PlayerTigger._PlayerTigger.isUp == true)

        {
            // The target index is offset by 5. With MoneyUp 0 the target is Money[5], so Money
            // needs more than MoneyUp + 5 entries.
            transform.position = Vector3.MoveTowards(transform.position, Money[PlayerTigger._PlayerTigger.MoneyUp + 5].transform.position, 1.1f * Time.deltaTime);
        }
        // Steering needs at least one child under this object.
        if (Input.GetMouseButton(0) == true && transform.childCount > 0 && winlevel == false)
        {
            if (Input.GetMouseButtonDown(0))
            {
                presspos = Input.mousePosition;
            }

            if (Input.GetMouseButton(0))
            {

                actualpos = Input.mousePosition;

                // With speed 0.1, a drag of 5 at 60 fps moves about 0.0083 in x in one frame.
                float mousex = Mathf.Clamp(actualpos.x - presspos.x, -5, 5);

                // Drag is measured from the last frame's pointer position, so movement follows the
                // per-frame delta, at most 5 either way; x stays within ±0.15.
                float xmove = mousex * Time.deltaTime * speed;
                Vector3 newpos = transform.position;
                newpos.x += xmove;
                newpos.x = Mathf.Clamp(newpos.x, -.15f, .15f);
                transform.position = newpos;


                presspos = actualpos;
            }
        }
          // Moving past z 12 ends the run as a win.
          if (transform.position.z >= 12)
        {
            winlevel=true;
        }
    }


}
