// The host's builder of the one level: what the level's scene holds, made in code from the game's
// components, with the fields that the scripts read set as the scene sets them. The art is blank:
// plain materials, textures, sprites and clips that have only names.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class Level
{
    public static void Build()
    {
        new GameObject("AdMgr").AddComponent<HuaWeiManager>();
        new GameObject("GameManager").AddComponent<gamemanager>();
        var sounds = new GameObject("SoundManager").AddComponent<SoundManager>();
        sounds.sounds = new[] { "col", "hit", "lose", "con", "win" }.Select(n => new Sounds { name = n, clip = new AudioClip { name = n }, volume = .5f, pitch = 1 }).ToArray();

        GameObject player = Make("Player", 0, 0, 0, null, "Player");
        var line = player.AddComponent<playerCtr>();
        line.Player = player;
        line.speed = .5f;
        line.speedForward = 1;
        line.PlayerAnim = player.AddComponent<Animator>();
        line.CupPos = Make("CupPos", .3f, 0, 5.5f);
        line.PlayerPositionSet = Make("PlayerPositionSet", 0, 0, 10);
        line.PlayerPos = new[] { Make("PlayerPos", 0, 0, 12.3f) };
        line.Money = new GameObject[16];
        for (int i = 0; i < line.Money.Length; i++) line.Money[i] = Make("Money" + i, 0, .05f * i, 12.3f, null, "Untagged", false);
        line.Cupmaterial = new[] { Mat("cup"), Mat("cup1"), Mat("cup2"), Mat("cup3") };

        GameObject canvas = Make("Canvas");
        line.CupCountTxt = Make("CupCountTxt", 0, 0, 0, canvas).AddComponent<TextMeshProUGUI>();
        line.CountTxtAnimObject = Make("CountTxtAnim", 0, 0, 0, canvas);
        line.CountTxtAnim = line.CountTxtAnimObject.AddComponent<TextMeshProUGUI>();

        nailCtr lead = Cup("Cup", player, 0);
        lead.mainNail = true;
        var tigger = lead.gameObject.AddComponent<PlayerTigger>();
        tigger.CountCashTxt = Make("CountCashTxt", 0, 0, 0, canvas).AddComponent<Text>();
        tigger.cashAnim1 = Make("cashAnim1", 0, 0, 0, canvas, "Untagged", false);
        tigger.cashAnim2 = Make("cashAnim2", 0, 0, 0, canvas, "Untagged", false);
        tigger.cashAnim3 = Make("cashAnim3", 0, 0, 0, canvas, "Untagged", false);

        var hand = Make("hand", .01f, 0, 0, null, "hand").AddComponent<HandMove>();
        hand.Player = player;
        hand.speed = 2;

        var cam = Make("Camera", 0, .5f, -.6f).AddComponent<camFollow>();
        cam.speed = 5;
        cam.winfollow = Make("winfollow", .4f, .6f, 11.8f).transform;
        line.CameraAnim = cam.gameObject.AddComponent<Animator>();

        var ui = Make("UiManager").AddComponent<UiManager>();
        ui.LevelText = Make("LevelText", 0, 0, 0, canvas).AddComponent<Text>();
        ui.startpanel = Make("startpanel", 0, 0, 0, canvas);
        ui.gameplaypanel = Make("gameplaypanel", 0, 0, 0, canvas, "Untagged", false);
        ui.losepanel = Make("losepanel", 0, 0, 0, canvas, "Untagged", false);
        ui.winpanel = Make("winpanel", 0, 0, 0, canvas, "Untagged", false);
        Make("next", 0, 0, 0, ui.winpanel, "hwnext");
        ui.effectwin = Make("effectwin", 0, 0, 12.3f, null, "Untagged", false);
        ui.skb = new[] { Mat("sky1"), Mat("sky2"), Mat("sky3") };
        ui.txts = new[] { new Texture2D { name = "texture1" }, new Texture2D { name = "texture2" } };

        GameObject track = Make("track", 0, -.01f, 6);
        track.AddComponent<MeshRenderer>().material = Mat("track");
        track.AddComponent<textureMove>();
        ui.mats = new[] { track.GetComponent<Renderer>().material, Mat("side") };

        GameObject free = Make("freecups");
        for (int i = 1; i <= 3; i++) Cup("FreeCup" + i, free, .5f + .5f * i);
        Zone("temp", 2.8f);
        Zone("coffee", 3.2f);
        Zone("sleve", 3.6f);
        Zone("cupChange", 4f);
        GameObject brush = Make("brush", 0, 0, 4.4f);
        brush.AddComponent<brushctr>().mat = Mat("brushed");
        Box(Make("brushbox", 0, .04f, 4.4f, brush, "brush"), .3f, .1f, .02f, false);

        GameObject stick = Make("stick", 0, 0, 0, null, "stick");
        stick.transform.rotation = Quaternion.Euler(90, 0, 0);
        stick.AddComponent<SpriteRenderer>();
        Box(stick, .005f, .005f, .03f, false);
        var sticks = stick.AddComponent<stickCtr>();
        sticks.speed = .5f;
        sticks.clr = new[] { new Color(1, 0, 0), new Color(0, 0, 1) };
        sticks.spr = new[] { new Sprite { name = "stick1" }, new Sprite { name = "stick2" } };
        Make("sticks", 0, .15f, 4.8f).AddComponent<stickinstant>().stick = Engine.Prefab(stick);

        Zone("sell", 5.4f, .11f, .08f);
        GameObject arm = Zone("Untagged", 6);
        arm.name = "arm";
        var stop = arm.AddComponent<takecoffeeStop>();
        stop.ArmHand = arm.AddComponent<Animator>();
        stop.ClonePos = Make("ClonePos", -.3f, .3f, 6);
        Zone("cash", 6.8f).AddComponent<CountCash>().Cash = 30;

        GameObject debris = Make("debris");
        debris.AddComponent<Rigidbody>();
        GameObject obstacle = Make("obstacle", .11f, 0, 7.5f, null, "obstacle");
        Box(obstacle, .08f, .1f, .04f, false).center = new Vector3(0, .05f, 0);
        var burst = obstacle.AddComponent<rotatobstackle>();
        burst.nailsparts = new[] { Engine.Prefab(debris) };
        burst.tr = obstacle.transform;

        Zone("endline", 10);
        Zone("Finish", 11);
        Box(Make("money", 0, 0, 12.3f, null, "money"), .1f, .1f, .1f, true).center = new Vector3(0, .05f, 0);
        Box(Make("win", 0, .45f, 12.3f, null, "win"), .1f, .02f, .1f, false);
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static Material Mat(string name) => new Material { name = name };

    static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A trigger across the track, or of the given width at x, tagged with its name.</summary>
    static GameObject Zone(string tag, float z, float x = 0, float width = .4f)
    {
        GameObject zone = Make(tag, x, 0, z, null, tag);
        Box(zone, width, .2f, .02f, true);
        return zone;
    }

    static nailCtr Cup(string name, GameObject parent, float z)
    {
        GameObject cup = Make(name, 0, 0, z, parent, "nail");
        Box(cup, .04f, .08f, .04f, false).center = new Vector3(0, .04f, 0);
        cup.AddComponent<Rigidbody>();
        cup.AddComponent<Animator>();
        cup.AddComponent<MeshRenderer>().material = Mat("cup");
        cup.AddComponent<ChildMove>().enabled = false;
        var nail = cup.AddComponent<nailCtr>();
        nail.Lid = Make("Lid", 0, .08f, z, cup, "Untagged", false);
        nail.coffee = Make("coffee", 0, .07f, z, cup, "Untagged", false);
        nail.sleve = Make("sleve", 0, .04f, z, cup, "Untagged", false);
        return nail;
    }
}
