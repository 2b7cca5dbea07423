// Does the engine's part: builds each scene as it loads, runs frames and sends the player's events, a typed line each.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

// Application.Quit reaches this flag through Engine.Quit; the loop checks it before reading again,
// so "quit" still prints its status line and then ends the loop.
bool quit = false;
Engine.Quit = () => quit = true;
// Set before the first Load, because every load, the first included, must rebuild the objects that
// the commands below use.
Engine.SceneLoaded = sceneName => {
    Console.WriteLine($"loaded {sceneName}");
    MenuScene.Build(sceneName);
};
Engine.Load("Menu");
string line;
while (!quit && (line = Console.ReadLine()) != null) {
    // Splitting at the first space only keeps the rest whole: "scene Level 2" passes "Level 2".
    string[] words = line.Split(' ', 2);
    string arg = words.Length > 1 ? words[1] : "";
    // Null unless the argument is Left or Right; the pointer cases then fall to the default line.
    TouchButton button = MenuScene.Buttons.GetValueOrDefault(arg);
    PointerEventData pointer = new PointerEventData();
    switch (words[0]) {
        // Each frame adds 0.1 to Time.time, so "frames 10" advances one second; a non-number
        // argument reports unknown.
        case "frames" when int.TryParse(arg, out int count):
            while (count-- > 0) {
                Engine.Frame(0.1f);
            }
            break;
        case "start": MenuScene.Menu.StartGame(); break;
        case "scene": MenuScene.Menu.StartScene(arg); break;
        case "restart": SceneTransfer.GetSceneTransfer().Restart(); break;
        case "quit": MenuScene.Menu.QuitGame(); break;
        case "down" when button != null: button.OnPointerDown(pointer); break;
        case "up" when button != null: button.OnPointerUp(pointer); break;
        case "enter" when button != null: button.OnPointerEnter(pointer); break;
        case "exit" when button != null: button.OnPointerExit(pointer); break;
        case "poll": Console.WriteLine(TouchManager.GetTouchManager().GetButton(arg)); break;
        default: Console.WriteLine($"unknown: {line}"); break;
    }
    Console.WriteLine($"t={Time.time:0.0} scene={SceneManager.GetActiveScene().name} fade={MenuScene.Fade.enabled} alpha={MenuScene.Fade.color.a:0.00}");
}
