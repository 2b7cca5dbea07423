/*
 * Menu handlers that fade the screen in on start and send scene changes through the shared
 * SceneTransfer; quitting calls Application.Quit.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuFunction : MonoBehaviour {
    private void Start() {
        SceneTransfer.GetSceneTransfer().EnterScene(() => { });
    }

    public void StartGame() {
        SceneTransfer.GetSceneTransfer().Transfer("Scene 1");
    }

    public void StartScene(string sceneName) {
        SceneTransfer.GetSceneTransfer().Transfer(sceneName);
    }

    public void QuitGame() {
        Application.Quit();
    }
}
