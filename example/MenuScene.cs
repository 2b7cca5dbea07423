/*
 * Builds the menu's objects each time a scene loads: a root holding the scene transfer and menu
 * function, a child with the fade image and its one-second fade, and two touch buttons named Left
 * and Right. The static fields keep the latest build so hosts reach it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The menu scene's objects; scenes are not written, so each scene that loads gets this layout.</summary>
public static class MenuScene {
    public static MenuFunction Menu;
    public static Image Fade;
    public static Dictionary<string, TouchButton> Buttons = new Dictionary<string, TouchButton>();

    public static void Build(string sceneName) {
        GameObject root = new GameObject();
        GameObject fade = new GameObject(root);
        Fade = fade.AddComponent<Image>();
        fade.AddComponent<FadeEffect>().fadeTime = 1f;
        root.AddComponent<SceneTransfer>();
        Menu = root.AddComponent<MenuFunction>();
        foreach (string name in new[] { "Left", "Right" }) {
            // Each build overwrites the same two keys, so the dictionary always points at the
            // newest scene's buttons.
            Buttons[name] = new GameObject(root).AddComponent<TouchButton>();
            Buttons[name].name = name;
        }
    }
}
