/*
 * A selectable UI element that registers itself with TouchManager under its name field at Start.
 * It tracks whether a pointer is over or pressing it, so other code can poll its held state by
 * name instead of handling click events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchButton : Selectable, IPointerClickHandler, ISubmitHandler {
    public string name;
    private bool _isTouching = false;
    private TouchManager _manager;

    public bool IsTouching { get => _isTouching; }

    private void Start() {
        _manager = TouchManager.GetTouchManager();
        _manager.RegisterButton(name, this);
    }

    public void OnPointerClick(PointerEventData eventData) {
    }

    public override void OnPointerEnter(PointerEventData eventData) {
        base.OnPointerEnter(eventData);
        _isTouching = true;
    }

    public override void OnPointerExit(PointerEventData eventData) {
        base.OnPointerExit(eventData);
        _isTouching = false;
    }

    /// <summary>
    /// Down and Enter set the flag, and Up or Exit clear it, so moving the pointer off the button
    /// releases it even while it is still pressed.
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData) {
        base.OnPointerDown(eventData);
        _isTouching = true;
    }

    public override void OnPointerUp(PointerEventData eventData) {
        base.OnPointerUp(eventData);
        _isTouching = false;
    }

    public void OnSubmit(BaseEventData eventData) {
    }
}
