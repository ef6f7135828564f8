/*
 * Exercises level play: drawing against the platform budget in LevelProperties, Reset's undo, the
 * penguin's release and reset, walls, the win and lose menus, scoring, music, parallax and input.
 * Tests draw with At, tap or step frames with Run, place the penguin with Select, and check static
 * state in LevelProperties, GameState, Config and InputHelper along with positions and materials.
 * A GUI panel is active at z = -12 and hidden at z = -25. Level 1's penguin starts at (5, -5, 0)
 * with three lives.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>
    /// Object carrying the penguin's Rigidbody and PhysicsMod.
    /// </summary>
    const string Penguin = "PenguiniPhysicsCapsule";

    [Fact]
    public void DrawingChargesEachSegmentAndResetUndoesThem()
    {
        // Level 1's budget is 19. Dragging from x = 1 to x = 5 in two 2-unit moves draws two
        // segments. The first costs 2 and the second 2.07, leaving 14.93. Reset removes both and
        // restores 19.
        Play(1);
        At("down", 1, -2);
        At("move", 3, -2);
        At("move", 5, -2);
        At("up", 5, -2);
        Assert.Equal(2, Count("LineSegment"));
        // The second segment runs from the first one's end, drawn back by the 0.07 correction.
        Assert.Equal(19 - 2 - 2.07f, LevelProperties.PlatformLeft, 3);
        Run("tap Reset");
        Assert.Equal(0, Count("LineSegment"));
        Assert.Equal(19, LevelProperties.PlatformLeft);
    }

    [Fact]
    public void PressesSnapToTheLastEndOrSnapPosAndLongMovesAreCappedOrEndTheStroke()
    {
        // Level 13's budget is 40. The move to 6.95 is charged 4 rather than its full length. The
        // jump to 11 adds no segment, so two segments remain after release.
        Play(13);
        At("down", 1, -2);
        At("move", 3, -2);
        At("move", 6.95f, -2);
        Assert.Equal(40 - 2 - 4, LevelProperties.PlatformLeft, 3);
        At("move", 11, -2);
        At("move", 11.5f, -2);
        At("up", 11.5f, -2);
        Assert.Equal(2, Count("LineSegment"));
        // A press at (6.8, -2.1) near the previous stroke's end joins it, so the new segment's
        // BackPosObject lands at (6.86, -2). A press at (6.2, -7) snaps the new segment to (6,
        // -7).
        At("down", 6.8f, -2.1f);
        At("move", 8, -2);
        At("up", 8, -2);
        GameObject joined = EngineHost.Objects.Last(o => o.name == "LineSegment");
        Near(new Vector3(6.86f, -2, -1.5f), joined.transform.Find("BackPosObject").position);
        At("down", 6.2f, -7);
        At("move", 8, -7);
        At("up", 8, -7);
        GameObject snapped = EngineHost.Objects.Last(o => o.name == "LineSegment");
        Near(new Vector3(6, -7, -1.5f), snapped.transform.position);
    }

    [Fact]
    public void UndoTakesAtMostFiveSegmentsRefundsUpToMaxPlatformAndDrawingGoesOnFromWhatIsLeft()
    {
        // Seven 1-unit moves draw seven segments: the first costs 1 and each later one 1.07. One
        // Reset removes five of them and refunds 5 × 1.07, leaving two segments and 40 - 1 - 1.07.
        Play(13);
        At("down", 1, -2);
        for (int x = 2; x <= 8; x++) At("move", x, -2);
        At("up", 8, -2);
        Assert.Equal(7, Count("LineSegment"));
        Assert.Equal(40 - 1 - 6 * 1.07f, LevelProperties.PlatformLeft, 3);
        Run("tap Reset");
        Assert.Equal(2, Count("LineSegment"));
        Assert.Equal(40 - 1 - 1.07f, LevelProperties.PlatformLeft, 3);
        // Drawing resumes from the end of what is left. The new segment starts at 2.93, which is 3
        // less the 0.07 correction, and costs another 1.07.
        At("down", 2.95f, -2);
        At("move", 4, -2);
        At("up", 4, -2);
        Near(new Vector3(2.93f, -2, -1.5f), EngineHost.Objects.Last(o => o.name == "LineSegment").transform.position);
        Assert.Equal(40 - 1 - 1.07f - 1.07f, LevelProperties.PlatformLeft, 3);
        // With PlatformLeft forced to 39, undoing the last two segments would refund past
        // MaxPlatform. The refund stops at 40.
        LevelProperties.PlatformLeft = 39;
        Run("tap Reset");
        Assert.Equal(0, Count("LineSegment"));
        Assert.Equal(40, LevelProperties.PlatformLeft);
    }

    [Fact]
    public void MeshStripDrawingMakesOnePlayerLineChargedToTheBudget()
    {
        // Builds a scene by hand from an InputHelper and a camera carrying DrawLine, with
        // DrawState on and a budget of 40, so the mesh-strip drawer runs with no level loaded.
        new GameObject("InputHelper").AddComponent<InputHelper>();
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        DrawLine draw = camera.AddComponent<DrawLine>();
        LevelProperties.DrawState = true;
        LevelProperties.MaxPlatform = LevelProperties.PlatformLeft = 40;
        At("down", 0, 0);
        At("move", 2, 0);
        At("move", 4, 1);
        At("up", 4, 1);
        GameObject line = Find("PlayerLine");
        Mesh mesh = line.GetComponent<MeshFilter>().mesh;
        // Three stroke points give three rings of four vertices. The mesh is the same object the
        // MeshCollider uses, and the collider carries the frictionless material.
        Assert.Equal(12, mesh.vertices.Length);
        Assert.Same(mesh, line.GetComponent<MeshCollider>().mesh);
        Assert.Equal("frictionless", line.GetComponent<MeshCollider>().material.name);
        // Each move is charged once, and the bent stroke's last ring lies at the release point.
        Assert.Equal(40 - 2 - Mathf.Sqrt(5), LevelProperties.PlatformLeft, 3);
        // The last four vertices form the final ring, and their mean plus the line's position
        // gives its centre. The charge is 2 for the first move plus √5 ≈ 2.236 for the move from
        // (2, 0) to (4, 1).
        Vector3 ring = mesh.vertices.Skip(8).Aggregate(Vector3.zero, (a, v) => a + v) / 4;
        Near(new Vector3(4, 1, -1), line.transform.position + ring);
        Assert.Equal(1, Count("PlayerLine"));
        // A stroke that runs out of length ends on release, so the next stroke is a new PlayerLine.
        LevelProperties.PlatformLeft = 1;
        At("down", 0, -3);
        At("move", 2, -3);
        At("up", 2, -3);
        LevelProperties.PlatformLeft = 40;
        At("down", 0, -6);
        At("move", 2, -6);
        At("up", 2, -6);
        // Three strokes give three PlayerLine objects, and after ClearLine none can be found.
        Assert.Equal(3, Count("PlayerLine"));
        draw.ClearLine();
        Assert.Null(Find("PlayerLine"));
    }

    [Fact]
    public void StartReleasesThePenguinInItsSlidingPoseAndResetFreezesItBack()
    {
        // Start puts the penguin in its sliding pose and frees it except for z movement and x/y
        // rotation, so it falls. NeedReset brings it back to (5, -5, 0), freezes it, stands it up
        // and returns to the drawing GUI.
        Play(1);
        Run("tap Start");
        Assert.Equal("PenguinSliding", Material("Penguini"));
        Rigidbody body = Get<Rigidbody>(Penguin);
        Assert.Equal(RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY, body.constraints);
        Assert.Equal(Find("PenguniSlidingTransform").transform.rotation, Find(Penguin).transform.rotation);
        float y = Pos(Penguin).y;
        host.Frames(10);
        Assert.True(Pos(Penguin).y < y - 0.1f);
        LevelProperties.NeedReset = true;
        host.Frames(1);
        Near(new Vector3(5, -5, 0), Pos(Penguin));
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Assert.Equal("PenguinStanding", Material("Penguini"));
        Assert.True(LevelProperties.DrawState && !LevelProperties.SimState);
        Assert.Equal(-12, Pos("DrawingState").z, 3);
        Assert.Equal(-25, Pos("SimulationState").z, 3);
        Near(Vector3.zero, Pos("CameraGUI"));
    }

    [Fact]
    public void PhysicsModLightensGravityWhileRisingAndRestoresItFalling()
    {
        Play(1);
        Run("tap Start");
        Get<Rigidbody>(Penguin).constraints = RigidbodyConstraints.FreezeAll;
        PhysicsMod mod = Get<PhysicsMod>(Penguin);
        mod.UpTimeScale = 1.3f;
        // The body is frozen, so only Select moves it. At y = -12, PhysicsMod keeps gravity at
        // -9.81 and the time scale at 1.1. Moving up to -10 lightens gravity to -4 and applies
        // UpTimeScale. A second call at the same height restores -9.81.
        Select(Penguin, 20, -12);
        Assert.Equal(-9.81f, Physics.gravity.y);
        Assert.Equal(1.1f, Time.timeScale);
        Select(Penguin, 20, -10);
        Assert.Equal(-4, Physics.gravity.y);
        Assert.Equal(1.3f, Time.timeScale);
        Select(Penguin, 20, -10);
        Assert.Equal(-9.81f, Physics.gravity.y);
    }

    [Fact]
    public void WallsCostALifeAndNoLivesLeftLosesTheLevel()
    {
        Play(1);
        Run("tap Start");
        LevelProperties.lives = 5;
        // These points lie on level 1's top, bottom, left and right walls. Each hit costs one
        // life, and a frame later the penguin is back at its start.
        foreach ((float x, float y) in new[] { (30f, 0.5f), (30f, -40.5f), (-0.5f, -20f), (67.5f, -20f) })
        {
            int lives = LevelProperties.lives;
            Select(Penguin, x, y);
            Assert.Equal(lives - 1, LevelProperties.lives);
            host.Frames(1);
            Near(new Vector3(5, -5, 0), Pos(Penguin));
            Assert.False(LevelProperties.LevelLost);
        }
        // Two walls at once take the last life and one more.
        Select(Penguin, -0.5f, 0.5f);
        host.Frames(1);
        // Lives drop from 1 to -1, and LevelLost is set by the next frame.
        Assert.Equal(-1, LevelProperties.lives);
        Assert.True(LevelProperties.LevelLost);
    }

    [Fact]
    public void RightWinsOnlyWithinTheBounceAllowanceAfterEnd()
    {
        // After the end marker at (61, -38), the right wall wins if hit 60 frames later. At 100
        // frames it costs a life instead, so lives stay at 3 after a win and drop to 2 otherwise.
        foreach ((int wait, bool wins) in new[] { (0, true), (40, false) })
        {
            Play(1);
            Run("tap Start");
            Get<Rigidbody>(Penguin).constraints = RigidbodyConstraints.FreezeAll;
            Select(Penguin, 61, -38);
            host.Frames(wait);
            Select(Penguin, 50, -20);
            host.Frames(60);
            Select(Penguin, 67.5f, -20);
            Assert.Equal(wins, LevelProperties.LevelWon);
            Assert.Equal(wins ? 3 : 2, LevelProperties.lives);
        }
        // Without a new pass through the end marker, another hit on the right wall still does not
        // win.
        Select(Penguin, 67.5f, -20);
        Assert.False(LevelProperties.LevelWon);
    }

    [Fact]
    public void RetryCostsALifeAndResetsAndPauseFreezesTheSimulation()
    {
        Play(1);
        // Retry during the simulation costs one of the three lives and returns the penguin and the
        // GUI to drawing.
        Run("tap Start", "frames 5", "tap Retry");
        Assert.Equal(2, LevelProperties.lives);
        Near(new Vector3(5, -5, 0), Pos(Penguin));
        Assert.Equal(-12, Pos("DrawingState").z, 3);
        Assert.Equal(-25, Pos("SimulationState").z, 3);
        // Pause keeps the level's time scale of 1.1 in LevelProperties.TimeScale and sets
        // MenuReturnState to 1 after simulating. It then stops time and shows the paused panel, so
        // the penguin no longer moves.
        Run("tap Start", "frames 5", "tap Pause");
        Assert.False(LevelProperties.SimState);
        Assert.Equal(1, LevelProperties.MenuReturnState);
        Assert.Equal(1.1f, LevelProperties.TimeScale);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(-12, Pos("PausedState").z, 3);
        float y = Pos(Penguin).y;
        host.Frames(10);
        Assert.Equal(y, Pos(Penguin).y);
    }

    [Fact]
    public void ResumeReturnsToTheGuiItLeftAndRestartAndMainMenuLoad()
    {
        Play(1);
        // Resume brings back the GUI that was active along with its time scale: 1 while drawing,
        // 1.1 while simulating.
        Run("tap Pause", "tap Resume");
        Assert.True(LevelProperties.DrawState);
        Assert.Equal(-12, Pos("DrawingState").z, 3);
        Assert.Equal(-25, Pos("PausedState").z, 3);
        Assert.Equal(1, Time.timeScale);
        Run("tap Start", "frames 3", "tap Pause", "tap Resume");
        Assert.True(LevelProperties.SimState);
        Assert.Equal(-12, Pos("SimulationState").z, 3);
        Assert.Equal(-25, Pos("DrawingState").z, 3);
        Assert.Equal(1.1f, Time.timeScale);
        Run("tap Pause", "tap Restart");
        // Restart loads Level1 again, so the host's log names it twice, and lives are back to
        // three.
        Assert.Equal(2, output.ToString().Split("Scene: Level1").Length - 1);
        Assert.Equal(3, LevelProperties.lives);
        host.Frames(330);
        Run("tap Pause", "tap Main Menu");
        Assert.Equal("Menu", Scene);
    }

    /// <summary>
    /// Moves the frozen penguin through the end marker and then onto the right wall, and gives the
    /// won menu 20 frames to appear.
    /// </summary>
    void Win()
    {
        Run("tap Start");
        Get<Rigidbody>(Penguin).constraints = RigidbodyConstraints.FreezeAll;
        Select(Penguin, 61, -38);
        Select(Penguin, 67.5f, -20);
        host.Frames(20);
    }

    [Fact]
    public void WonMenuUnlocksTheNextLevelShowsScoreAndTrophyAndGoesNext()
    {
        // Winning level 1 with all three lives and the full budget scores 70000 and Gold, raises
        // MaxLevel to 2, and brings the camera to 10 units in front of WonMenu. Next loads Level2
        // and saves mL=2.
        Play(1);
        Win();
        Assert.Equal(2, GameState.MaxLevel);
        Assert.Equal("Score: 70000", Get<TextMesh>("ScoreText").text);
        Assert.Equal("Gold", Material("Win_Back"));
        Assert.Equal(3, GameState.LevelTrophy[1]);
        Assert.Equal(70000, GameState.LevelScore[1]);
        Near(Pos("WonMenu") + new Vector3(0, 0, -10), Camera.main.transform.position);
        Run("tap Next_Btn");
        Assert.Equal("Level2", Scene);
        Assert.Contains("mL=2", System.IO.File.ReadAllText(prefs));
        Win();
        Run("tap Retry_Btn");
        Assert.Equal(2, output.ToString().Split("Scene: Level2").Length - 1);
        Win();
        Run("tap MainMenu_Btn");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void ScoreAndTrophyFollowTheDifficultyThresholdsAndWinsUnlockWorlds()
    {
        // Each row plays level 5 with a budget of 10. The expected scores fit 20000 + 10000 per
        // life + 20000 × left / MaxPlatform; for example, (2, 2, 5) gives 20000 + 20000 + 10000 =
        // 50000. Difficulty 2 shows bronze at 38000, silver at 40000 and gold at 50000. Difficulty
        // 0 gives gold even at 30000.
        var cases = new (int difficulty, int lives, float left, int score, int trophy)[]
        {
            (1, 1, 0, 30000, 1), (1, 1, 7, 44000, 2), (1, 2, 7.5f, 55000, 2), (1, 2, 8, 56000, 3),
            (2, 1, 4, 38000, 1), (2, 1, 5, 40000, 2), (2, 2, 4, 48000, 2), (2, 2, 5, 50000, 3),
            (3, 1, 2, 34000, 1), (3, 1, 2.5f, 35000, 2), (3, 2, 1, 42000, 2), (3, 1, 7, 44000, 3),
            (0, 1, 0, 30000, 3),
        };
        foreach (var c in cases)
        {
            EngineHost.LoadScene("Level5");
            LoadLevel.currentLevel = 5;
            LevelProperties.LevelDifficulty = c.difficulty;
            LevelProperties.MaxPlatform = 10;
            LevelProperties.PlatformLeft = c.left;
            LevelProperties.lives = c.lives;
            LevelProperties.LevelWon = true;
            GameState.LevelTrophy[5] = GameState.LevelScore[5] = 0;
            host.Frames(20);
            Assert.Equal(c.score, GameState.LevelScore[5]);
            Assert.Equal(c.trophy, GameState.LevelTrophy[5]);
        }
        // A replay that scores lower shows its own trophy but keeps the best score and trophy saved.
        foreach ((float left, string shown) in new[] { (7f, "Silver"), (0f, "Bronze") })
        {
            EngineHost.LoadScene("Level5");
            LevelProperties.LevelDifficulty = 1;
            LevelProperties.PlatformLeft = left;
            LevelProperties.lives = 1;
            LevelProperties.LevelWon = true;
            GameState.LevelScore[5] = 56000;
            GameState.LevelTrophy[5] = 3;
            host.Frames(20);
            Assert.Equal(shown, Material("Win_Back"));
            Assert.Equal(56000, GameState.LevelScore[5]);
            Assert.Equal(3, GameState.LevelTrophy[5]);
        }
        // With MaxLevel at 15, level 5 leaves it unchanged and level 10 sets World2Unlock. Level
        // 20 raises MaxLevel to 21 and sets World3Unlock.
        GameState.MaxLevel = 15;
        foreach ((int level, int max, bool world2, bool world3) in new[] { (5, 15, false, false), (10, 15, true, false), (20, 21, true, true) })
        {
            EngineHost.LoadScene("Level" + level);
            LoadLevel.currentLevel = level;
            host.Frames(1);
            Assert.Equal(max, GameState.MaxLevel);
            Assert.Equal(world2, GameState.World2Unlock);
            Assert.Equal(world3, GameState.World3Unlock);
        }
    }

    [Fact]
    public void LostMenuRetriesOrGoesToTheMainMenu()
    {
        LoadLevel.Load(1);
        host.Frames(1);
        // With lives at 0, LevelLost is set within two frames and the camera moves to 10 units in
        // front of LostMenu. Retry loads Level1 again and clears LevelLost.
        LevelProperties.lives = 0;
        host.Frames(2);
        Assert.True(LevelProperties.LevelLost);
        Near(Pos("LostMenu") + new Vector3(0, 0, -10), Camera.main.transform.position);
        Run("tap Retry_Btn");
        Assert.Equal(2, output.ToString().Split("Scene: Level1").Length - 1);
        Assert.False(LevelProperties.LevelLost);
        LevelProperties.lives = 0;
        host.Frames(2);
        Run("tap MainMenu_Btn");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void LivesTextFollowsLives()
    {
        LoadLevel.Load(1);
        host.Frames(2);
        Assert.Equal("Lives: 3", Get<TextMesh>("Lives").text);
        // The Lives text is expected to follow a change within one frame.
        LevelProperties.lives = 2;
        host.Frames(1);
        Assert.Equal("Lives: 2", Get<TextMesh>("Lives").text);
    }

    [Fact]
    public void MusicLoopsTheWorldsClipPlaysWinOnceAndIsSilentWhenOff()
    {
        foreach ((int level, string clip) in new[] { (1, "WorldMusic1"), (12, "WorldMusic2"), (25, "WorldMusic3") })
        {
            // Levels 1, 12 and 25 each loop their own world's clip.
            LoadLevel.Load(level);
            host.Frames(2);
            AudioSource audio = Find("Music").audio;
            Assert.Equal(clip, audio.clip.name);
            Assert.True(audio.isPlaying && audio.loop);
        }
        // A win switches to the Win clip, which stops by itself within 200 frames. With
        // EnableBGMusic off, a newly loaded level plays nothing.
        LevelProperties.LevelWon = true;
        host.Frames(2);
        Assert.Equal("Win", Find("Music").audio.clip.name);
        Assert.True(Find("Music").audio.isPlaying);
        host.Frames(200);
        Assert.False(Find("Music").audio.isPlaying);
        Config.EnableBGMusic = false;
        LoadLevel.Load(1);
        host.Frames(2);
        Assert.False(Find("Music").audio.isPlaying);
    }

    [Fact]
    public void TemplateMusicPlaysTheIntroThenTheLoopThenTheLostClip()
    {
        // Level 0 plays Intro first, and Loop has taken over within 130 frames. A loss switches to
        // Lost, which plays once and then stops.
        LoadLevel.Load(0);
        host.Frames(2);
        AudioSource audio = Find("Music").audio;
        Assert.Equal("Intro", audio.clip.name);
        host.Frames(130);
        Assert.Equal("Loop", audio.clip.name);
        Assert.True(audio.isPlaying);
        LevelProperties.LevelLost = true;
        host.Frames(1);
        Assert.Equal("Lost", audio.clip.name);
        host.Frames(200);
        Assert.Equal("Lost", audio.clip.name);
        Assert.False(audio.isPlaying);
    }

    [Fact]
    public void ParallaxOffsetFollowsTheCamera()
    {
        LoadLevel.Load(1);
        host.Frames(2);
        // The texture offset starts at (1, 1) and then follows the camera as 1 - x/67 and 1 -
        // y/40. The 180 frames give the camera time to pass x = 10.
        Near(new Vector3(1, 1, 0), Find("ParallaxBackground").renderer.material.mainTextureOffset);
        host.Frames(180);
        Vector3 c = Camera.main.transform.position;
        Assert.True(c.x > 10);
        Near(new Vector3(1 - c.x / 67, 1 - c.y / 40, 0), Find("ParallaxBackground").renderer.material.mainTextureOffset);
    }

    [Fact]
    public void InputFillsBothChannelsFromTheMouseOrOneTouchAndALiftedTouchEndsTheStroke()
    {
        Play(1);
        // A mouse press fills channel 2 at the given screen position and leaves channel 1 off.
        Run("down 100 200 1");
        Assert.True(InputHelper.In2Down && InputHelper.In2 && !InputHelper.In1);
        Assert.Equal(new Vector3(100, 200, 0), InputHelper.Position2);
        Run("up 100 200 1");
        Assert.True(InputHelper.In2Up && !InputHelper.In2);
        // With TouchEnable on, a single touch fills channel 1 instead, at the screen point of the
        // world position passed to At.
        Config.TouchEnable = true;
        void Touch(float x, float y, string phase) => At("touch", x, y, phase);
        Touch(1, -2, "Began");
        Assert.True(InputHelper.In1Down && InputHelper.In1 && !InputHelper.In2);
        Assert.Equal(Host.ScreenPoint(new Vector3(1, -2, 0)), InputHelper.Position1);
        Touch(3, -2, "Moved");
        Touch(3, -2, "Ended");
        Assert.True(InputHelper.In1Up && !InputHelper.In1);
        GameObject first = EngineHost.Objects.Last(o => o.name == "LineSegment");
        // This new touch starts near the first stroke's end, so the new segment's BackPosObject
        // matches the first segment's BotPosObject.
        Touch(3.2f, -2.1f, "Began");
        Touch(5, -2, "Moved");
        Touch(5, -2, "Ended");
        GameObject joined = EngineHost.Objects.Last(o => o.name == "LineSegment");
        Near(first.transform.Find("BotPosObject").position, joined.transform.Find("BackPosObject").position);
        // One frame after the Ended touch, channel 1 shows neither held nor up.
        Run("frames 1");
        Assert.False(InputHelper.In1 || InputHelper.In1Up);
    }

    [Fact]
    public void ASecondTouchCountsOnlyWithScroll()
    {
        Play(1);
        Config.TouchEnable = true;
        // Touch positions are screen points: one on Scroll, one on empty space and one on the
        // Start button.
        Vector2 onScroll = Host.ScreenPoint(Pos("Scroll"));
        Vector2 free = Host.ScreenPoint(new Vector3(2, -2, 0));
        Vector2 onButton = Host.ScreenPoint(Pos("Start"));
        Touch T(Vector2 p, TouchPhase phase) => new Touch { position = p, phase = phase };

        // A second touch counts on channel 2 while the other touch is on Scroll, in either order,
        // and Position2 comes from the touch that is not on Scroll. Against a button touch,
        // channel 2 stays off, and an Ended touch raises In2Up.
        EngineHost.SetTouches(T(onScroll, TouchPhase.Stationary), T(free, TouchPhase.Began));
        host.Frames(1);
        Assert.True(InputHelper.In2 && InputHelper.In2Down);
        Assert.Equal((Vector3)free, InputHelper.Position2);
        EngineHost.SetTouches(T(free, TouchPhase.Stationary), T(onScroll, TouchPhase.Began));
        host.Frames(1);
        Assert.True(InputHelper.In2);
        Assert.Equal((Vector3)free, InputHelper.Position2);
        EngineHost.SetTouches(T(free, TouchPhase.Stationary), T(onButton, TouchPhase.Began));
        host.Frames(1);
        Assert.False(InputHelper.In2 || InputHelper.In2Down);
        EngineHost.SetTouches(T(free, TouchPhase.Stationary), T(free, TouchPhase.Ended));
        host.Frames(1);
        Assert.True(InputHelper.In2Up && !InputHelper.In2);
    }

    [Fact]
    public void SandboxNeverRunsOutOfPlatformsOrLives()
    {
        // In level 31, one frame is enough to reset PlatformLeft to 10000 and lives to 3.
        LoadLevel.Load(31);
        host.Frames(1);
        LevelProperties.PlatformLeft = 5;
        LevelProperties.lives = 1;
        host.Frames(1);
        Assert.Equal(10000, LevelProperties.PlatformLeft);
        Assert.Equal(3, LevelProperties.lives);
    }
}
