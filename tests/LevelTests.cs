/*
 * Drives levels through LoadLevel and the host's frames and input commands, then checks the
 * values, scenes and objects that result. LoadLevel.Load sets the level's values at once, but its
 * scene is current only after a frame. Later tests use Play to reach drawing. They then send mouse
 * and tap commands to draw platforms, press buttons and drag the camera, and read positions and
 * LevelProperties to see the effect.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LoadingALevelSetsItsValuesShowsTheLoadingScreenAndSaves()
    {
        // This is set first so the later assertion shows that Load clears it.
        LevelProperties.LevelWon = true;
        LoadLevel.Load(15);
        // The loading screen exists right after Load, before any frame has run.
        Assert.NotNull(Find("LoadingScreen(Clone)"));
        host.Frames(1);
        Assert.Equal("Level15", Scene);
        Assert.Equal(15, LoadLevel.currentLevel);
        Assert.Equal(27, LevelProperties.MaxPlatform);
        Assert.Equal(27, LevelProperties.PlatformLeft);
        Assert.Equal(2, LevelProperties.LevelDifficulty);
        // Level 15 gets two lives; every other level gets three, as the next test checks.
        Assert.Equal(2, LevelProperties.lives);
        Assert.False(LevelProperties.LevelWon);
        // Loading saves progress, so the temporary prefs file now exists.
        Assert.True(File.Exists(prefs));
        LevelProperties.lives = 1;
        // Reloading restores the level's lives, from 1 back to 2.
        LoadLevel.ReloadCurrent();
        host.Frames(1);
        Assert.Equal("Level15", Scene);
        Assert.Equal(2, LevelProperties.lives);
        // Code 31 loads SandBox, yet currentLevel becomes 30.
        LoadLevel.Load(31);
        host.Frames(1);
        Assert.Equal("SandBox", Scene);
        Assert.Equal(30, LoadLevel.currentLevel);
        Assert.Equal(10000, LevelProperties.MaxPlatform);
    }

    [Fact]
    public void EachLevelHasItsBudgetDifficultyAndLives()
    {
        // Both tables are indexed by load code 0 to 31. Code 0 loads LevelTemplate and code 31
        // loads SandBox.
        int[] budget = { 500, 19, 10, 17, 17, 27, 15, 17, 27, 7, 15, 30, 30, 40, 40, 27, 27, 40, 20, 25, 50, 30, 27, 25, 18, 30, 25, 35, 20, 35, 40, 10000 };
        int[] difficulty = { 1, 1, 1, 1, 2, 2, 1, 2, 2, 3, 2, 2, 2, 2, 2, 2, 1, 2, 2, 2, 3, 1, 1, 2, 2, 2, 1, 2, 2, 3, 3, 1 };
        for (int level = 0; level <= 31; level++)
        {
            // Every flag, the menu state, the time scale and gravity are spoiled before each load,
            // so the asserts show that Load resets them.
            LevelProperties.DrawState = LevelProperties.SimState = LevelProperties.LevelLost = LevelProperties.NeedReset = true;
            LevelProperties.MenuReturnState = 1;
            Time.timeScale = 0;
            Physics.gravity = new Vector3(0, -4, 0);
            LoadLevel.Load(level);
            Assert.Equal(budget[level], LevelProperties.MaxPlatform);
            Assert.Equal(budget[level], LevelProperties.PlatformLeft);
            Assert.Equal(difficulty[level], LevelProperties.LevelDifficulty);
            Assert.Equal(level == 15 ? 2 : 3, LevelProperties.lives);
            Assert.Equal(level == 31 ? 30 : level, LoadLevel.currentLevel);
            Assert.False(LevelProperties.DrawState || LevelProperties.SimState || LevelProperties.LevelLost || LevelProperties.NeedReset);
            Assert.True(LevelProperties.PreviewState);
            Assert.Equal(0, LevelProperties.MenuReturnState);
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(-9.81f, Physics.gravity.y);
            host.Frames(1);
            Assert.Equal(level == 0 ? "LevelTemplate" : level == 31 ? "SandBox" : "Level" + level, Scene);
        }
    }

    [Fact]
    public void TheLoadingScreenShowsForLevelsAndForTheMenuFromALevel()
    {
        EngineHost.SceneBuilder = null;
        for (int code = -6; code <= 31; code++)
        {
            foreach (int from in new[] { 0, 5 })
            {
                // Clearing the scene on each pass keeps an earlier loading screen from being
                // found.
                EngineHost.LoadScene("");
                LoadLevel.currentLevel = from;
                LoadLevel.Load(code);
                // Any positive code shows the loading screen. Code -6 shows it only when leaving a
                // level: from level 5 it appears, from 0 it does not. Codes 0 to -5 never show it.
                Assert.Equal(code > 0 || (code == -6 && from != 0), Find("LoadingScreen(Clone)") != null);
            }
        }
    }

    [Fact]
    public void SavedKeysAreReadBackByLoadGame()
    {
        GameState.World2Unlock = true;
        GameState.MaxLevel = 12;
        GameState.LevelScore[30] = 61000;
        GameState.LevelTrophy[11] = 2;
        Config.EnableEffectSound = false;
        // Load(-6) saves the values set above. They are then overwritten, so only reading the file
        // can bring them back.
        LoadLevel.Load(-6);
        GameState.World2Unlock = false;
        GameState.World1Unlock = false;
        GameState.World3Unlock = true;
        GameState.MaxLevel = 1;
        GameState.LevelScore = new int[31];
        GameState.LevelTrophy = new int[31];
        Config.EnableEffectSound = true;
        Config.EnableBGMusic = false;
        // With initialized false, the following frames read the saved keys back, including
        // EnableBGMusic true and World3Unlock false.
        GameState.initialized = false;
        PlayerPrefs.FilePath = prefs;
        host.Frames(2);
        Assert.True(GameState.World1Unlock && GameState.World2Unlock && !GameState.World3Unlock);
        Assert.Equal(12, GameState.MaxLevel);
        Assert.Equal(61000, GameState.LevelScore[30]);
        Assert.Equal(2, GameState.LevelTrophy[11]);
        Assert.False(Config.EnableEffectSound);
        Assert.True(Config.EnableBGMusic);
    }

    [Fact]
    public void PreviewHoldsThenFliesThePathThenStartsDrawing()
    {
        LoadLevel.Load(1);
        // After 31 frames the preview still holds the camera at the start, and DrawingState sits
        // at z -24.
        host.Frames(31);
        Near(new Vector3(0, 0, -10), Camera.main.transform.position);
        Assert.Equal(-24, Pos("DrawingState").z, 3);
        // After 150 more frames the camera is within 0.5 of (33, -20), and drawing has not begun.
        host.Frames(150);
        Near(new Vector3(33, -20, -10), Camera.main.transform.position, 0.5f);
        Assert.False(LevelProperties.DrawState);
        // After another 150 frames (331 in all, as Play uses) the camera is back at the start, and
        // DrawingState is at local z -2.
        host.Frames(150);
        Near(new Vector3(0, 0, -10), Camera.main.transform.position);
        Assert.True(LevelProperties.DrawState);
        Assert.Equal(-2, Find("DrawingState").transform.localPosition.z, 3);
    }

    [Fact]
    public void MovingASelectedControlPointMirrorsItsPartnerAndIconsFollowTheSwitch()
    {
        LoadLevel.Load(1);
        host.Frames(1);
        Select("Waypoint1_Right", 36, -17);
        // (30, -23) is the reflection of (36, -17) through (33, -20).
        Near(new Vector3(30, -23, 0), Pos("Waypoint1_Left"));
        // Six icons show while control points are drawn. Turning that off empties the list after
        // one frame.
        Assert.Equal(6, Gizmos.icons.Count);
        Get<BezierCurveManager>("BezierCurve").DrawControlPoints = false;
        host.Frames(1);
        Assert.Empty(Gizmos.icons);
    }

    [Fact]
    public void PauseResetAndStartButtonsAndTheProgressBar()
    {
        Play(1);
        // Draws a platform from (1, -2) to (3, -2), leaving 17 of level 1's budget of 19.
        At("down", 1, -2);
        At("move", 3, -2);
        At("up", 3, -2);
        float s = 17f / 19;
        Assert.Equal(s, Find("Foreground").transform.localScale.x, 3);
        // With s = 17/19 ≈ 0.895, the slider's x is -3·(0.98 − 0.895) + 3·0.895 ≈ 2.43.
        Near(new Vector3(-3 * (0.98f - s) + 3 * s, 0.1f, -0.1f), Find("PenguinSlider").transform.localPosition);
        // Pausing moves PausedState to z -12 and DrawingState to -25, ends drawing and sets the
        // time scale to 0.
        Run("tap Pause");
        Assert.Equal(-12, Pos("PausedState").z, 3);
        Assert.Equal(-25, Pos("DrawingState").z, 3);
        Assert.False(LevelProperties.DrawState);
        Assert.Equal(0, Time.timeScale);
        // Reset gives back the whole budget of 19.
        Run("tap Resume", "tap Reset");
        Assert.Equal(19, LevelProperties.PlatformLeft);
        Run("tap Start");
        Assert.True(LevelProperties.SimState);
        Assert.Equal(-12, Pos("SimulationState").z, 3);
        Assert.Equal(-25, Pos("DrawingState").z, 3);
    }

    [Fact]
    public void CameraIsDraggedWithTheSecondInputAndFollowsThePenguin()
    {
        Play(1);
        // Button 1, the second input, drags the camera instead of drawing.
        At("down", 0, 0, 1);
        At("move", -2, 2, 1);
        // Moving the pointer by (-2, 2) moves CameraGUI by (2, -2), the opposite way.
        Near(new Vector3(2, -2, 0), Pos("CameraGUI"));
        At("up", -2, 2, 1);
        // One frame after Start, the camera takes the penguin's x and y and keeps z at 0.
        Run("tap Start", "frames 1");
        Vector3 penguin = Pos("Penguini");
        Near(new Vector3(penguin.x, penguin.y, 0), Pos("CameraGUI"));
    }

    [Fact]
    public void CameraStaysWithinTheMapOnEachAxis()
    {
        Play(1);
        // Drags that would take the camera past the left and top edges move nothing.
        At("down", 0, 0, 1);
        // This drag would put the camera at (-2, 2), past both edges, so neither axis moves.
        At("move", 2, -2, 1);
        Near(Vector3.zero, Pos("CameraGUI"));
        At("up", 2, -2, 1);
        // Near the right and bottom edges only the move along the free axis is kept.
        Find("CameraGUI").transform.position = new Vector3(66, -20, 0);
        At("down", 66, -20, 1);
        // The drag would give (68, -22). The move in x would pass 67 and is dropped, while the
        // move in y is kept.
        At("move", 64, -18, 1);
        Near(new Vector3(66, -22, 0), Pos("CameraGUI"));
        At("up", 64, -18, 1);
        Find("CameraGUI").transform.position = new Vector3(30, -39, 0);
        At("down", 30, -39, 1);
        // The drag would give (32, -41). The move in y would pass -40 and is dropped, so only x
        // moves.
        At("move", 28, -37, 1);
        Near(new Vector3(32, -39, 0), Pos("CameraGUI"));
        At("up", 28, -37, 1);
        Run("tap Start");
        // While following, the camera stays within x 0 to 67 and y -40 to 0.
        foreach ((float x, float y, Vector3 clamped) in new[] { (-3f, -20f, new Vector3(0, -20, 0)), (80f, -20f, new Vector3(67, -20, 0)), (30f, 3f, new Vector3(30, 0, 0)), (30f, -45f, new Vector3(30, -40, 0)) })
        {
            // Freezing the body keeps gravity from moving it during the frame.
            Get<Rigidbody>("PenguiniPhysicsCapsule").constraints = RigidbodyConstraints.FreezeAll;
            Find("PenguiniPhysicsCapsule").transform.position = new Vector3(x, y, 0);
            host.Frames(1);
            Near(clamped, Pos("CameraGUI"));
        }
    }
}
