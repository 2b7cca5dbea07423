/*
 * A lazily created single registry that maps names to TouchButton components, so any code can ask
 * whether a named button is held.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TouchManager {
    private static TouchManager _touchManager;
    private Dictionary<string, TouchButton> _buttons;

    public static TouchManager GetTouchManager() {
        if (_touchManager == null) {
            _touchManager = new TouchManager();
        }
        return _touchManager;
    }

    private TouchManager() {
        _buttons = new Dictionary<string, TouchButton>();
    }

    /// <summary>
    /// A later registration under the same name replaces the earlier button.
    /// </summary>
    public void RegisterButton(string name, TouchButton button) {
        if (_buttons.ContainsKey(name)) {
            _buttons.Remove(name);
        }
        _buttons.Add(name, button);
    }

    /// <summary>
    /// Returns false for an unknown name instead of throwing.
    /// </summary>
    public bool GetButton(string name) {
        TouchButton button;
        return _buttons.TryGetValue(name, out button) && button.IsTouching;
    }
}
