/*
 * Builds stage-like setups and checks the ball scripts frame by frame through Host: the cursor in
 * world units, the aim arrow, the launch on release, forces from charges and the field, the goal,
 * damage, reloads and the double tap. Each test makes objects with the SceneTest helpers, moves
 * and presses the stub mouse, steps frames, then reads positions, velocities, the time scale and
 * the scene name. The time scale stays 0 until a drag is released, so bodies move only from the
 * frame after Launch.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BallTests : SceneTest
{
    /// <summary>Stage1 as its scene holds it: field, goal, the ball "jiki" with life 3, loader, "clear" and a life display.</summary>
    static GameObject Stage(float goalX = 0f, float goalY = 8f)
    {
        Field(goalX, goalY);
        var ball = Body("jiki", "Player", 0f, 0f, 1, false);
        ball.AddComponent<C_MainCircle>().life = 3;
        Make("LevelLoader").AddComponent<C_LevelLoader>();
        Make("clear").AddComponent<UnityEngine.UI.Text>().enabled = false;
        var life = Make("life");
        life.AddComponent<UnityEngine.UI.Text>();
        life.AddComponent<C_LifeDisplay>();
        return ball;
    }

    /// <summary>
    /// Presses and runs a frame, then moves along x and releases, then runs the frame whose Update
    /// sees the release. Equal arguments give a drag of zero length, so any later velocity comes
    /// from forces alone.
    /// </summary>
    static void Launch(float fromX, float toX)
    {
        Host.MoveMouse(fromX, 100f);
        Host.Press();
        Host.Step();
        Host.MoveMouse(toX, 100f);
        Host.Release();
        Host.Step();
    }

    static Vector2 Velocity(GameObject ball) => ball.GetComponent<Rigidbody2D>().velocity;

    [Theory]
    [InlineData(240f, 360f, 0f, 0f)]
    [InlineData(312f, 432f, 1f, 1f)]
    public void CursorIsPublishedInWorldSpace(float screenX, float screenY, float worldX, float worldY)
    {
        Make("input").AddComponent<C_Inputs>();
        Host.MoveMouse(screenX, screenY);
        // With the 480x720 window the stub camera has 72 pixels a unit about the centre (240,
        // 360), so (312, 432) maps to ((312-240)/72, (432-360)/72) = (1, 1). The camera itself
        // gives z -10, so the expected 0 must be set by the script.
        Host.Step();
        Assert.Equal((worldX, worldY, 0f), (C_Inputs.mousepos.x, C_Inputs.mousepos.y, C_Inputs.mousepos.z));
    }

    [Fact]
    public void AimArrowFollowsOnlyTheFirstDrag()
    {
        var arrow = Make("arrow").AddComponent<C_MainArrow>().transform;
        Host.Step();
        Assert.Equal(0f, arrow.localScale.x);
        foreach (var (toX, toY) in new[] { (200f, 150f), (300f, 400f) })
        {
            Host.MoveMouse(100f, 100f);
            Host.Press();
            Host.Step();
            Host.MoveMouse(toX, toY);
            Host.Step();
            Host.Release();
            Host.Step();
            // The first drag, 100 px right and 50 px up, reversed gives atan2(-50, -100) =
            // -153.43°. The second, longer drag at another angle leaves both values unchanged.
            Assert.Equal(0.3354f, arrow.localScale.x, 4);
            Assert.Equal(-153.43f, arrow.rotation.eulerAngles.z, 2);
        }
    }

    [Fact]
    public void BallWaitsForTheDragThenIsPushedOnce()
    {
        var ball = Stage();
        Host.Step(5);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, ball.transform.position.x);
        Launch(100f, 300f);
        Assert.Equal(1f, Time.timeScale);
        Host.Step(2);
        // Two frames after the release the velocity still equals the single push, which points
        // opposite the rightward drag.
        Assert.Equal(-100f / 60f, Velocity(ball).x, 5);
        Assert.True(ball.transform.position.x < 0f);
    }

    [Theory]
    [InlineData(true, 0f, 10f * 1f / 4f / 60f)]
    [InlineData(false, 2f, -10f * 0.002f / 60f)]
    public void FlightIsPulledByChargesAndPushedByTheField(bool plus, float fieldX, float velocityX)
    {
        var ball = Stage();
        if (plus) Body("plus", "PLUS", 2f, 0f, 1, true);
        GameObject.Find("field").GetComponent<C_field>().field = new Vector2(fieldX, 0f);
        Launch(100f, 100f);
        Host.Step();
        // The stub body has mass 1, so one 1/60 s frame gives velocity = force / 60. The plus at
        // distance 2 with num 1 matches 10·1/2² = 2.5 toward it.
        Assert.Equal(velocityX, Velocity(ball).x, 6);
    }

    [Fact]
    public void ReachingTheGoalClearsAndAdvancesDespiteALaterTouch()
    {
        Stage(0.9f, 0f);
        Body("wall", "Untagged", -0.9f, 0f, 0, true);
        Launch(100f, 100f);
        // Both the goal and the wall lie 0.9 from the ball, inside the 1-unit contact range. The
        // goal was made before the ball and the wall after it, so Move checks the goal pair first.
        Host.Step();
        Assert.True(GameObject.Find("LevelLoader").GetComponent<C_LevelLoader>().cleared);
        Assert.True(GameObject.Find("clear").GetComponent<UnityEngine.UI.Text>().enabled);
        Host.Step(30);
        Assert.Equal("stage2", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData("OBJECT", 3, false)]
    [InlineData("OBJECT", 1, true)]
    [InlineData("MINUS", 3, true)]
    public void TouchingCostsLifeOrReloadsTheStage(string tag, int life, bool reloads)
    {
        var ball = Stage();
        ball.GetComponent<C_MainCircle>().life = life;
        Body("thing", tag, 0.9f, 0f, 0, true);
        Launch(100f, 100f);
        Host.Step();
        // A reload empties the stub's scene, so it shows as jiki being gone while the scene name
        // stays stage1.
        Assert.Equal("stage1", SceneManager.GetActiveScene().name);
        Assert.Equal(reloads, GameObject.Find("jiki") == null);
        if (reloads) Assert.Equal(0f, Time.timeScale);
        else Assert.Equal("02", GameObject.Find("life").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Theory]
    [InlineData(10, true)]
    [InlineData(40, false)]
    public void DoubleTapReloadsTheStage(int frames, bool reloads)
    {
        Stage();
        Launch(100f, 100f);
        Host.Press();
        Host.Step();
        Host.Release();
        // The second press lands the given number of frames after the first: 10 frames counts as a
        // double tap, 40 does not.
        Host.Step(frames - 1);
        Host.Press();
        Host.Step();
        Assert.Equal(reloads, GameObject.Find("jiki") == null);
    }
}
