/*
 * Drives the scene scripts through the engine's frame loop and checks fade alpha, the scenes
 * loaded and polled button state. The constructor records each load and rebuilds the menu, then
 * loads "Menu", so each test starts with one recorded load.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>One class, so that the tests take turns with the stand-in's statics.</summary>
public class ScriptsTests {
    /// <summary>
    /// Its first entry is always "Menu" from the constructor.
    /// </summary>
    private List<string> _loads = new List<string>();

    public ScriptsTests() {
        Engine.SceneLoaded = sceneName => {
            _loads.Add(sceneName);
            MenuScene.Build(sceneName);
        };
        Engine.Load("Menu");
    }

    /// <summary>
    /// A quarter second per frame, so four frames make one second.
    /// </summary>
    private static void Frames(int count) {
        while (count-- > 0) {
            Engine.Frame(0.25f);
        }
    }

    [Fact]
    public void FadesEnableTheImageAndRunAlphaLinearlyToTheEndThenTheAction() {
        GameObject fadeObject = new GameObject();
        Image image = fadeObject.AddComponent<Image>();
        FadeEffect fade = fadeObject.AddComponent<FadeEffect>();
        fade.fadeTime = 2f;
        int done = 0;
        fade.FadeOut(() => done++);
        // With fadeTime 2, four frames are one second: alpha 0.5 and no action yet; four more
        // reach 1 and run it once.
        Frames(4);
        Assert.Equal((true, 0.5f, 0), (image.enabled, image.color.a, done));
        Frames(4);
        Assert.Equal((1f, 1), (image.color.a, done));

        image.enabled = false;
        fade.FadeIn(() => done++);
        // Half a second of a two-second fade from 1 leaves 0.75.
        Frames(2);
        Assert.Equal((true, 0.75f), (image.enabled, image.color.a));
        fade.fadeTime = 0f;
        // Checked without any frame: a zero fadeTime finishes at once, alpha 0, and runs only this
        // action.
        fade.FadeIn(() => done++);
        Assert.Equal((0f, 2), (image.color.a, done));
    }

    [Fact]
    public void MenuFadesInAndOnlyThenUnlocksTransfers() {
        // Asked during the menu's fade-in; fifteen frames later only the first load is recorded,
        // so these requests are dropped.
        MenuScene.Menu.StartGame();
        SceneTransfer.GetSceneTransfer().Restart();
        Frames(1);
        Assert.Equal(1f, MenuScene.Fade.color.a);
        Frames(14);
        Assert.Equal((0f, 1), (MenuScene.Fade.color.a, _loads.Count));
    }

    [Fact]
    public void StartGameAndStartSceneLoadTheirSceneOnceAfterTheFadeOut() {
        // 1.25 seconds lets the one-second fade-in finish first.
        Frames(5);
        MenuScene.Menu.StartGame();
        // A second request while one is pending adds nothing: only "Scene 1" loads.
        MenuScene.Menu.StartScene("Level2");
        Frames(4);
        Assert.Equal((1f, 1), (MenuScene.Fade.color.a, _loads.Count));
        Frames(8);
        MenuScene.Menu.StartScene("Level2");
        Frames(7);
        Assert.Equal(new[] { "Menu", "Scene 1", "Level2" }, _loads);
    }

    [Fact]
    public void RestartReloadsTheActiveSceneAndQuitGameAsksToQuit() {
        // Loads directly, without a fade, yet still records "Level2".
        Engine.Load("Level2");
        Frames(5);
        SceneTransfer.GetSceneTransfer().Restart();
        Frames(7);
        Assert.Equal(new[] { "Menu", "Level2", "Level2" }, _loads);
        bool quit = false;
        Engine.Quit = () => quit = true;
        MenuScene.Menu.QuitGame();
        Assert.True(quit);
    }

    [Fact]
    public void TouchButtonsPollTrueByNameWhileHeld() {
        TouchManager manager = TouchManager.GetTouchManager();
        TouchButton left = MenuScene.Buttons["Left"];
        PointerEventData pointer = new PointerEventData();
        // One frame runs Start on the new components before the buttons are used.
        Frames(1);
        left.OnPointerDown(pointer);
        Assert.Equal((true, false, false), (manager.GetButton("Left"), manager.GetButton("Right"), manager.GetButton("Unknown")));
        left.OnPointerUp(pointer);
        Assert.False(manager.GetButton("Left"));
        left.OnPointerEnter(pointer);
        Assert.True(manager.GetButton("Left"));
        left.OnPointerExit(pointer);
        Assert.False(manager.GetButton("Left"));

        // After the reload, pressing the earlier scene's button no longer makes "Left" read true.
        Engine.Load("Menu");
        Frames(1);
        left.OnPointerDown(pointer);
        Assert.False(manager.GetButton("Left"));
    }
}
