/*
 * Drives the menu scenes through the shared GameTest host: each test loads a scene, taps buttons
 * or steps frames through Run, and then checks the camera position, which menu script has
 * menuEnabled set, the materials shown and the scene that was loaded. Static state in GameState,
 * Config and LevelProperties is set directly before a scene load so that the scene's scripts read
 * it. The prefs file is read back to check what was saved. The tests expect every camera slide to
 * finish within ten frames of a tap.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashRestoresProgressOnceThenOpensTheMenuWhichSavesIt()
    {
        // The prefs file holds key=value lines, and the asserts below expect these four to reach
        // MaxLevel, World2Unlock, EnableBGMusic and LevelTrophy[3].
        File.WriteAllText(prefs, "mL=5\nw2u=1\nBGS=0\nLT3=2\n");
        // Clearing initialized makes the splash read the prefs. The Menu reload at the end runs
        // with initialized set again, and it must leave the in-memory MaxLevel of 7 alone.
        GameState.initialized = false;
        host.Start();
        // At 160 frames the splash is still showing but has already applied the saved values. Ten
        // more frames move on to Menu, which writes the prefs back with every key, trophy slot 30
        // included.
        host.Frames(160);
        Assert.Equal("Splash", Scene);
        Assert.Equal(5, GameState.MaxLevel);
        Assert.True(GameState.World2Unlock);
        Assert.False(Config.EnableBGMusic);
        Assert.Equal(2, GameState.LevelTrophy[3]);
        host.Frames(10);
        Assert.Equal("Menu", Scene);
        Assert.Contains("mL=5", File.ReadAllText(prefs));
        Assert.Contains("LT30=0", File.ReadAllText(prefs));
        GameState.MaxLevel = 7;
        EngineHost.LoadScene("Menu");
        host.Frames(1);
        Assert.Equal(7, GameState.MaxLevel);
    }

    [Fact]
    public void MainMenuOpensWorldSelectSettingsSandboxAndExit()
    {
        EngineHost.LoadScene("Menu");
        Run("tap Settings_Btn");
        // The camera slides over transitionDuration: between the menus, then at the next one.
        Assert.InRange(Camera.main.transform.position.y, -9, -1);
        host.Frames(10);
        // Settings sits one screen below the main menu, at y = -10. The menu the camera rests on
        // is enabled and the one it left is not.
        Near(new Vector3(0, -10, -10), Camera.main.transform.position);
        Assert.True(Get<Menu2Logic>("Settings_Menu").menuEnabled);
        Assert.False(Get<Menu1Logic>("Main_Menu").menuEnabled);
        Run("tap Settings_Back_Btn", "frames 10", "tap Play_Btn", "frames 10");
        // World select sits to the right of the main menu, at x = 18.5.
        Near(new Vector3(18.5f, 0, -10), Camera.main.transform.position);
        Assert.True(Get<Menu3Logic>("World_Menu").menuEnabled);
        // No frames pass between these two taps, so the main menu's sandbox button must respond
        // right after the back tap.
        Run("tap World_Back_Btn", "tap SandBox_Btn");
        Assert.Equal("SandBox", Scene);
        EngineHost.LoadScene("Menu");
        Run("tap Exit_Btn");
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void SettingsToggleSoundsShowTheirStateAndAreSavedAtTheNextLoad()
    {
        EngineHost.LoadScene("Menu");
        Run("tap Settings_Btn");
        // Each sound button's material names its state, enabled or disabled.
        Assert.Equal("SEffectEnabled", Material("Sound_Effect_Btn"));
        Run("tap Sound_Effect_Btn", "tap BG_Music_Btn");
        Assert.False(Config.EnableEffectSound);
        Assert.False(Config.EnableBGMusic);
        Assert.Equal("SEffectDisabled", Material("Sound_Effect_Btn"));
        Assert.Equal("BGMusicDisabled", Material("BG_Music_Btn"));
        Run("tap BG_Music_Btn");
        Assert.Equal("BGMusicEnabled", Material("BG_Music_Btn"));
        Run("tap Settings_Back_Btn", "frames 10");
        Near(new Vector3(0, 0, -10), Camera.main.transform.position);
        Assert.True(Get<Menu1Logic>("Main_Menu").menuEnabled);
        // The toggles only change Config, so no prefs file exists yet. The next LoadLevel.Load
        // call writes SE=0 and BGS=1.
        Assert.False(File.Exists(prefs));
        LoadLevel.Load(1);
        Assert.Contains("SE=0", File.ReadAllText(prefs));
        Assert.Contains("BGS=1", File.ReadAllText(prefs));
    }

    [Fact]
    public void WorldSelectOpensOnlyUnlockedWorldsAndShowsTheHighest()
    {
        EngineHost.LoadScene("Menu");
        // With World2Unlock false, tapping World2 leaves the camera on world select and the World2
        // menu disabled. Menu3_Back shows the highest unlocked world.
        Run("tap Play_Btn", "frames 10", "tap World2_Btn");
        Assert.Equal("World1", Material("Menu3_Back"));
        Near(new Vector3(18.5f, 0, -10), Camera.main.transform.position);
        Assert.False(Get<Menu5Logic>("World2_Menu").menuEnabled);
        Run("tap World1_Btn", "frames 10");
        // World 1's level menu sits above world select, at y = 10, and world 3's sits below it, at
        // y = -10.
        Near(new Vector3(18.5f, 10, -10), Camera.main.transform.position);
        Assert.True(Get<Menu4Logic>("World1_Menu").menuEnabled);
        GameState.World2Unlock = true;
        EngineHost.LoadScene("Menu");
        Run("tap Play_Btn");
        // On a fresh load the backdrop already shows World2, before any frame passes.
        Assert.Equal("World2", Material("Menu3_Back"));
        Run("tap World_Back_Btn", "frames 10");
        Near(new Vector3(0, 0, -10), Camera.main.transform.position);
        Assert.True(Get<Menu1Logic>("Main_Menu").menuEnabled);
        GameState.World3Unlock = true;
        EngineHost.LoadScene("Menu");
        Run("tap Play_Btn", "frames 10", "tap World3_Btn", "frames 10");
        Assert.Equal("World3", Material("Menu3_Back"));
        Near(new Vector3(18.5f, -10, -10), Camera.main.transform.position);
    }

    [Fact]
    public void EachWorldLevelMenuGoesBackToWorldSelect()
    {
        GameState.World2Unlock = GameState.World3Unlock = true;
        EngineHost.LoadScene("Menu");
        string[] menus = { "World1_Menu", "World2_Menu", "World3_Menu" };
        for (int w = 1; w <= 3; w++)
        {
            // Each world's own back button returns to world select and disables that world's menu.
            // World_Back_Btn then returns to the main menu, so the next round starts from there.
            Run("tap Play_Btn", "frames 10", "tap World" + w + "_Btn", "frames 10", "tap World" + w + "_Back_Btn", "frames 10");
            Near(new Vector3(18.5f, 0, -10), Camera.main.transform.position);
            Assert.True(Get<Menu3Logic>("World_Menu").menuEnabled);
            Assert.False(Get<MenuLogic>(menus[w - 1]).menuEnabled);
            Run("tap World_Back_Btn", "frames 10");
        }
    }

    [Fact]
    public void LevelButtonsShowTrophiesLockPastMaxLevelAndLoadTheirLevel()
    {
        // Trophies 3, 2, 1 and 0 map to HighScore, MidScore, LowScore and NoScore. Level 5 lies
        // past MaxLevel 4, so it shows LevelLocked and tapping it keeps the Menu scene.
        GameState.MaxLevel = 4;
        GameState.LevelTrophy[1] = 3;
        GameState.LevelTrophy[2] = 2;
        GameState.LevelTrophy[3] = 1;
        EngineHost.LoadScene("Menu");
        Run("tap Play_Btn", "frames 10", "tap World1_Btn", "frames 10");
        Assert.Equal("HighScore", Material("Level1_Btn"));
        Assert.Equal("MidScore", Material("Level2_Btn"));
        Assert.Equal("LowScore", Material("Level3_Btn"));
        Assert.Equal("NoScore", Material("Level4_Btn"));
        Assert.Equal("LevelLocked", Material("Level5_Btn"));
        Run("tap Level5_Btn");
        Assert.Equal("Menu", Scene);
        // How2Play_Btn leads to level 4, which MaxLevel 4 leaves open, so it loads.
        Run("tap How2Play_Btn");
        Assert.Equal("How2Play", Scene);
    }

    [Fact]
    public void LevelButtonCodesLockByTheLevelTheyLeadTo()
    {
        // Code -1 leads to level 1, -2 to 4, -3 to 11, -4 to 21; -5 and -6 are never locked.
        foreach ((int max, bool[] locked) in new[] { (3, new[] { false, true, true, true, false, false }), (20, new[] { false, false, false, true, false, false }) })
        {
            GameState.MaxLevel = max;
            EngineHost.LoadScene("Menu");
            // Menu_Btn is built by hand under World1_Menu with code -6. One frame passes before
            // Locked is read on all six buttons, which are listed in code order -1 to -6.
            GameObject menu = new GameObject("Menu_Btn");
            menu.transform.parent = Find("World1_Menu").transform;
            menu.AddComponent<MeshRenderer>();
            menu.AddComponent<LevelButton>().LevelIndex = -6;
            host.Frames(1);
            string[] buttons = { "World1Start_Btn", "How2Play_Btn", "World2Start_Btn", "World3Start_Btn", "World3End_Btn", "Menu_Btn" };
            for (int i = 0; i < 6; i++) Assert.Equal(locked[i], Get<LevelButton>(buttons[i]).Locked);
        }
    }

    [Fact]
    public void TransitionsLoadTheNextLevelOrSlideTheCamera()
    {
        // Continue on World1Start loads Level1. On How2Play, Next slides the camera to x = 14 over
        // several frames and disables itself, and Continue there loads Level4.
        EngineHost.LoadScene("World1Start");
        Run("tap Continue_Btn");
        Assert.Equal("Level1", Scene);
        EngineHost.LoadScene("How2Play");
        Run("tap Next_Page_Btn");
        float x = Camera.main.transform.position.x;
        Assert.InRange(x, 1, 13);
        host.Frames(10);
        Near(new Vector3(14, 0, -10), Camera.main.transform.position);
        Assert.False(Get<Transition>("Next_Page_Btn").menuEnabled);
        Run("tap Continue_Btn");
        Assert.Equal("Level4", Scene);
    }

    [Fact]
    public void WebLinkOpensItsAddressAndQuits()
    {
        // Console output is captured, and the finally block puts the original writer back even
        // when a tap throws. The host is expected to print the opened address to it and then
        // request quit.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            EngineHost.LoadScene("World3End");
            Run("tap Web_Btn");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("Open URL: https://example.com/", printed.ToString());
        Assert.True(EngineHost.QuitRequested);
    }
}
