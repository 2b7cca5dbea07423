/*
 * Animates the alpha of a sibling Image from one value to another over fadeTime seconds in a
 * coroutine, with the colour kept white, and runs the given callback once the final alpha is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class FadeEffect : MonoBehaviour {
    private Image _image;

    [Range(0f, 5f)]
    public float fadeTime;

    private void Awake() {
        _image = GetComponent<Image>();
    }

    public void FadeIn(Action action) {
        _image.enabled = true;
        StartCoroutine(Fade(1f, 0f, action));
    }

    public void FadeOut(Action action) {
        _image.enabled = true;
        StartCoroutine(Fade(0f, 1f, action));
    }

    private IEnumerator Fade(float a, float b, Action action) {
        float startTime = Time.time;
        float timePassed;
        float alphaDirection = b - a;

        // timePassed is elapsed time as a fraction of fadeTime. For example, with fadeTime 2 and 1
        // s elapsed it is 0.5, giving alpha 0.5 in FadeIn. With fadeTime 0 the loop is skipped.
        while ((timePassed = (Time.time - startTime) / fadeTime) < 1f) {
            _image.color = new Color(1f, 1f, 1f, a + timePassed * alphaDirection);
            yield return null;
        }
        _image.color = new Color(1f, 1f, 1f, b);
        action();
    }
}
