/*
 * Drives the player object through a level each frame: forward along z while running, sideways by
 * mouse drag within ±0.15, and toward fixed targets once the level is won or finished. Flags
 * choose the motion: gamerun and isFinish gate forward travel, and reaching z 12 sets winlevel,
 * which eases the object toward (0, 0, 12.61). PlayerTigger's isUp flag and MoneyUp count pick
 * which Money object it climbs toward. Awake publishes the instance as _CupContrl, and Update
 * writes cupCount into CupCountTxt every frame.
 */
using UnityEngine;
using TMPro;

public class CupContrl : MonoBehaviour
{
    public GameObject Player;
    public GameObject[] Money;
    public Animator PlayerAnim;
    public GameObject[] PlayerPos;
    public GameObject PlayerLastPos;
    public Animator CameraAnim;

    private Vector3 presspos;
    private Vector3 actualpos;
    public float speed;
    public float speedForward;

    public bool winlevel;

    [HideInInspector]
    public bool gamerun;
    [HideInInspector]
    public bool isFinish;

    private GameObject finish;
    public GameObject CountTxtAnimObject;
    public TextMeshProUGUI CupCountTxt;
    public TextMeshProUGUI CountTxtAnim;

    public int cupCount;
    public int cupCountAnim;
    public static CupContrl _CupContrl;

    private void Awake()
    {
        _CupContrl = this;
    }

    void Start()
    {
        // cupCount starts at 1 and is shown each frame followed by a dollar sign.
        cupCount = 1;
        isFinish = false;
        finish = GameObject.FindWithTag("finish");

        CountTxtAnimObject.SetActive(false);
    }

    
    void Update()
    {
        CupCountTxt.text = cupCount.ToString() + " $";
        
        // Forward travel needs all three: not finished, gamerun set by other code, and the level
        // not yet won.
        if (!isFinish)
        {
            if (gamerun)
            {
                if (winlevel == false)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speedForward * Time.deltaTime);
                }
            }

        }

        // Once won, the object covers 3.5 × deltaTime of the remaining gap each frame, about 6% at
        // 60 fps, so it slows as it nears the target.
        if (winlevel)
        {
            Vector3 target = new Vector3(0, 0, 12.61f);

            transform.position = Vector3.Lerp(transform.position, target, 3.5f * Time.deltaTime);
        }

        // After finishing, and until PlayerTigger raises isUp, it walks to the first PlayerPos
        // point at 2 units per second.
        if (isFinish && !PlayerTigger._PlayerTigger.isUp)
        {
            transform.position = Vector3.MoveTowards(transform.position, PlayerPos[0].transform.position, 2f * Time.deltaTime);
        }
        // Once isUp is set the target is Money[MoneyUp + 5]; with MoneyUp 4 that is Money[9], so
        // Money needs at least MoneyUp + 6 entries.
        if (PlayerTigger._PlayerTigger.isUp)
        {
            transform.position = Vector3.MoveTowards(transform.position, Money[PlayerTigger._PlayerTigger.MoneyUp + 5].transform.position, 1.1f * Time.deltaTime);
        }

        if (Input.GetMouseButton(0))
        {
            // Steering needs at least one child under this object and a level not yet won.
            if (transform.childCount > 0)
            {
                if (!winlevel)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // presspos is taken on the first pressed frame, so the first delta is
                        // measured from the press point.
                        presspos = Input.mousePosition;
                    }
                    if (Input.GetMouseButton(0))
                    {
                        actualpos = Input.mousePosition;
                        float mousex = Mathf.Clamp(actualpos.x - presspos.x, -5, 5);
                        // The step is the drag since last frame, at most 5 px either way, times frame
                        // time and speed; 5 px at speed 0.01 and 1/60 s gives about 0.0008 units.
                        float newx = mousex * Time.deltaTime * speed;

                        Vector3 pos = transform.position;
                        pos.x += newx;
                        // x stays within -0.15 to 0.15 however far the drag goes.
                        pos.x = Mathf.Clamp(pos.x, -0.15f, 0.15f);
                        transform.position = pos;
                        // Resetting presspos makes the next frame's delta relative to this frame
                        // rather than to the original press.
                        presspos = actualpos;
                    }

                }


            }

        }

        // Crossing z 12 sets winlevel, which stops forward travel and steering and starts the ease
        // toward z 12.61; nothing here clears it again.
        if (transform.position.z >= 12)
        {
            winlevel = true;
        }

    }



}
