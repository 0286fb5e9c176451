using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in an empty "stage1" with nothing saved, and builds what its scene holds.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset("stage1");
        PlayerPrefs.DeleteAll();
    }

    protected static GameObject Make(string name, string tag = "Untagged", float x = 0f, float y = 0f)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, 0f);
        return obj;
    }

    /// <summary>A body carrying a charge: C_num and a Rigidbody2D.</summary>
    protected static GameObject Body(string name, string tag, float x, float y, int num, bool isStatic)
    {
        var obj = Make(name, tag, x, y);
        obj.AddComponent<C_num>().num = num;
        obj.AddComponent<Rigidbody2D>().bodyType = isStatic ? RigidbodyType2D.Static : RigidbodyType2D.Dynamic;
        return obj;
    }

    protected static GameObject Prefab(string name, string tag)
    {
        var obj = Make(name, tag);
        obj.SetActive(false);
        return obj;
    }

    /// <summary>What every stage holds: the field and a goal of num 0 (far off unless placed).</summary>
    protected static GameObject Field(float goalX = 0f, float goalY = 8f)
    {
        Body("goal", "GOAL", goalX, goalY, 0, true);
        return Make("field").AddComponent<C_field>().gameObject;
    }

    /// <summary>The screen point that Camera.main shows at world (x, y) on 480×720.</summary>
    protected static void MouseAtWorld(float x, float y) => Host.MoveMouse(240f + x * 72f, 360f + y * 72f);

    protected static void Click()
    {
        Host.Press();
        Host.Step();
        Host.Release();
        Host.Step();
    }
}
