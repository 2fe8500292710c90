/*
 * Runs the level's screens and menu buttons. Start picks a random skybox and one texture for every
 * material in mats, shows the level number and finds Player and hand by tag. startgame swaps
 * panels and sets the player's gamerun; a true loseGame makes Update run lsgame once. Retry and
 * next-level reload the current scene and show an ad through HwAds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;

    public Text LevelText;
    public Text secondmessage;

    public GameObject Player;

    public GameObject Hand;
    public Material[] skb;
    public GameObject startpanel;
    public GameObject gameplaypanel;
    public GameObject losepanel;
    public GameObject winpanel;

    public Material[] mats;
    public Texture2D[] txts;

    public bool loseGame;

    public bool onetime;
    public GameObject effectwin;
    

    private void Awake()
    {
        // Only the first instance is kept; a later one leaves instance pointing at the first.
        if (instance == null)
        {
            instance = this;
        }

    }

    public void startgame()
    {
        HwAds.Instance.ShowBanner();
        startpanel.SetActive(false);
        gameplaypanel.SetActive(true);

        // Player must carry a playerCtr; Start re-finds Player by tag, so the tagged object is the
        // one used.
        Player.GetComponent<playerCtr>().gamerun = true;
    }

    // Use this for initialization
    void Start()
    {
        RenderSettings.skybox = skb[Random.Range(0, skb.Length)];

        // One index is drawn, so every material in mats gets the same texture.
        int x = Random.Range(0, txts.Length);

        for (int i = 0; i < mats.Length; i++)
        {
            mats[i].SetTexture("_BaseMap", txts[x]);
        }

        // getLevel is shown plus one, so level 0 reads as Level 1.
        LevelText.text = "Level " + (gamemanager.instance.getLevel() + 1);

        Player = GameObject.FindGameObjectWithTag("Player");

        Hand = GameObject.FindGameObjectWithTag("hand");
    }

    // Update is called once per frame
    void Update()
    {
        if (loseGame == true)
        {
            // onetime keeps lsgame from starting again on later frames while loseGame stays true.
            if (!onetime)
            {
                onetime = true;
                StartCoroutine(lsgame());
            }
        }
    }

    public void btn_retry()
    {
        HwAds.Instance.ShowReward(null);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }

    public void Btn_AD()
    {
        HwAds.Instance.ShowReward(null);
    }

    public void nextlvl()
    {
        HwAds.Instance.HideNative();
        // Integer Random.Range excludes its top, so this returns 1 or 2: an interstitial or a
        // reward ad, each about half the time.
        if (Random.Range(1,3) == 1)
        {
            HwAds.Instance.ShowChaping();
        }else{
            HwAds.Instance.ShowReward(null);
        }
        // The level is raised before the same scene reloads.
        gamemanager.instance.setLevel(gamemanager.instance.getLevel() + 1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public IEnumerator lsgame()
    {
        // Waits 0.5 s, plays the lose sound, then 1.2 s more before the ad and the lose panel.
        yield return new WaitForSeconds(.5f);
        SoundManager.instance.Play("lose");
        yield return new WaitForSeconds(1.2f);
    HwAds.Instance.ShowReward(null);
        gameplaypanel.SetActive(false);
        losepanel.SetActive(true);
    }

    public void openrate(string packageName)
    {
        Application.OpenURL("market://details?id=" + packageName);
    }

    public void GiveReward()
    {
        Debug.Log("ads");
    }

}
