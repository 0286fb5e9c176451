/*
 * Checks the menu and flow scripts through Host frames and the stub services: the start-up object
 * that sets the window, loads title and may keep itself; buttons that load scenes, quit, or reset
 * saved progress; stage doors shown up to the saved stage; the save and delayed load after a
 * clear; and animator and label effects. Saved progress is the PlayerPrefs int "Data", which the
 * stub keeps in memory and reads as 0 when the key is unset.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void StartLoadsTitleAndKeepsTheMusicObject(bool keep)
    {
        Screen.SetResolution(800, 600, true);
        var bgm = Make("BGM");
        bgm.AddComponent<C_SoundScript>().DontDestroyEnabled = keep;
        bgm.AddComponent<C_ScreenManager>();
        Host.Step();
        Assert.Equal("title", SceneManager.GetActiveScene().name);
        Assert.Equal(keep, GameObject.Find("BGM") != null);
        // The window starts at 800x600 full screen, so 480x720 windowed must come from
        // C_ScreenManager.
        Assert.Equal((480, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void ButtonsLoadScenesQuitAndResetProgress()
    {
        var move = Make("select").AddComponent<C_LevelMove>();
        move.MoveTo = "stage7";
        move.onClick();
        Host.Step();
        Assert.Equal("stage7", SceneManager.GetActiveScene().name);

        var quit = false;
        Application.quitting += () => quit = true;
        Make("quit").AddComponent<C_quit_button>().onClick();
        Assert.True(quit);

        PlayerPrefs.SetInt("Data", 4);
        var option = Make("option").AddComponent<C_Option>();
        option.NO();
        Host.Step();
        Assert.Equal(("title", 4), (SceneManager.GetActiveScene().name, PlayerPrefs.GetInt("Data")));
        // A new option object is made because loading title removed the first one, which was not
        // kept.
        Make("option").AddComponent<C_Option>().OK();
        Host.Step();
        Assert.Equal(("title", 0), (SceneManager.GetActiveScene().name, PlayerPrefs.GetInt("Data")));
    }

    [Theory]
    [InlineData(2, new[] { 1, 2, 3 })]
    [InlineData(-1, new[] { 1 })]
    public void DoorsStayUpToTheStageAfterTheLastCleared(int saved, int[] staying)
    {
        // -1 leaves "Data" unset, so it reads as 0.
        if (saved >= 0) PlayerPrefs.SetInt("Data", saved);
        for (var stage = 1; stage <= 5; stage++)
            Make("door" + stage, "DOOR").AddComponent<C_StargeSeting>().stage = stage;
        Host.Step();
        // Doors beyond saved + 1 are removed: a save of 2 keeps doors 1 to 3. The found doors come
        // back in creation order, so the sequence can be compared directly.
        Assert.Equal(staying, GameObject.FindGameObjectsWithTag("DOOR").Select(d => d.GetComponent<C_StargeSeting>().stage));
    }

    [Theory]
    [InlineData("stage3", 0, 3, "stage4")]
    [InlineData("stage3", 5, 5, "stage4")]
    [InlineData("stage16", 0, 16, "title")]
    public void ClearSavesAtOnceAndLoadsTheNextStage30FramesLater(string scene, int saved, int data, string next)
    {
        Host.Reset(scene);
        PlayerPrefs.SetInt("Data", saved);
        var loader = Make("LevelLoader").AddComponent<C_LevelLoader>();
        Host.Step();
        loader.cleared = true;
        Host.Step();
        // The save keeps the higher value: a save of 5 outlives a clear of stage3. Clearing
        // stage16 saves 16.
        Assert.Equal(data, PlayerPrefs.GetInt("Data"));
        Host.Step(29);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Host.Step();
        // The scene changes 30 frames after the frame that saves. After stage16 the next scene is
        // title, not a stage.
        Assert.Equal(next, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AnimatorRunsOnUnscaledTime()
    {
        var animator = Make("anim").AddComponent<Animator>();
        animator.gameObject.AddComponent<C_alwaysAnim>();
        Host.Step();
        Assert.Equal(AnimatorUpdateMode.UnscaledTime, animator.updateMode);
    }

    [Fact]
    public void LabelsGrowAndFadeOrShrinkAndAppear()
    {
        var fading = Make("tensu01").AddComponent<SpriteRenderer>();
        fading.gameObject.AddComponent<C_tensu01>();
        var showing = Make("tensu02").AddComponent<SpriteRenderer>();
        showing.color = new Color(1f, 1f, 1f, 0f);
        showing.gameObject.AddComponent<C_tensu02>();
        Host.Step(2);
        // From a scale of 1 and full alpha, two frames give 1.02 and 0.94, that is 0.01 and 0.03 a
        // frame if the frames step evenly.
        Assert.Equal(1.02f, fading.transform.localScale.x, 4);
        Assert.Equal(0.94f, fading.color.a, 4);
        // 0.9025 is 0.95 squared, a shrink by 0.95 a frame from 1. The alpha rises from 0 to 0.06
        // in two frames.
        Assert.Equal(0.9025f, showing.transform.localScale.y, 4);
        Assert.Equal(0.06f, showing.color.a, 4);
    }
}
