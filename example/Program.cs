// The start: plays the one level on the engine stand-in as a player would, from the start button
// to the next level, then a lost run to the retry button. The buttons are pressed by calling
// UiManager's methods, as the buttons do; each step prints one line of what the game's code shows.
using System;
using System.Linq;
using UnityEngine;

const float step = 1 / 60f;
var pointer = new Vector3(200, 300, 0);

PlayerPrefs.DeleteAll(); // a new install, so the run starts at level 1
UnityEngine.Random.InitState(1);
Engine.Load(Level.Build);
Engine.Frame(step);
Report("level shown");

UiManager.instance.startgame();
Report("start pressed");
// Steers into the sell zone's side until a cup is sold, clear of the obstacle on that side.
Play(() => GameObject.FindWithTag("hwnext") != null, z => z > 4.9f && PlayerPrefs.GetInt("TotalCash") == 0 ? .11f : 0);
Report("win panel");

UiManager.instance.nextlvl();
Engine.Frame(step);
Engine.Frame(step);
Report("next level pressed");

UiManager.instance.startgame();
Report("start pressed");
Play(() => UiManager.instance.losepanel.activeSelf, z => .11f); // into the obstacle
Report("lose panel");

UiManager.instance.btn_retry();
Engine.Frame(step);
Engine.Frame(step);
Report("retry pressed");

void Play(Func<bool> until, Func<float, float> steerTo)
{
    for (int frame = 0; !until(); frame++)
    {
        if (frame > 60 * 60) throw new TimeoutException("the level did not end within a minute");
        Transform line = playerCtr._playerCtr.transform;
        if (playerCtr._playerCtr.speed > 0)
            pointer.x += Mathf.Clamp((steerTo(line.position.z) - line.position.x) / (step * playerCtr._playerCtr.speed), -20, 20);
        Engine.Frame(step, pointer);
    }
}

void Report(string what)
{
    UiManager ui = UiManager.instance;
    var panels = new[] { ui.startpanel, ui.gameplaypanel, ui.losepanel, ui.winpanel }.Where(p => p.activeSelf).Select(p => p.name);
    Console.WriteLine($"== {what}: {ui.LevelText.text}; cups {playerCtr._playerCtr.CupCountTxt.text}; saved cash {PlayerTigger._PlayerTigger.CountCashTxt.text}; saved level {gamemanager.instance.getLevel()}; panels {string.Join(", ", panels)}");
}
