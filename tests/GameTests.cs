/*
 * Plays the game through text commands sent to Host.Run, then checks the text each command
 * returns, the saved prefs and the positions of objects found in Engine.objects. Each test gets a
 * fresh instance whose constructor deletes the prefs file and restarts the host, so a test sees
 * only the saves it makes itself. Do runs a chain of commands in order and keeps just the last
 * reply, so every assertion judges the final command of its chain. At and X read live transforms
 * by object name. Tests that simulate a restart call PlayerPrefs.Save before Host.Start on the
 * same path.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played through the example's own scenes and commands, then the rules they rest on.</summary>
public class GameTests
{
    /// <summary>
    /// One fixed file in the temp folder, shared by every test, which is why the collection runs
    /// one test at a time.
    /// </summary>
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");

    public GameTests()
    {
        // File.Delete does not throw when the file is absent, so the first test starts cleanly
        // too.
        File.Delete(prefs);
        Host.Start(prefs);
    }

    /// <summary>
    /// ToList forces every command to run in order; Last applied straight to the lazy Select over
    /// an array may evaluate only the final element, skipping the earlier commands.
    /// </summary>
    static string Do(params string[] commands) => commands.Select(Host.Run).ToList().Last();
    /// <summary>
    /// First throws when no object has the name, so a missing object fails the test rather than
    /// yielding null.
    /// </summary>
    static Transform At(string name) => Engine.objects.First(g => g.name == name).transform;
    static float X(string name) => At(name).position.x;
    /// <summary>
    /// Finger 1 goes down at x 200 and is dragged to x 500 on the same row, so the pad reads a
    /// rightward push held for the given number of frames.
    /// </summary>
    static string WalkRight(int frames) => Do("touch 1 200 300", "move 1 500 300", "wait " + frames);

    [Fact]
    public void TheLitOrbGivesBigPointsAndLightsTheNext()
    {
        Do("ui Yes");
        var first = WalkRight(20);
        // The trailing " |" pins the exact value, so a score of 1000 would not match "Score: 100".
        Assert.Contains("Score: 100 |", first);
        Assert.Contains("sound pickup", first);
        Assert.Contains("Light=True", Do("look Dream2"));
        // Thirty more frames reach the next lit orb, and the total climbs by another 100, from 100
        // to 200.
        Assert.Contains("Score: 200 |", Do("wait 30"));
        Assert.Contains("Light=True", Do("look Dream3"));
    }

    [Fact]
    public void MenuStartAsksNoRestoresSettingsOpenAndCloseCreditsOpenEscapeQuits()
    {
        Do("ui StartGame");
        Assert.Contains("isHiddenStart=True", Do("look StartButton"));
        Assert.Contains("isHiddenareyousure=True", Do("look AreYouSure"));
        Do("ui No");
        Assert.Contains("isHiddenStart=False", Do("look StartButton"));
        Do("ui OpenSettings");
        Assert.Contains("ishiddendlgsettings=False", Do("look SettingsDialog"));
        Do("ui CloseSettings");
        Assert.Contains("ishiddendlgsettings=True", Do("look SettingsDialog"));
        Assert.StartsWith("[Credits]", Do("ui OpenCredits"));
        // Only the reply to "key Escape" is checked, after "load Menu" has put the game back in
        // the menu.
        Assert.EndsWith("quit", Do("load Menu", "key Escape"));
    }

    [Fact]
    public void NewGameSavesAFreshStartAndLoadsLevel1()
    {
        PlayerPrefs.SetInt("TotalPoints", 500);
        var line = Do("ui Yes");
        Assert.StartsWith("[Level1]", line);
        Assert.Contains("gui Label Loading", line);
        // The 500 set above is overwritten with 0, and the saved level is already 2 while Level1
        // is loading.
        Assert.Equal("CurrentLevel=2 KidLives=3 TotalPoints=0 TotalTime=0", Do("prefs"));
    }

    [Fact]
    public void ResumeLoadsTheSavedLevelAfterARestart()
    {
        // Q ends Level1, and the 70 frames let the game load Level2 and save its progress before
        // the restart.
        Do("ui Yes", "key Q", "wait 70");
        PlayerPrefs.Save();
        Host.Start(prefs);
        Assert.StartsWith("[Level2]", Do("ui ResumeGame"));
        Assert.Contains("KidLives=3", Do("prefs"));
    }

    [Fact]
    public void ResumeWithNoSavedGameStaysInTheMenuWithOneLife()
    {
        Assert.StartsWith("[Menu]", Do("ui ResumeGame"));
        Assert.Contains("KidLives=1", Do("prefs"));
    }

    [Fact]
    public void SettingsAreSavedShownAgainAndApplied()
    {
        Do("slide 0.5", "toggle on");
        Assert.Contains("volume 0.5 mute True", Do("look Music"));
        PlayerPrefs.Save();
        Host.Start(prefs);
        Assert.Contains("value 0.5", Do("look VolumeSlider"));
        Assert.Contains("on True", Do("look SoundToggle"));
        Do("toggle off");
        Assert.Contains("mute False", Do("look Music"));
    }

    [Fact]
    public void ClipsPlayWhenTheirFlagsAreSetUnlessMuted()
    {
        Assert.Contains("sound jump", Do("ui Yes", "key Space"));
        Do("key Escape", "toggle on", "ui Yes");
        // Joining the two replies checks both the jump frame and the ten frames after it for any
        // sound.
        Assert.DoesNotContain("sound", Do("key Space") + Do("wait 10"));
    }

    [Fact]
    public void IntroShowsTheMenuImageAndItsButtonsWork()
    {
        Assert.Contains("gui DrawTexture Menu", Do("load Intro", "wait 1"));
        var play = Do("click 1200 480");
        Assert.StartsWith("[Level1]", play);
        Assert.Contains("gui Label Loading", play);
        Assert.StartsWith("[Credits]", Do("load Intro", "click 1200 180"));
        Assert.EndsWith("quit", Do("load Intro", "key Escape"));
    }

    [Fact]
    public void TheTouchPadWalksAndTurnsThePlayerAndShowsWhileDown()
    {
        Do("ui Yes");
        var down = WalkRight(12);
        Assert.Contains("image Dpad | image Knob", down);
        float x = X("Player");
        Assert.True(x > 1);
        Do("move 1 100 300", "wait 6");
        Assert.True(X("Player") < x);
        // A negative x scale means the sprite is mirrored to face left after the drag back to x
        // 100.
        Assert.True(At("Player").localScale.x < 0);
        Assert.DoesNotContain("image Dpad", Do("lift 1", "wait 1"));
    }

    [Fact]
    public void JumpFromTheGroundThenBrakeWhileRisingAndGlideWhileFalling()
    {
        Do("ui Yes", "key Space", "wait 3");
        var body = At("Player").GetComponent<Rigidbody2D>();
        float rising = body.velocity.y;
        Assert.True(rising > 3);
        Do("key Space", "wait 2");
        // Pressing Space while rising must cut the upward speed by more than 2 within two frames.
        Assert.True(rising - body.velocity.y > 2);
        Do("wait 40");
        float falling = body.velocity.y;
        Assert.True(falling < 0);
        Do("key Space", "wait 2");
        // Pressing Space while falling must slow the descent, leaving the vertical speed above the
        // earlier negative value.
        Assert.True(body.velocity.y > falling);
        // Finger 2 at the top right of the screen shows the jump image while finger 1 is still
        // down.
        Assert.Contains("image Jump", Do("wait 120", "touch 2 1700 100"));
        Assert.Contains("Jump=True", Do("wait 3", "look Player"));
    }

    [Fact]
    public void PFreezesAndResumesTheGameAndEscapeGoesToTheMenu()
    {
        Do("ui Yes");
        WalkRight(1);
        Do("key P");
        float x = X("Player");
        Do("wait 30");
        // Exact equality: while paused the player must not move at all, even by a rounding step.
        Assert.Equal(x, X("Player"));
        Do("key P", "wait 10");
        Assert.True(X("Player") > x);
        Assert.StartsWith("[Menu]", Do("key Escape"));
    }

    [Fact]
    public void QEndsTheLevelSavingTotalsAndTheNextLevel()
    {
        Do("ui Yes", "wait 130");
        Assert.Contains("LOADING", Do("key Q"));
        Assert.StartsWith("[Level2]", Do("wait 60"));
        // TotalTime of 2 comes from the 130 frames waited before Q.
        Assert.Equal("CurrentLevel=3 KidLives=3 TotalPoints=0 TotalTime=2", Do("prefs"));
    }

    [Fact]
    public void TheHudShowsScoreTimeLivesLevelAndTutorial()
    {
        var hud = Do("ui Yes", "wait 1");
        // The reply joins the HUD items with " | " in drawing order, so this checks both their
        // values and their sequence.
        Assert.Contains("Score: 0 | Score: 0 | Time: 0 | Time: 0 | image Health3 | LEVEL 1 | Touch the left half", hud);
        hud = Do("wait 200");
        Assert.Contains("Time: 3 | Time: 3", hud);
        Assert.DoesNotContain("LEVEL 1", hud);
    }

    [Fact]
    public void AnEnemyTakesALifeAndTheRemoverReloadsTheLevel()
    {
        Do("ui Yes", "load Level2");
        Assert.Contains("sound ouch", Do("wait 500"));
        Assert.Contains("KidLives=2", Do("prefs"));
        // After losing a life the player has fallen below y 0, where the remover catches it.
        Assert.True(At("Player").position.y < 0);
        var line = Do("wait 300");
        Assert.StartsWith("[Level2]", line);
        Assert.Contains("image Health2", line);
        // The reload puts the player back at the level start, y 0.5, compared to two decimals.
        Assert.Equal(0.5f, At("Player").position.y, 2);
    }

    [Fact]
    public void TheSpawnerThrowsMonstersThatChaseAndThePortalDollThrowsAMatriuska()
    {
        Do("ui Yes", "load Level2", "wait 210");
        Assert.Contains("Open=True", Do("look Spawner"));
        Do("wait 50");
        var monster = Engine.objects.First(g => g.name.StartsWith("Monster")).transform;
        Vector3 from = monster.position, portal = At("Portal").position;
        Assert.Contains("Attack=True", Do("look Doll"));
        Do("wait 20");
        Assert.True(monster.position.x < from.x);
        Assert.Equal(portal, At("Portal").position);
        Do("wait 8");
        var doll = At("SmallMatriuska(Clone)");
        float far = (doll.position - At("Player").position).magnitude;
        Do("wait 10");
        Assert.True((doll.position - At("Player").position).magnitude < far - 0.5f);

        // Given a GameObject, the stub's Instantiate returns the copy's GameObject, so the cast
        // holds.
        var bouncer = (GameObject)Object.Instantiate(At("Spawner").GetComponent<Spawner>().enemies[0], new Vector3(-5, 0.3f), Quaternion.identity);
        // The lambda waits one frame per element, and ToList runs all five in order.
        var xs = Enumerable.Range(0, 5).Select(i => { Do("wait 1"); return bouncer.transform.position.x; }).ToList();
        // Zip pairs each x with the next, so this passes if the copy moved left on at least one
        // frame.
        Assert.Contains(xs.Zip(xs.Skip(1)), p => p.Second < p.First);
    }

    [Fact]
    public void PlatformsCircleSlideAndLift()
    {
        Do("ui Yes", "wait 30");
        Vector3 circle = At("CirclePlatform").position, slide = At("SlidePlatform").position, lift = At("LiftPlatform").position;
        // After 30 frames the circling platform must lie exactly 1 unit from (-12, 5), to three
        // decimals.
        Assert.Equal(1f, (circle - new Vector3(-12, 5)).magnitude, 3);
        Assert.True(slide.x < 14);
        Assert.True(lift.y < 5);
        Do("wait 150");
        Assert.True(X("SlidePlatform") > slide.x);
        Assert.True(At("LiftPlatform").position.y > lift.y);
    }

    [Fact]
    public void TheCameraTrailsThePlayerAndTheLightIsPinnedToIt()
    {
        Do("ui Yes");
        WalkRight(40);
        Assert.InRange(X("Main Camera"), 1f, X("Player"));
        // The light must sit exactly on the player, one unit nearer the viewer in z.
        Assert.Equal(At("Player").position + new Vector3(0, 0, -1), At("PlayerLight").position);
    }

    [Fact]
    public void HighScoreShowsPointsMinusTimeAndShares()
    {
        Do("ui Yes", "load Level30");
        WalkRight(30);
        var line = Do("lift 1", "wait 90", "key Q", "wait 70");
        Assert.StartsWith("[HighScore]  98", line);
        Assert.Contains("url http://twitter.com/intent/tweet?text=I%27ve+reached+98+points", Do("ui Twitit"));
        Assert.StartsWith("[Intro]", Do("ui PlayAgain"));
        Assert.StartsWith("[Menu]", Do("load HighScore", "key Escape"));
    }

    [Fact]
    public void GameOverAndCreditsReturnToTheMenu()
    {
        Assert.StartsWith("[Menu]", Do("load Game Over", "ui PlayAgain"));
        Assert.StartsWith("[Menu]", Do("load Game Over", "key Escape"));
        Assert.StartsWith("[Menu]", Do("load Credits", "ui GoBack"));
        Assert.StartsWith("[Menu]", Do("load Credits", "key Escape"));
    }

    [Fact]
    public void AnUnlitOrbGivesSmallPointsAndTheLevelEndsWhenAllAreTaken()
    {
        Do("ui Yes", "touch 1 200 300", "move 1 100 300");
        Assert.Contains("Score: 10 |", Do("wait 25"));
        Assert.Contains("Score: 110 |", Do("move 1 300 300", "wait 60"));
        var end = Do("wait 40");
        Assert.Contains("LOADING", end);
        Assert.Contains("Score: 210 |", end);
        Assert.StartsWith("[Level2]", Do("wait 70"));
    }

    [Fact]
    public void EachLevelSavesTheOneAfterItAndLevel30EndsInTheHighScore()
    {
        Do("ui Yes");
        for (int n = 1; n <= 30; n++)
        {
            // For n = 29 the reply must start with "[Level30]", and for n = 30 with "[HighScore]".
            Assert.StartsWith(n < 30 ? "[Level" + (n + 1) + "]" : "[HighScore]", Do("load Level" + n, "key Q", "wait 62"));
            // The saved level is n + 2 capped at 31: after Level1 it is 3, and after both Level29
            // and Level30 it is 31.
            Assert.Contains("CurrentLevel=" + System.Math.Min(n + 2, 31) + " ", Do("prefs"));
        }
    }

    [Fact]
    public void TheCameraStopsAtTheBoundOfItsAspectRatioBand()
    {
        // Each tuple gives a screen size and the camera x where the walk right must stop. For
        // example, 1920×1080 is about 1.78 wide per unit of height and stops at 13, while
        // 2400×1080, about 2.22, stops at 12.
        foreach (var (w, h, max) in new[] { (1920, 1080, 13f), (1280, 800, 14.8f), (1000, 600, 14f), (1024, 600, 13.7f), (2400, 1080, 12f) })
        {
            Do("screen " + w + " " + h, "load Level1");
            WalkRight(100);
            // The finger is lifted and 90 frames pass, so the camera has settled before its x is
            // read.
            Do("lift 1", "wait 90");
            Assert.Equal(max, X("Main Camera"), 3);
        }
    }

    [Fact]
    public void TheJumpRectScalesWithTheScreenButNotBelow300Pixels()
    {
        Do("ui Yes", "wait 5", "click 1530 400", "wait 3");
        Assert.True(At("Player").position.y > 0.6f);
        // On the smaller 800×480 screen the click at (520, 290) must still hit the jump area and
        // lift the player above y 0.6.
        Do("screen 800 480", "load Level1", "wait 5", "click 520 290", "wait 3");
        Assert.True(At("Player").position.y > 0.6f);
    }

    [Fact]
    public void HighScoreFontSizeFollowsTheScreenWidth()
    {
        // Widths 899 and 900 sit on either side of one size step, giving 60 and 80, while 500
        // gives 30.
        foreach (var (w, size) in new[] { (500, 30), (899, 60), (900, 80) })
            Assert.Contains("size " + size, Do("screen " + w + " 600", "load HighScore", "wait 1", "look HighScore"));
    }

    [Fact]
    public void TheLivesImageShowsTheSavedLives()
    {
        // Using the order 2, 1, 3 means each load must redraw the image from the saved lives
        // instead of keeping the previous one.
        foreach (var n in new[] { 2, 1, 3 })
        {
            PlayerPrefs.SetInt("KidLives", n);
            Assert.Contains("image Health" + n, Do("load Level1", "wait 1"));
        }
    }

    [Fact]
    public void WithNoLivesLeftTheLevelCannotEndAndTheRemoverLoadsGameOver()
    {
        PlayerPrefs.SetInt("KidLives", 0);
        // With 0 lives, Q must not end Level1, so after 90 frames the reply is still from Level1.
        Assert.StartsWith("[Level1]", Do("load Level1", "key Q", "wait 90"));
        PlayerPrefs.SetInt("KidLives", 1);
        Do("load Level2", "wait 500");
        Assert.Contains("KidLives=0", Do("prefs"));
        Assert.StartsWith("[Game Over]", Do("wait 300"));
    }

    [Fact]
    public void ThePortalStaysInItsBoundsAndAFarDollIsDestroyed()
    {
        Do("ui Yes", "load Level2");
        var portal = At("Portal");
        // The portal is placed just inside its left bound of -17.5, so within 30 frames it must
        // turn around exactly once.
        portal.position = new Vector3(-17.4f, 7);
        float facing = portal.localScale.x;
        int flips = 0;
        for (int i = 0; i < 30; i++)
        {
            Do("wait 1");
            if (portal.localScale.x != facing) flips++;
            facing = portal.localScale.x;
        }
        Assert.Equal(1, flips);
        // These 42 steps of 10 frames each, 420 frames in all, must keep the portal inside its box
        // of x from -17.5 to -10.5 and y from 5.5 to 8.5.
        for (int i = 0; i < 42; i++)
        {
            Do("wait 10");
            Assert.InRange(portal.position.x, -17.5f, -10.5f);
            Assert.InRange(portal.position.y, 5.5f, 8.5f);
        }
        var doll = At("SmallMatriuska(Clone)").gameObject;
        doll.transform.position = new Vector3(40, 0);
        Do("wait 1");
        // Assert.False uses the stub's bool conversion, which turns false once the destruction has
        // taken effect at the end of the frame.
        Assert.False(doll);
    }
}
