/*
 * Keeps a static reference to the most recently awakened instance and uses a child FadeEffect to
 * fade in on entry and fade out before loading a scene. A busy flag is set in Awake and cleared
 * only after the fade-in callback, so transfer or restart requests made during a fade or load are
 * dropped.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections;

public class SceneTransfer : MonoBehaviour {
    private static SceneTransfer _instance;
    private FadeEffect _fadeEffect;
    private AsyncOperation _asyncOperation;
    private bool _isTransfering;

    private void Awake() {
        // Starts busy so that requests made before EnterScene finishes its fade-in are ignored.
        _isTransfering = true;
        _instance = this;
        _fadeEffect = GetComponentInChildren<FadeEffect>();
    }
    public static SceneTransfer GetSceneTransfer() {
        return _instance;
    }

    void Start() {
    }

    void Update() {
    }

    public void EnterScene(Action action) {
        _fadeEffect.FadeIn(() => {
            action();
            _isTransfering = false;
        });
    }

    public void Restart() {
        if (_isTransfering) {
            return;
        }
        _fadeEffect.FadeOut(() => {
            StartCoroutine(LoadScene(SceneManager.GetActiveScene().name));
        });
        _isTransfering = true;
    }

    public void Transfer(string sceneName) {
        if (_isTransfering) {
            return;
        }
        _fadeEffect.FadeOut(() => {
            StartCoroutine(LoadScene(sceneName));
        });
        _isTransfering = true;
    }

    private IEnumerator LoadScene(string sceneName) {
        _asyncOperation = SceneManager.LoadSceneAsync(sceneName);
        _asyncOperation.allowSceneActivation = false;

        // Activation is held back until progress reaches 0.9, the point at which Unity has loaded
        // the scene and waits for allowSceneActivation.
        while (_asyncOperation.progress < 0.9f) {
            yield return null;
        }

        _asyncOperation.allowSceneActivation = true;
    }
}
