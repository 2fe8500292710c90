/*
 * Controls one cup in the player's line. Its collision and trigger handlers add loose cups to the
 * line, add points to the playerCtr singleton's counters, switch on lid, coffee and sleeve
 * objects, change materials, drop the cups behind an obstacle hit, and sell the tail cup. Update
 * then acts on the flags those handlers set: isSell, nailgetdown and wingame. isLast marks the
 * tail cup, and the sell trigger accepts only a tail cup that is not mainNail. The coroutines
 * pulse each sibling's Animator "start" bool from child index 1 on, and reset the pop-up count
 * after 1.3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class nailCtr : MonoBehaviour
{
    /// <summary>
    /// The temp, coffee and sleve triggers switch these on.
    /// </summary>
    public GameObject Lid, sleve, coffee;
    public Texture2D txt;
    public Material mat;
    /// <summary>
    /// mainNail marks the lead cup. If it hits an obstacle, the run ends. It is also never sold,
    /// and takecoffeeStop never takes it. nailgetdown makes Update drop the cup, and isSell makes
    /// it fly to CupPos.
    /// </summary>
    public bool mainNail , nailgetdown, isSell;
    Transform wintr;
    /// <summary>
    /// wingame makes Update carry the win object along with this cup. isLast marks the tail of the
    /// line.
    /// </summary>
    public bool wingame, isLast;
    /// <summary>
    /// v and b hold this cup's position and the win object's position, taken at the moment of the
    /// win collision.
    /// </summary>
    public Vector3 v, t, b;
    bool winonetime;
    /// <summary>
    /// isTemp and isCoffee stop the temp and coffee triggers from scoring twice on the same cup.
    /// The sleve trigger has no such guard.
    /// </summary>
    public bool isTemp, isCoffee,isCupChange;
    public float playerXPosition;
    /// <summary>
    /// Starts at 0 and drops by one when this cup is sold. It is added to childCount to pick the
    /// new tail.
    /// </summary>
    int lastOffset;
    public static nailCtr _nailCtr;

    public void Awake()
    {
        // Every cup runs this, so the static field holds whichever instance awoke last.
        _nailCtr = this;
    }
    void Start()
    {
        isCoffee = false;
        isTemp = false;
        isSell = false;
        isCupChange=false;

    }
    void Update()
    {
        #region Sell Cups

        // The cup was unparented when sold, so only this step moves it: 0.5 units per second
        // toward CupPos.
        if (isSell == true)
            transform.position =
            Vector3.MoveTowards(transform.position, playerCtr._playerCtr.CupPos.transform.position,
            .5f * Time.deltaTime);

        #endregion

        #region NailGetDown

        // The trigger collider lets the falling cup pass through other colliders. It sinks 0.001
        // per frame, which depends on frame rate. Each frame queues another Destroy with a 10 s
        // delay, and the first one to come due removes the cup.
        if (nailgetdown == true)
        {
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            transform.Translate(0, -.001f, 0);
            Destroy(gameObject, 10);
            transform.parent = null;
        }

        #endregion

        #region WinGame
        // Keeps the win object's z at b.z minus the distance the cup has moved since contact.
        // Example: b.z 10, v.z 9, cup now at 9.5 gives 10 - (9 - 9.5) = 10.5, so the win object
        // has moved the same 0.5.
        if (wingame == true)
            wintr.position = new Vector3(wintr.position.x,
            wintr.position.y, b.z - (v.z - transform.position.z));

        // Every cup polls this flag. The first cup to see it clears it, so the win sequence runs
        // once per raise.
        if (PlayerTigger._PlayerTigger.isLevelComplete == true)
        {
            PlayerTigger._PlayerTigger.isLevelComplete = false;
           
            winonetime = true;
            FindObjectOfType<UiManager>().effectwin.SetActive(true);
            SoundManager.instance.Play("con");
            SoundManager.instance.Play("win");
            Debug.Log("hw reward 111");

            // The coroutine runs on this cup and stops if this cup's object is destroyed.
            StartCoroutine(wingameanim());

        }
        #endregion
    }

    void OnCollisionEnter(Collision collision)
    {

       #region Nail Interaction
        
        // Only a free cup counts, since one whose parent is tagged Player is already in the line.
        // The other cup must have a parent for this check to run.
        if (collision.gameObject.tag == "nail" && collision.transform.parent.gameObject.tag != "Player")
            {
                // Each cup picked up adds 1 to the total and to the pop-up count, which is shown
                // as for example "3$".
                playerCtr._playerCtr.cupCount++;
                 playerCtr._playerCtr.cupCountAnim++;
                SoundManager.instance.Play("col");

                 playerCtr._playerCtr.CountTxtAnim.text=playerCtr._playerCtr.cupCountAnim.ToString()+"$";

                 Debug.Log("Child"+transform.parent.childCount);
            // The new cup enables its ChildMove, joins this cup's parent and is placed 0.1 ahead
            // of this cup in z.
            collision.gameObject.GetComponent<ChildMove>().enabled = true;
            collision.transform.parent = transform.parent;
            collision.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + .1f);
         
             // The loop walks this cup's parent but indexes the Player's children, so it expects
             // the two to be the same. It clears isLast on each child from index 1 and sets child
             // i's speed to i × 0.1 up to i = 18. Children past 18 keep their speed.
             for (int i = 1; i<transform.parent.childCount; i++)
            {
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<nailCtr>().isLast=false;
                if(i==1)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=0.1f;
                if(i==2)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=0.2f;
                if(i==3)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=0.3f;
                if(i==4)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=0.4f;
                if(i==5)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=0.5f;
                if(i==6)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=0.6f;
                if(i==7)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=0.7f;
                if(i==8)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=0.8f;
                if(i==9)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=0.9f;
                if(i==10)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=1f;
                if(i==11)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=1.1f;
                if(i==12)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=1.2f;
                if(i==13)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=1.3f;
                if(i==14)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=1.4f;
                if(i==15)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=1.5f;
                if(i==16)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=1.6f;
                if(i==17)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=1.7f;
                if(i==18)
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<ChildMove>().speed=1.8f;

            }
             
            // Reparenting puts the new cup at the end of the sibling list, so the last child is
            // the cup just added.
            playerCtr._playerCtr.Player.transform.GetChild( playerCtr._playerCtr.Player.transform.childCount-1).GetComponent<nailCtr>().isLast=true;

            
             // The count pop-up shows for 1.3 s, a ripple sets each child's "start" 0.08 s apart,
             // and after 0.8 s every child's "start" is cleared.
             StartCoroutine(CupCountAnimDisable());

             StartCoroutine(CupAnimEnable());


            StartCoroutine(CupAnimDisable());

        }

        
       #endregion
        
        #region Obstacle
        // A hit by the main cup clears playerCtr.gamerun, which stops the forward motion, and sets
        // the UiManager loss flag.
        if (collision.gameObject.tag == "obstacle")
        {
            if (mainNail == true)
            {
                transform.parent.GetComponent<playerCtr>().gamerun = false;
                FindObjectOfType<UiManager>().loseGame = true;
            }
            print(transform.GetSiblingIndex());
            // Every cup behind this one in the line is set to fall off before this cup is
            // destroyed, and the cup before it becomes the tail.
            if (transform.GetSiblingIndex() < transform.parent.childCount)
            {
                SoundManager.instance.Play("hit");
                for (int i = transform.GetSiblingIndex() + 1; i < transform.parent.childCount; i++)
                {
                    transform.parent.GetChild(i).GetComponent<nailCtr>().nailgetdown = true;
                }
                if (mainNail == false)
                    transform.parent.GetChild(transform.GetSiblingIndex() - 1).GetComponent<nailCtr>().isLast = true;
            }

            // This makes the obstacle's rotatobstackle spawn its burst of parts on its next
            // Update.
            collision.gameObject.GetComponent<rotatobstackle>().onetimenail = true;

            Destroy(gameObject);
        }
        #endregion

        #region Stick Nail Interaction
        // The stick becomes this cup's child at a random local offset. stickmove stops stickCtr
        // from moving it on its own.
        if (collision.gameObject.tag == "stick")
        {
            collision.gameObject.GetComponent<stickCtr>().stickmove = true;
            collision.transform.parent = transform;
            collision.transform.localPosition = new Vector3(Random.Range(-0.0065f, 0.009f), 0.0145f, Random.Range(0.014f, 0.07f));
        }
        #endregion
       
        #region Brush Nail Interaction

        if (collision.gameObject.tag == "brush")
        {
            // While touching, the cup takes the material from the brush parent's brushctr and the
            // brush parent tilts to -15° on x. OnCollisionExit sets it back to 0.
            GetComponent<MeshRenderer>().material = collision.transform.parent.gameObject.GetComponent<brushctr>().mat;
            collision.transform.parent.eulerAngles = new Vector3(-15, 0, 0);
        }

        #endregion

        #region Win Trigger

        // Stores both positions at first contact. Update uses them from then on.
        if (collision.gameObject.tag == "win")
        {
            wingame = true;
            wintr = collision.transform;

            b = wintr.position;
            v = transform.position;
        }

        #endregion
     }   

    void OnCollisionExit(Collision collision)
    {
        #region Brush Nail Interaction

        if (collision.gameObject.tag == "brush")
        {
            collision.transform.parent.eulerAngles = new Vector3(0, 0, 0);
        }

        #endregion
    }

    void OnTriggerEnter(Collider other)
    {

        // Adds 1 point, shows the lid and plays the "start" animation. CupAnimDisable clears that
        // animation on every sibling after 0.8 s.
        if (other.gameObject.tag == "temp" && !isTemp)
        {
            isTemp = true;
            Debug.Log("aaaaaaaa");
            playerCtr._playerCtr.cupCount++;
            playerCtr._playerCtr.cupCountAnim++;

            playerCtr._playerCtr.CountTxtAnim.text=playerCtr._playerCtr.cupCountAnim.ToString()+"$";

            StartCoroutine(CupCountAnimDisable());


            Lid.SetActive(true);
            gameObject.GetComponent<Animator>().SetBool("start", true);
            StartCoroutine(CupAnimDisable());

        }
        // Coffee is worth 2 points, so the total and the pop-up each rise by 2.
        if (other.gameObject.tag == "coffee" && !isCoffee)
        {
            isCoffee = true;
            playerCtr._playerCtr.cupCount= playerCtr._playerCtr.cupCount+2;
              playerCtr._playerCtr.cupCountAnim= playerCtr._playerCtr.cupCountAnim+2;

                 playerCtr._playerCtr.CountTxtAnim.text=playerCtr._playerCtr.cupCountAnim.ToString()+"$";
            Debug.Log("coffee");

            StartCoroutine(CupCountAnimDisable());

            coffee.SetActive(true);
            gameObject.GetComponent<Animator>().SetBool("start", true);
            StartCoroutine(CupAnimDisable());

        }
        // There is no once-only flag here, so each entry scores again.
        if (other.gameObject.tag == "sleve")
        {
            playerCtr._playerCtr.cupCount++;
            playerCtr._playerCtr.cupCountAnim++;

            playerCtr._playerCtr.CountTxtAnim.text=playerCtr._playerCtr.cupCountAnim.ToString()+"$";
            Debug.Log("sleve");
            StartCoroutine(CupCountAnimDisable());

            sleve.SetActive(true);
            gameObject.GetComponent<Animator>().SetBool("start", true);
            StartCoroutine(CupAnimDisable());

        }
        // The collider is disabled so the cups behind don't run this again. Steering stops (speed
        // 0), forward speed becomes 0.7, and the player's x snaps to PlayerPositionSet.
        if (other.gameObject.tag == "endline")
        {
            playerCtr._playerCtr.CameraAnim.SetBool("cameraup",true);

           other.gameObject.GetComponent<BoxCollider>().enabled=false;
           playerCtr._playerCtr.speed=0f;
             playerCtr._playerCtr.speedForward=0.7f;
            playerCtr._playerCtr.Player.transform.position=new Vector3(playerCtr._playerCtr.PlayerPositionSet.transform.position.x,playerCtr._playerCtr.Player.transform.position.y,playerCtr._playerCtr.Player.transform.position.z);
        }
        // A sold cup turns off its collider and ChildMove and leaves the line before flying to
        // CupPos. PlayerPrefs.GetInt gives 0 for a missing key, so the first sale stores 10.
        if (other.gameObject.tag == "sell" && isLast && !mainNail)
        {
            GetComponent<BoxCollider>().enabled = false;
            gameObject.transform.parent = null;
            GetComponent<ChildMove>().enabled = false;
            isSell = true;
            StartCoroutine(CashAnimFun());

          

            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 10);
            PlayerTigger._PlayerTigger.CountCashTxt.text = PlayerPrefs.GetInt("TotalCash").ToString();

          // count is childCount - 1. The loop clears isLast on children 1 to count - 1.
          var count=  playerCtr._playerCtr.Player.transform.childCount;
count--;
lastOffset--;

            for (int i = 1; i<count; i++)
            {
                playerCtr._playerCtr.Player.transform.GetChild(i).GetComponent<nailCtr>().isLast=false;

            }

              // After its one decrement, this cup's lastOffset is -1, so the last remaining child
              // becomes the tail. With 4 children left, that is child 3.
              playerCtr._playerCtr.Player.transform.GetChild(playerCtr._playerCtr.Player.transform.childCount +lastOffset).GetComponent<nailCtr>().isLast=true;
             
             
             
        }
            // The three tags use Cupmaterial entries 1, 2 and 3, so the array needs at least four
            // entries.
            if (other.gameObject.tag == "cupChange")
        {
           gameObject.GetComponent<MeshRenderer>().material = playerCtr._playerCtr.Cupmaterial[1];
        }
          if (other.gameObject.tag == "cupChange1")
        {
           gameObject.GetComponent<MeshRenderer>().material = playerCtr._playerCtr.Cupmaterial[2];
        }
         if (other.gameObject.tag == "cupChange2")
        {
            gameObject.GetComponent<MeshRenderer>().material = playerCtr._playerCtr.Cupmaterial[3];
        }
    }
    /// <summary>
    /// Shows PlayerTigger's three cash objects for 0.9 s.
    /// </summary>
    IEnumerator CashAnimFun()

    {
        PlayerTigger._PlayerTigger.cashAnim1.SetActive(true);
        PlayerTigger._PlayerTigger.cashAnim2.SetActive(true);
        PlayerTigger._PlayerTigger.cashAnim3.SetActive(true);

        yield return new WaitForSeconds(.9f);

        PlayerTigger._PlayerTigger.cashAnim1.SetActive(false);
        PlayerTigger._PlayerTigger.cashAnim2.SetActive(false);
        PlayerTigger._PlayerTigger.cashAnim3.SetActive(false);

    }

/// <summary>
/// childCount is read again on each pass. Each child has "start" cleared and then set after 0.08 s,
/// so the pulse walks down the line.
/// </summary>
IEnumerator CupAnimEnable()
    {
        
       for(int i=1;i<transform.parent.childCount;i++)
       {
           transform.parent.GetChild(i).GetComponent<Animator>().SetBool("start", false);
           yield return new WaitForSeconds(.08f);
           transform.parent.GetChild(i).GetComponent<Animator>().SetBool("start", true);

       }
       
       
       
       }
    /// <summary>
    /// Every pickup starts one of these, and the first to finish zeroes the shared pop-up count,
    /// even if a later pickup added to it.
    /// </summary>
    public IEnumerator CupCountAnimDisable()
    {

         playerCtr._playerCtr.CountTxtAnimObject.SetActive(true);

        yield return new WaitForSeconds(1.3f);
playerCtr._playerCtr.cupCountAnim=0;
        playerCtr._playerCtr.CountTxtAnimObject.SetActive(false);

    }
    /// <summary>
    /// After 0.8 s, clears "start" on every child from index 1.
    /// </summary>
    public IEnumerator CupAnimDisable()
    {

        yield return new WaitForSeconds(.8f);
          

            for (int i = 1; i < transform.parent.childCount; i++)
        {
            transform.parent.GetChild(i).GetComponent<Animator>().SetBool("start", false);
        }
    }
    /// <summary>
    /// Waits 5 s and then shows the win panel. FindGameObjectWithTag finds only active objects, so
    /// the "hwnext" object must be active by then. The Next button stays hidden for 4 s.
    /// </summary>
    IEnumerator wingameanim()
    {
        yield return new WaitForSeconds(5f);
        HwAds.Instance.ShowReward(null);


        FindObjectOfType<UiManager>().winpanel.SetActive(true);
        HwAds.Instance.HideBanner();
        HwAds.Instance.ShowNative();

        btn_Next = GameObject.FindGameObjectWithTag("hwnext");
        btn_Next.SetActive(false);
       
        yield return new WaitForSeconds(4f);

        btn_Next.SetActive(true);

    }

    GameObject btn_Next;

    public void GiveReward()
    {
        Debug.Log("ads");


    }

}
