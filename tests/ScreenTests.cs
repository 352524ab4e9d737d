/*
 * Checks the menu buttons, stage timers, cutscene ends, credits and destroy area. It calls their
 * handlers or steps frames, then reads which scene is active. Each timer and cutscene case reloads
 * the Test scene first, so the previous case's objects are gone.
 */
using Fungus;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScreenTests : Play {
    [Fact]
    public void StartLoadsStarttoStage1() {
        Add<StartButton>("StartButton").PressStart();
        AssertLoadsAfter(1.5f, "StarttoStage1");
    }

    [Fact]
    public void RetryLoadsTitle() {
        Add<RetryButton>("RetryButton").PressRetry();
        AssertLoadsAfter(1.5f, "Title");
    }

    [Fact]
    public void QuitQuitsTheApplication() {
        Add<QuitButton>("QuitButton").Quit();
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void SkipButtonsHideAndRunTheirExplanation() {
        var flowchart = Add<Flowchart>("Flowchart");
        var skip = Add<SkipButton>("SkipButton");
        var skip2 = Add<SkipButton2>("SkipButton2");
        var skip3 = Add<SkipButton3>("SkipButton3");
        skip.flowchart = skip2.flowchart = skip3.flowchart = flowchart;
        // Six frames so every skip button has had its Start before being pressed.
        Run(0.1f);
        // The Explain block must be gone after the first press, and each press must leave only its
        // own block running.
        flowchart.ExecuteBlock("Explain");

        skip.PressSkip();
        Assert.Equal(new[] { "Explain1" }, flowchart.runningBlocks);
        skip2.PressSkip2();
        Assert.Equal(new[] { "Explain2" }, flowchart.runningBlocks);
        skip3.PressSkip3();
        Assert.Equal(new[] { "Explain3" }, flowchart.runningBlocks);
        Assert.False(skip.gameObject.activeSelf || skip2.gameObject.activeSelf || skip3.gameObject.activeSelf);
    }

    [Fact]
    public void SkipToTheEndLoadsClear() {
        Add<SkipButton4>("SkipButton4").PressSkip4();
        AssertLoadsAfter(1.5f, "Clear");
    }

    [Fact]
    public void StageTimersLoadTheNextScene() {
        AssertTimer<ChangeScene>(95, "Stage1to2");
        AssertTimer<CSfrom2>(116, "Stage2to3");
        AssertTimer<CStoResult>(5, "Result");
    }

    static void AssertTimer<T>(float seconds, string scene) where T : MonoBehaviour, new() {
        SceneManager.LoadScene("Test");
        Add<T>(typeof(T).Name);
        AssertLoadsAfter(seconds, scene);
    }

    [Fact]
    public void CutsceneEndsLoadTheirStage() {
        Assert.Equal("Stage1", EndCutscene<CSto1>());
        Assert.Equal("Stage2", EndCutscene<CSto2>());
        Assert.Equal("Stage3", EndCutscene<CSto3>());
    }

    static string EndCutscene<T>() where T : MonoBehaviour, new() {
        SceneManager.LoadScene("Test");
        var cutscene = Add<T>(typeof(T).Name);
        // Six frames so the cutscene has started before Changescene is sent directly.
        Run(0.1f);
        cutscene.gameObject.SendMessage("Changescene");
        return Scene;
    }

    [Fact]
    public void CreditsRiseStopAndLoadClear() {
        var credits = Add<Endroll>("Endroll", 0, 2000);
        Run(1);
        // About 10 units of rise in the first second, within half a unit.
        Assert.Equal(2010, credits.transform.position.y, 0.5f);
        float stop;
        // Steps until a frame leaves y unchanged. stop is where the credits halt, which must be
        // between 2150 and 2151.
        do {
            stop = credits.transform.position.y;
            Run(1f / 60);
        } while (credits.transform.position.y > stop);
        Assert.InRange(stop, 2150, 2151);
        // Clear must load five seconds after the halt, and the credits must not move meanwhile.
        AssertLoadsAfter(5, "Clear");
        Assert.Equal(stop, credits.transform.position.y);
    }

    [Fact]
    public void DestroyAreaDestroysBulletsAndEnemiesThatLeave() {
        var area = Add<DestroyArea>("DestroyArea");
        foreach (var layer in new[] { "Bullet(Player)", "Bullet(Enemy)", "Enemy", "Player" }) {
            var collider = Add<Collider2D>(layer);
            collider.gameObject.layer = LayerMask.NameToLayer(layer);
            // The exit is sent directly because nothing detects collisions here. Of the four
            // layers, only Player must survive.
            area.gameObject.SendMessage("OnTriggerExit2D", collider);
        }
        Run(0.1f);
        Assert.Null(GameObject.Find("Bullet(Player)"));
        Assert.Null(GameObject.Find("Bullet(Enemy)"));
        Assert.Null(GameObject.Find("Enemy"));
        Assert.NotNull(GameObject.Find("Player"));
    }
}
