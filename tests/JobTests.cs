/*
 * Checks the cup-runner game one behaviour per case, driving a freshly built level through the
 * LevelTest base. Each case works on the shared singletons (the line controller, the UI manager,
 * the trigger holder and the game manager). It steps frames with a fixed Step, optionally holding
 * a pointer position to stand in for a drag. Contacts are staged by teleporting one object onto
 * another and stepping a frame, and Leave moves it away so the next Touch is a fresh entry. Side
 * effects such as sounds, ad calls and URL opening are checked as text in the captured console
 * Log.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game does, with the rules that it rests on.</summary>
public class JobTests : LevelTest
{
    [Fact]
    public void LevelScreenShowsARandomSkyOneTextureAndTheLevel()
    {
        // The skybox must be one of the UI's candidates, and every material must share a single
        // texture picked from its list.
        Assert.Contains(RenderSettings.skybox, Ui.skb);
        Texture2D texture = Ui.mats[0].GetTexture("_BaseMap");
        Assert.Contains(texture, Ui.txts);
        Assert.All(Ui.mats, m => Assert.Same(texture, m.GetTexture("_BaseMap")));
        Assert.Equal("Level 1", Ui.LevelText.text);
    }

    [Fact]
    public void StartButtonShowsTheBannerAndStartsTheRun()
    {
        Ui.startgame();
        // The banner request shows up only as a logged call, so the check searches Log rather than
        // any object state.
        Assert.Contains("AdMgr.showBannerAd", Log);
        Assert.False(Ui.startpanel.activeSelf);
        Assert.True(Ui.gameplaypanel.activeSelf);
        Assert.True(Line.gamerun);
    }

    [Fact]
    public void RunMovesForwardSteersByDragAndStopsAtTheWin()
    {
        // The camera's offset is captured before the run so that follow can be checked later
        // against the moved player.
        Transform player = Line.transform, camera = Find("Camera").transform, hand = Find("hand").transform;
        Vector3 offset = camera.position - player.position;
        Ui.startgame();
        Engine.Frame(Step, new Vector3(100, 0, 0));
        Engine.Frame(Step, new Vector3(104, 0, 0));
        // Two frames of forward motion, so z is expected to be 2 × Step × speedForward.
        Assert.Equal(2 * Step * Line.speedForward, player.position.z, 4);
        // Between the two frames the pointer moved from 100 to 104, so x is expected to be 4 ×
        // Step × speed.
        Assert.Equal(4 * Step * Line.speed, player.position.x, 4);
        // The drag keeps going right in steps of 5 up to 199, and x must settle at .15 instead of
        // growing without bound.
        for (int x = 109; x < 200; x += 5) Engine.Frame(Step, new Vector3(x, 0, 0));
        Assert.Equal(.15f, player.position.x, 4);
        Assert.Equal("1 $", Line.CupCountTxt.text);

        // Stopping the run holds the player still while the camera and hand catch up, so their
        // positions can be compared exactly.
        Line.gamerun = false;
        Run(2);
        Assert.Equal(player.position.z + offset.z, camera.position.z, 3);
        Assert.Equal(player.position.x + .01f, hand.position.x, 3);

        // Putting the player at z 12 reaches the win point on the next frame. The stop position is
        // read after that frame.
        player.position = new Vector3(0, 0, 12);
        Line.gamerun = true;
        Engine.Frame(Step);
        Vector3 stop = player.position;
        // Dragging after the win must move the player in neither z nor x.
        Run(2, new Vector3(300, 0, 0));
        Assert.True(Line.winlevel);
        Assert.Equal(stop.z, player.position.z);
        Assert.Equal(stop.x, player.position.x);
        Assert.Equal(Line.CameraAnim.transform.position.z, Find("winfollow").transform.position.z, 2);
    }

    [Fact]
    public void FreeCupJoinsTheLineOnceAndSlidesToTheHand()
    {
        // Child 0 is the lead cup. A free cup joins once it touches the lead.
        GameObject lead = Child(0), cup = Find("FreeCup1");
        Touch(cup, lead);
        Assert.Same(Line.transform, cup.transform.parent);
        // The joined cup is expected .1 in z beyond the cup it touched.
        Assert.Equal(lead.transform.position.z + .1f, cup.transform.position.z, 4);
        Assert.Equal(2, Line.cupCount);
        Assert.Equal("1$", Line.CountTxtAnim.text);
        Assert.Contains("AudioSource plays col", Log);
        Assert.Equal(.1f, cup.GetComponent<ChildMove>().speed);
        Assert.True(cup.GetComponent<nailCtr>().isLast);
        Run(.1f);
        Assert.True(cup.GetComponent<Animator>().GetBool("start"));

        // A second contact with the same cup must leave the count at 2, so joining happens once
        // per cup.
        Touch(cup, lead);
        Assert.Equal(2, Line.cupCount);
        Run(.5f);
        // Half a second after joining, the cup must have slid to the hand's x.
        Assert.Equal(Find("hand").transform.position.x, cup.transform.position.x, 3);
    }

    [Fact]
    public void GatesDressTheCupLidAndCoffeeOnceSleeveEachTime()
    {
        GameObject lead = Child(0);
        var nail = lead.GetComponent<nailCtr>();
        // Each gate is touched, left and touched again, so a gate that counts on every entry fires
        // twice.
        foreach (string tag in new[] { "temp", "coffee", "sleve" })
        {
            Touch(Tagged(tag), lead);
            Leave(Tagged(tag));
            Touch(Tagged(tag), lead);
        }
        // The expected total is written as the starting count plus what the three gates add over
        // their six contacts.
        Assert.Equal(1 + 1 + 2 + 2, Line.cupCount);
        Assert.True(nail.Lid.activeSelf && nail.coffee.activeSelf && nail.sleve.activeSelf);
        Assert.True(lead.GetComponent<Animator>().GetBool("start"));

        GameObject change = Tagged("cupChange");
        for (int i = 1; i <= 3; i++)
        {
            // The tag cycles to move the contact onto the next material: i = 1 uses "cupChange", i
            // = 2 uses "cupChange1" and i = 3 uses "cupChange2", and each expects Cupmaterial[i].
            change.tag = i == 1 ? "cupChange" : "cupChange" + (i - 1);
            Leave(change);
            Touch(change, lead);
            Assert.Same(Line.Cupmaterial[i], lead.GetComponent<MeshRenderer>().material);
        }

        GameObject brush = Tagged("brush");
        Touch(brush, lead);
        Assert.Same(brush.transform.parent.GetComponent<brushctr>().mat, lead.GetComponent<MeshRenderer>().material);
        // While the brush is touched its parent tilts to -15° about x, and leaving restores it.
        // Unity's Quaternion == compares approximately.
        Assert.True(brush.transform.parent.rotation == Quaternion.Euler(-15, 0, 0));
        Leave(brush);
        Assert.True(brush.transform.parent.rotation == Quaternion.identity);

        // The stick only exists after the spawner has run. It is placed .04 above the lead so that
        // contact happens on the next frame.
        Run(.1f);
        GameObject stick = Tagged("stick");
        stick.transform.position = lead.transform.position + new Vector3(0, .04f, 0);
        Engine.Frame(Step);
        Assert.True(stick.GetComponent<stickCtr>().stickmove);
        Assert.Same(lead.transform, stick.transform.parent);
    }

    [Fact]
    public void ObstacleTakesTheCupAndDropsThoseAfterItButOnlyTheLeadLoses()
    {
        Ui.startgame();
        Collect(3);
        // After Collect(3) the order is lead 0, then 1, 2 and 3, so the obstacle hits child 2 with
        // one cup ahead of it and one after it.
        GameObject obstacle = Tagged("obstacle"), ahead = Child(1), hit = Child(2), after = Child(3);
        Touch(obstacle, hit);
        Leave(obstacle);
        // A destroyed object still holds a C# reference, so Unity's overloaded == is needed here;
        // Assert.Null would fail.
        Assert.True(hit == null);
        Assert.True(after.GetComponent<nailCtr>().nailgetdown);
        Assert.True(ahead.GetComponent<nailCtr>().isLast);
        Assert.Contains("AudioSource plays hit", Log);
        Assert.True(Line.gamerun);
        Rigidbody[] debris = Object.FindObjectsOfType<Rigidbody>().Where(r => r.gameObject.name == "debris").ToArray();
        Assert.Equal(5, debris.Length);
        // Exactly five debris bodies are expected, each given an upward force between 30 and 45.
        Assert.All(debris, d => Assert.InRange(d.force.y, 30, 45));
        Assert.Null(after.transform.parent);
        Assert.True(after.GetComponent<BoxCollider>().isTrigger);
        // The dropped cup is detached and made a trigger, then removed within 10 seconds.
        Run(10);
        Assert.True(after == null);

        // Hitting the lead cup, unlike the earlier hit on child 2, ends the run.
        Touch(obstacle, Child(0));
        Assert.False(Line.gamerun);
        // The lose sound must not play within the first .45 s but must play by .55 s.
        Run(.45f);
        Assert.DoesNotContain("plays lose", Log);
        Run(.1f);
        Assert.Contains("AudioSource plays lose", Log);
        Run(1.2f);
        Assert.Contains("AdMgr.showRewardAd", Log);
        Assert.False(Ui.gameplaypanel.activeSelf);
        Assert.True(Ui.losepanel.activeSelf);
        Run(2);
        // The lose sound must appear on exactly one log line, even 2 s later.
        Assert.Single(Log.Split('\n'), l => l.Contains("plays lose"));
    }

    [Fact]
    public void RotatingObstacleSpinsUnlessStopped()
    {
        var spinning = new GameObject("spinning").AddComponent<rotateObstacle>();
        var stopped = new GameObject("stopped").AddComponent<rotateObstacle>();
        stopped.ras = true;
        Engine.Frame(Step);
        // One frame turns an unstopped obstacle by 2° about x. Setting ras keeps the other at
        // identity.
        Assert.True(spinning.transform.rotation == Quaternion.Euler(2, 0, 0));
        Assert.True(stopped.transform.rotation == Quaternion.identity);
    }

    [Fact]
    public void SellZoneSellsOnlyTheTailCup()
    {
        Collect(2);
        GameObject sell = Tagged("sell"), middle = Child(1), tail = Child(2);
        // Touching the lead or the middle cup sells nothing, so the line keeps 3 children.
        Touch(sell, Child(0));
        Touch(sell, middle);
        Assert.Equal(3, Line.transform.childCount);

        Touch(sell, tail);
        Assert.Null(tail.transform.parent);
        // Selling the tail saves 10 cash and shows it in the cash text.
        Assert.Equal(10, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("10", PlayerTigger._PlayerTigger.CountCashTxt.text);
        Assert.True(middle.GetComponent<nailCtr>().isLast);
        var tigger = PlayerTigger._PlayerTigger;
        Assert.True(tigger.cashAnim1.activeSelf && tigger.cashAnim2.activeSelf && tigger.cashAnim3.activeSelf);
        float distance = (tail.transform.position - Line.CupPos.transform.position).magnitude;
        Run(1);
        Assert.False(tigger.cashAnim1.activeSelf || tigger.cashAnim2.activeSelf || tigger.cashAnim3.activeSelf);
        // Over one second the sold cup must come .5 closer to CupPos, within one decimal place.
        Assert.Equal(distance - .5f, (tail.transform.position - Line.CupPos.transform.position).magnitude, 1);
    }

    [Fact]
    public void ArmTakesACopyOfTheFirstCup()
    {
        // Builds an arm by hand, with a trigger collider, an animator and a holding point, instead
        // of using the one in the level.
        var arm = new GameObject("arm2");
        arm.AddComponent<BoxCollider>().isTrigger = true;
        var take = arm.AddComponent<takecoffee>();
        take.ArmHand = arm.AddComponent<Animator>();
        take.ClonePos = new GameObject("hold");
        Collect(1);
        Touch(arm, Child(0));
        GameObject copy = take.Clonecup;
        Assert.Same(take.ClonePos.transform, copy.transform.parent);
        Assert.False(copy.GetComponent<Rigidbody>().detectCollisions);
        Assert.False(copy.GetComponent<ChildMove>().enabled);
        Assert.False(Child(0).activeSelf);
        Assert.True(take.ArmHand.GetBool("takecoffee"));
        // The arm keeps the copy it already holds, so a later cup is neither copied nor hidden.
        Touch(arm, Child(1));
        Assert.Same(copy, take.Clonecup);
        Assert.True(Child(1).activeSelf);
    }

    [Fact]
    public void StopArmTakesOnlyTheTailCupHaltsTheLineAndMarksTheNewTail()
    {
        Collect(3);
        GameObject arm = Find("arm"), ahead = Child(1), middle = Child(2), tail = Child(3);
        // The second arm is cloned before the first one is used, so it starts from the same unused
        // state.
        GameObject second = Object.Instantiate(arm);
        // The stop arm ignores a cup that is not the tail.
        Touch(arm, middle);
        Assert.True(middle.activeSelf);
        Touch(arm, tail);
        Assert.False(tail.activeSelf);
        Assert.True(middle.GetComponent<nailCtr>().isLast);
        // Taking the tail halts forward motion. After .5 s the speeds must be back at .1 sideways
        // and .7 forward.
        Assert.Equal(0, Line.speedForward);
        Run(.5f);
        Assert.Equal(.1f, Line.speed);
        Assert.Equal(.7f, Line.speedForward);
        // The tail role moves forward through the line: middle is now the tail, so the second arm
        // takes it and child 1 becomes last.
        Touch(second, middle);
        Assert.False(middle.activeSelf);
        Assert.True(ahead.GetComponent<nailCtr>().isLast);
    }

    [Fact]
    public void CashAddsToTheRunAndTheSavedTotal()
    {
        PlayerPrefs.SetInt("TotalCash", 5);
        Touch(Tagged("cash"), Child(0));
        // The pickup is worth 30 in the run total, and it is added to the saved 5, giving 35.
        Assert.Equal(30, PlayerTigger._PlayerTigger.TotalCash);
        Assert.Equal(35, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal("35", PlayerTigger._PlayerTigger.CountCashTxt.text);
        Assert.True(PlayerTigger._PlayerTigger.cashAnim3.activeSelf);
        Assert.True(Line.isEndline);
    }

    [Fact]
    public void EndLineCentresTheLineAndCountsDown()
    {
        Collect(2);
        // The line starts .1 off centre so that the end line's recentring to PlayerPositionSet can
        // be seen.
        Line.transform.position = new Vector3(.1f, 0, 0);
        GameObject endline = Tagged("endline");
        Touch(endline, Child(0));
        Assert.True(Line.CameraAnim.GetBool("cameraup"));
        Assert.False(endline.GetComponent<BoxCollider>().enabled);
        Assert.Equal(0, Line.speed);
        Assert.Equal(.7f, Line.speedForward);
        Assert.Equal(Line.PlayerPositionSet.transform.position.x, Line.transform.position.x);
        Run(.3f);
        // Within .3 s the count drops to 1.
        Assert.Equal(1, Line.cupCount);
        Touch(Tagged("sleve"), Child(0));
        // Thanks to the comma in the for header, each check runs before its frame. That gives
        // twelve checks over about .2 s that the count stays at 2 after the sleeve.
        for (int i = 0; i < 12; i++, Engine.Frame(Step)) Assert.Equal(2, Line.cupCount);
    }

    [Fact]
    public void FinishHidesAllButTheFirstCupAndMovesToThePlace()
    {
        Collect(1);
        Touch(Tagged("Finish"), Child(0));
        Assert.True(Line.isFinish);
        Assert.True(Line.PlayerAnim.GetBool("idle"));
        Assert.True(Line.CameraAnim.GetBool("cameradown"));
        Assert.True(Child(0).activeSelf);
        Assert.False(Child(1).activeSelf);
        Engine.Frame(Step);
        Assert.Equal(2 * Step, Line.transform.position.z, 4);
    }

    [Fact]
    public void MoneyStackRaisesTheLineCountsTheCashAndShowsTheWin()
    {
        var tigger = PlayerTigger._PlayerTigger;
        Touch(Tagged("cash"), Child(0));
        Touch(Line.gameObject, Line.PlayerPos[0]);
        // The 30 cash gives 30 / 3 = 10 for MoneyUp.
        Assert.Equal(30 / 3, tigger.MoneyUp);
        Assert.False(tigger.cashAnim1.activeSelf);
        Engine.Frame(Step);
        Assert.True(Ui.effectwin.activeSelf);
        // The two sounds must be logged back to back, con first.
        Assert.Contains("AudioSource plays con\nAudioSource plays win", Log);
        Run(1.2f);
        // After 1.2 s the stack shows money up to index 9 but not 10, the count reads 30, and the
        // line's height matches Money[15].
        Assert.True(Line.Money[9].activeSelf);
        Assert.False(Line.Money[10].activeSelf);
        Assert.Equal(30, Line.cupCount);
        Assert.Equal(Line.Money[15].transform.position.y, Line.transform.position.y, 4);
        Line.transform.position += new Vector3(0, 0, .3f);
        Engine.Frame(Step);
        Assert.Equal(Child(0).transform.position.z, Tagged("win").transform.position.z, 4);
        Run(2.8f);
        Assert.True(Line.PlayerAnim.GetBool("win"));
        Run(1.1f);
        Assert.True(Ui.winpanel.activeSelf);
        // At the win the ad calls must come in this order: reward, hide banner, show native.
        Assert.Contains("showRewardAd\nAndroidJavaClass cn.norbetix.adsdk.AdMgr.hideBannerAd\nAndroidJavaClass cn.norbetix.adsdk.AdMgr.showNativeAd", Log);
        // The object tagged hwnext appears only after a further 4 seconds.
        Assert.Null(Tagged("hwnext"));
        Run(4);
        Assert.NotNull(Tagged("hwnext"));
    }

    [Fact]
    public void NextLevelSavesTheLevelAndLoadsTheSceneAgain()
    {
        Ui.nextlvl();
        Assert.Contains("AdMgr.hideNativeAd", Log);
        // Either ad kind satisfies the regular expression.
        Assert.Matches("showInterstitialAd|showRewardAd", Log);
        Engine.Frame(Step);
        Engine.Frame(Step);
        // The saved level is 1 while the text reads "Level 2", so the display adds one to the
        // stored value.
        Assert.Equal(1, gamemanager.instance.getLevel());
        Assert.Equal("Level 2", Ui.LevelText.text);
    }

    [Fact]
    public void RetryRewardAndRateButtons()
    {
        UiManager old = Ui;
        Ui.btn_retry();
        Assert.Contains("AdMgr.showRewardAd", Log);
        Engine.Frame(Step);
        Engine.Frame(Step);
        // After two frames the reload has destroyed the old manager, and Unity's == reports it as
        // null.
        Assert.True(old == null);
        Assert.Equal("Level 1", Ui.LevelText.text);
        Ui.Btn_AD();
        // Splitting on the call name and subtracting one counts its occurrences: one from retry
        // and one from Btn_AD.
        Assert.Equal(2, Log.Split("showRewardAd").Length - 1);
        Ui.openrate("pkg");
        Assert.Contains("OpenURL market://details?id=pkg", Log);
        Ui.GiveReward();
        Child(0).GetComponent<nailCtr>().GiveReward();
        // Each of the two GiveReward calls logs "ads" once.
        Assert.Equal(2, Log.Split("ads\n").Length - 1);
    }

    [Fact]
    public void AdBridgeCallsTheSdkAndRunsTheRewardOnlyOnOnReward()
    {
        Assert.Same(Find("AdMgr").GetComponent<HuaWeiManager>(), HuaWeiManager.Instance);
        HwAds.Instance.ShowBanner();
        HwAds.Instance.HideBanner();
        HwAds.Instance.ShowNative();
        HwAds.Instance.HideNative();
        HwAds.Instance.ShowChaping();
        int rewards = 0;
        // Only one callback is kept. After onReward the total is 1, not 10 or 11, so the second
        // registration replaced the first and onClose ran neither.
        HwAds.Instance.ShowReward(() => rewards += 10);
        HwAds.Instance.ShowReward(() => rewards++);
        foreach (string call in new[] { "showBannerAd", "hideBannerAd", "showNativeAd", "hideNativeAd", "showInterstitialAd", "showRewardAd" })
            Assert.Contains("AndroidJavaClass cn.norbetix.adsdk.AdMgr." + call, Log);
        HuaWeiManager.Instance.onMessage("onClose");
        Assert.Equal(0, rewards);
        HuaWeiManager.Instance.onMessage("onReward");
        Assert.Equal(1, rewards);
        HuaWeiManager.Instance.onAdLoaded_banner_callback("");
        HuaWeiManager.Instance.onAdFailed_banner_callback("code 3");
        // A banner load logs the handler's name, and a failure logs the message it receives.
        Assert.Contains("HuaWeiManager.onAdLoaded_banner_callback\ncode 3", Log);
    }

    [Fact]
    public void SticksFallUnderTheSpawnerUntilGone()
    {
        // Waits until the spawner has made a stick, then checks where it was placed and how it
        // looks.
        Run(.1f);
        Engine.Frame(Step);
        GameObject stick = Tagged("stick");
        var ctr = stick.GetComponent<stickCtr>();
        Vector3 start = stick.transform.localPosition;
        Assert.Same(Find("sticks").transform, stick.transform.parent);
        // The spawn offset must fall in x from -.035 to 0 and in z from -.002 to .033.
        Assert.InRange(start.x, -.035f, 0);
        Assert.InRange(start.z, -.002f, .033f);
        Assert.Contains(stick.GetComponent<SpriteRenderer>().color, ctr.clr);
        Assert.Contains(stick.GetComponent<SpriteRenderer>().sprite, ctr.spr);
        Engine.Frame(Step);
        // A stick falls speed × Step in local y per frame, and it is gone within .4 s.
        Assert.Equal(start.y - ctr.speed * Step, stick.transform.localPosition.y, 4);
        Run(.4f);
        Assert.True(stick == null);
    }

    [Fact]
    public void TextureScrollsWithTime()
    {
        Run(.5f);
        Vector2 offset = Find("track").GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
        // After .5 s the track's x offset must equal Time.time × .5, with y left at 0.
        Assert.Equal(Time.time * .5f, offset.x, 4);
        Assert.Equal(0, offset.y);
    }

    [Fact]
    public void OtherControllerRunsSteersEasesToTheEndAndRises()
    {
        var other = new GameObject("other");
        // The controller under test is given a child named "cup" plus the text, popup, place and
        // money objects it uses.
        new GameObject("cup").transform.parent = other.transform;
        var cup = other.AddComponent<CupContrl>();
        cup.CupCountTxt = other.AddComponent<TextMeshProUGUI>();
        cup.CountTxtAnimObject = new GameObject("popup");
        cup.PlayerPos = new[] { new GameObject("place") };
        cup.Money = Enumerable.Range(0, 6).Select(i => new GameObject("money" + i)).ToArray();
        cup.Money[5].transform.position = new Vector3(0, .25f, 1);
        cup.speed = .5f;
        cup.speedForward = 1;
        cup.gamerun = true;
        Engine.Frame(Step, new Vector3(100, 0, 0));
        Engine.Frame(Step, new Vector3(104, 0, 0));
        Assert.Equal(2 * Step, other.transform.position.z, 4);
        // With speedForward 1, z is 2 × Step. A 4-unit drag at speed .5 gives x = 4 × Step × .5.
        Assert.Equal(4 * Step * .5f, other.transform.position.x, 4);

        other.transform.position = new Vector3(.1f, 0, 12);
        Run(3);
        // From z 12 and x .1, three seconds must ease the controller to z 12.61 and x 0.
        Assert.Equal(12.61f, other.transform.position.z, 2);
        Assert.Equal(0, other.transform.position.x, 2);

        cup.winlevel = false;
        cup.isFinish = true;
        other.transform.position = new Vector3(0, 0, 1);
        Engine.Frame(Step);
        // With isFinish set, one frame moves z from 1 back by 2 × Step.
        Assert.Equal(1 - 2 * Step, other.transform.position.z, 4);
        PlayerTigger._PlayerTigger.isUp = true;
        Run(.5f);
        // Once isUp is set, the controller must rise to the height of Money[5], which is .25.
        Assert.Equal(.25f, other.transform.position.y, 4);
    }

    [Fact]
    public void GrowAddsCopiesInSpawnOrder()
    {
        GameObject body = Engine.Prefab(new GameObject("body"));
        body.transform.position = new Vector3(1, 2, 3);
        var snake = new GameObject("snake").AddComponent<CubeController>();
        snake.bodyPrefab = body;
        // Each call adds one copy, and the list keeps them in spawn order.
        snake.GrowSnake();
        snake.GrowSnake();
        Assert.Equal(2, snake.bodyPartrs.Count);
        Assert.Same(Find("body"), snake.bodyPartrs[0]);
        Assert.NotSame(snake.bodyPartrs[0], snake.bodyPartrs[1]);
        // The second copy must sit at the prefab's z of 3.
        Assert.Equal(3, snake.bodyPartrs[1].transform.position.z);
    }

    [Fact]
    public void CupModelIsTheChildNamedCup2()
    {
        var model = new GameObject("model");
        var cup2 = new GameObject("cup2");
        new GameObject("cup1").transform.parent = model.transform;
        cup2.transform.parent = model.transform;
        var change = model.AddComponent<cupChange>();
        Engine.Frame(Step);
        // Cup2 must be the child named "cup2", even though "cup1" comes first.
        Assert.Same(cup2, change.Cup2);
    }

    [Fact]
    public void SoundManagerPlaysTheNamedSoundOnItsOwnSource()
    {
        Sounds[] sounds = SoundManager.instance.sounds;
        // Every sound needs its own AudioSource carrying that sound's clip, volume and pitch.
        Assert.Equal(sounds.Length, sounds.Select(s => s.audio).Distinct().Count());
        Assert.All(sounds, s => Assert.True(s.audio.clip == s.clip && s.audio.volume == s.volume && s.audio.pitch == s.pitch));
        Ui.StartCoroutine(Ui.lsgame());
        Run(.6f);
        // Within .6 s the losing coroutine must log the lose sound and nothing else.
        Assert.Equal("AudioSource plays lose\n", Log);
    }

    [Fact]
    public void SavedLevelLastsAcrossALoad()
    {
        // A stored level of 2 must survive a rebuild and show as "Level 3".
        gamemanager.instance.setLevel(2);
        Engine.Load(Level.Build);
        Engine.Frame(Step);
        Assert.Equal(2, gamemanager.instance.getLevel());
        Assert.Equal("Level 3", Ui.LevelText.text);
    }
}
