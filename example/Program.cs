// Plays the host's part: makes the objects that the first scene, the stage select and stage1 would
// hold, attaches the real scripts, and plays one drag through the stand-in's frames and mouse.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static GameObject Make(string name, string tag = "Untagged", float x = 0f, float y = 0f)
{
    var obj = new GameObject(name) { tag = tag };
    obj.transform.position = new Vector3(x, y, 0f);
    return obj;
}

static GameObject Body(string name, string tag, float x, float y, int num, RigidbodyType2D type)
{
    var obj = Make(name, tag, x, y);
    obj.AddComponent<C_num>().num = num;
    obj.AddComponent<Rigidbody2D>().bodyType = type;
    return obj;
}

static string Scene() => SceneManager.GetActiveScene().name;

var bgm = Make("BGM");
bgm.AddComponent<C_SoundScript>();
bgm.AddComponent<C_ScreenManager>();
Host.Step();
Console.WriteLine($"scene: {Scene()}, window {Screen.width}x{Screen.height}");

var door = Make("door1").AddComponent<C_LevelMove>();
door.MoveTo = "stage1";
door.onClick();
Host.Step();
Console.WriteLine($"scene: {Scene()}");

Make("field").AddComponent<C_field>();
Body("goal", "GOAL", 0f, 3f, 1, RigidbodyType2D.Static);
Body("charge", "MINUS", 3f, 0f, 1, RigidbodyType2D.Static);
var ball = Body("jiki", "Player", 0f, -3f, 1, RigidbodyType2D.Dynamic);
ball.AddComponent<C_MainCircle>().life = 3;
Make("LevelLoader").AddComponent<C_LevelLoader>();
var clear = Make("clear").AddComponent<Text>();
clear.enabled = false;
var life = Make("life").AddComponent<Text>();
life.gameObject.AddComponent<C_LifeDisplay>();
Make("input").AddComponent<C_Inputs>();
Make("arrow").AddComponent<C_MainArrow>();
Host.Step();

// The drag runs down, away from the goal, and the arrow and the push point up toward it.
Host.MoveMouse(240f, 544f);
Host.Press();
for (var y = 544f; y >= 144f; y -= 100f)
{
    Host.MoveMouse(240f, y);
    Host.Step();
}
Console.WriteLine($"before the release: ball at ({ball.transform.position.x:0.00}, {ball.transform.position.y:0.00})");
Host.Release();
Host.Step();

var frame = 0;
while (++frame <= 600 && Scene() == "stage1")
{
    Host.Step();
    if (frame % 10 == 0 && ball != null)
        Console.WriteLine($"frame {frame}: ball at ({ball.transform.position.x:0.00}, {ball.transform.position.y:0.00}), life {life.text}, clear {(clear.enabled ? "shows" : "hidden")}");
}
Console.WriteLine($"after frame {frame - 1}: scene: {Scene()}, saved Data {PlayerPrefs.GetInt("Data")}");
