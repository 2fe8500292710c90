/*
 * Reacts to the player's trigger hits and runs the end-of-level cash count. Touching "cash" adds
 * the pickup's Cash to TotalCash and to the saved PlayerPrefs total, shows three cash effects and
 * raises playerCtr's isEndline, so Update starts CupCountCashReduce to count cupCount down.
 * Touching "money" hides the effects, reveals TotalCash / 3 Money objects one by one, sets isUp
 * after 0.4 s, and has Update start CupCountTotalCash to count cupCount up to TotalCash. "Finish"
 * stops the run, switches animations and hides all but the first child of the player object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PlayerTigger : MonoBehaviour
{
    [HideInInspector]
    public bool isUp;
    [HideInInspector]
    public bool isfinish;
    [HideInInspector]
    public bool iscashCount;
    [HideInInspector]
    public bool isLevelComplete;

    public Text CountCashTxt;
    public int TotalCash;
    /// <summary>
    /// Set on touching money; CupContrl reads it to pick its climb target.
    /// </summary>
    public int MoneyUp;

    public GameObject cashAnim1;
    public GameObject cashAnim2;
    public GameObject cashAnim3;

    public static PlayerTigger _PlayerTigger;


    private void Awake()
    {
        _PlayerTigger = this;
    }

    void Start()
    {
        isUp = false;
        isfinish = false;
        iscashCount = false;
        // The label starts from the total saved across sessions, 0 if none was ever saved.
        CountCashTxt.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // isEndline is raised by the endline and cash triggers.
        if (playerCtr._playerCtr.isEndline)
        {
            StartCoroutine(CupCountCashReduce());
        }

        // iscashCount is raised on touching money; CupCountTotalCash clears it before its first
        // wait, so Update starts it once per raise.
        if(iscashCount)
        {
            StartCoroutine(CupCountTotalCash());
        }
    }

    IEnumerator CupCountCashReduce()
    {
        // Clearing the flag first keeps Update from starting this count again next frame.
        playerCtr._playerCtr.isEndline = false;
        // Counts from the current cupCount down to 1 at 0.05 s a step, so 20 cups take 1 s; the
        // loop never writes 0.
        for (int i = playerCtr._playerCtr.cupCount; i>0; i--)
        {
            yield return new WaitForSeconds(.05f);
            playerCtr._playerCtr.cupCount = i;

        }
    }
    IEnumerator CupCountTotalCash()
    {
        iscashCount = false;
        // Clearing isEndline as well keeps Update from starting a new countdown that would also
        // write cupCount.
        playerCtr._playerCtr.isEndline = false;
        // Counts up from 0 to TotalCash every 0.02 s; 100 cash takes 2 s.
        for (int i = 0; i <= TotalCash; i++)
        {
            yield return new WaitForSeconds(.02f);
            playerCtr._playerCtr.cupCount = i;
            if(playerCtr._playerCtr.cupCount >= TotalCash)
            {
                iscashCount = false;
            }

        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "money")
        {
            // Integer division: 10 cash gives MoneyUp 3, and under 3 cash gives 0, so no Money
            // objects are shown.
            MoneyUp = TotalCash / 3;
            cashAnim1.SetActive(false);
            cashAnim2.SetActive(false);
            cashAnim3.SetActive(false);
            // MeneyUp and PlayerUp run side by side; isUp flips after 0.4 s while Money objects
            // may still be appearing.
            StartCoroutine(MeneyUp());

            StartCoroutine(PlayerUp());
            iscashCount = true;

            isLevelComplete = true;

        }
        if (other.gameObject.tag == "Finish")
        {
            playerCtr._playerCtr.isFinish = true;
            playerCtr._playerCtr.PlayerAnim.SetBool("idle", true);
            Debug.Log("aaaaaaaaaaaaaaa");
            playerCtr._playerCtr.CameraAnim.SetBool("cameradown", true);
            // Starting at 1 leaves the first child active and hides every later child.
            for(int i=1; i<playerCtr._playerCtr.Player.transform.childCount; i++)
            {
                playerCtr._playerCtr.Player.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        if (other.gameObject.tag == "endline")
        {
            playerCtr._playerCtr.isEndline = true;
        }
        if (other.gameObject.tag == "cash")
        {
            TotalCash = TotalCash + other.gameObject.GetComponent<CountCash>().Cash;
            // The saved total gets the same amount, so it accumulates across sessions, not just
            // this run.
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + other.gameObject.GetComponent<CountCash>().Cash);
            CountCashTxt.text = PlayerPrefs.GetInt("TotalCash").ToString();
            Debug.Log("Cash " + TotalCash);
            cashAnim1.SetActive(true);
            cashAnim2.SetActive(true);
            cashAnim3.SetActive(true);

            // Raising isEndline makes Update start the cupCount countdown on the next frame.
            playerCtr._playerCtr.isEndline = true;
        }
    }

    IEnumerator MeneyUp()
    {
        // Reveals Money[0] to Money[MoneyUp - 1], one every 0.07 s; MoneyUp 6 takes 0.42 s.
        for (int i = 0; i < MoneyUp; i++)
        {
            yield return new WaitForSeconds(.07f);
            playerCtr._playerCtr.Money[i].SetActive(true);
        }

    }


    IEnumerator PlayerUp()
    {
        // isUp at 0.4 s switches CupContrl's motion to the Money target; the win animation follows
        // 3.5 s later.
        yield return new WaitForSeconds(.4f);
        isUp = true;

        yield return new WaitForSeconds(3.5f);
        playerCtr._playerCtr.PlayerAnim.SetBool("win", true);

    }
}
