/*
 * Turns Unity UI pointer events on this object into click, double-click, long-press, down, up and
 * exit callbacks. The pointer handlers only set flags and counters. Update does the timing: while
 * the pointer is held it accumulates deltaTime to fire onPress repeatedly past a threshold, and
 * after a click it waits out a window to choose between a single and a double click. A long press
 * swallows the click Unity sends on release. SetDisEnabel and SetNormal gate every handler and
 * tint the Image component, so those two calls need an Image on the object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class PressExtent : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
{
    /// <summary>
    /// Seconds the pointer must stay down before onPress starts firing.
    /// </summary>
    public float pressDurationTime = 0.3f;
    /// <summary>
    /// Length of the window that starts at the first click; when onDoubleClick is set, single
    /// clicks are only reported once this window has passed.
    /// </summary>
    public float doubleClickIntervalTime = 0.2f;
    /// <summary>
    /// Seconds between repeated onPress calls while the pointer is held past pressDurationTime.
    /// </summary>
    public float pressInvokeIntervals = 0.1f;
    /// <summary>
    /// When true, Update stops its hold processing as soon as isPress has been set.
    /// </summary>
    public bool responseOnceByPress = false;
    /// <summary>
    /// Held time beyond the long-press threshold, negative before it; e.g. downTime 0.5 with the
    /// default 0.3 gives 0.2. downTime only advances while onPress is set.
    /// </summary>
    public float PressTime { get { return downTime - pressDurationTime; } }
    public System.Action onDoubleClick;
    public System.Action onPress;
    public System.Action onClick;
    public System.Action onUp;
    public System.Action onDown;
    public System.Action onExit;
    public Color disEnable = Color.gray;
    float costTime = 0;
    bool isDown = false;
    bool isPress = false;
    float downTime = 0;
    float clickIntervalTime = 0;
    /// <summary>
    /// Clicks counted in the current double-click window; Update reads and resets it.
    /// </summary>
    int clickTimes = 0;

    bool isEnable = true;

    public void Clear()
    {
        onDoubleClick = null;
        onPress = null;
        onClick = null;
        onUp = null;
        onDown = null;
        onExit = null;
    }

    /// <summary>
    /// Zeroes every timer and flag so a press or click in progress cannot fire later; the handlers
    /// ignore events until SetNormal.
    /// </summary>
    public void SetDisEnabel()
    {
        isEnable = false;
        isDown = false;
        isPress = false;
        this.downTime = 0;
        this.clickTimes = 0;
        this.clickIntervalTime = 0;
        this.costTime = 0;
        GetComponent<Image>().color = disEnable;
    }

    public void SetNormal()
    {
        isEnable = true;
        // Sets the colour to white rather than restoring whatever colour the Image had before.
        GetComponent<Image>().color = Color.white;
    }

    void Update()
    {
        // Hold timing only runs while onPress is set; without it downTime stays 0.
        if (isDown && onPress != null)
        {
            if (responseOnceByPress && isPress ==true)
            {
                return;
            }
            downTime += Time.deltaTime;
            // With the defaults, holding for 0.6 s crosses the threshold at 0.3 s, and then
            // onPress fires each time costTime exceeds 0.1, about every 0.1 s.
            if (downTime > pressDurationTime)
            {
                isPress = true;
                costTime += Time.deltaTime;
                if (costTime > pressInvokeIntervals)
                {
                    costTime = 0;
                    onPress();
                }
            }
        }
        if (clickTimes >= 1 && onDoubleClick != null)
        {
            clickIntervalTime += Time.deltaTime;
            // When the window expires, two or more clicks give one onDoubleClick and one click
            // gives onClick; e.g. clicks 0.15 s apart with a 0.2 s window fire onDoubleClick once.
            if (clickIntervalTime >= doubleClickIntervalTime)
            {
                if (clickTimes >= 2)
                {
                    onDoubleClick();
                }
                else if (onClick != null)
                {
                    onClick();
                }
                clickTimes = 0;
                clickIntervalTime = 0;
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!isEnable)
        {
            return;
        }
        // Each press measures its hold time from zero.
        isDown = true;
        this.downTime = 0;
        if (onDown != null)
        {
            onDown();
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (!isEnable)
        {
            return;
        }
        // isPress is left set so that OnPointerClick, which follows pointer up, can recognise the
        // long press and swallow the click.
        isDown = false;
        if (onUp != null)
        {
            onUp();
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        if (!isEnable)
        {
            return;
        }
        isDown = false;
        isPress = false;

        if (onExit != null)
        {
            onExit();
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!isEnable)
        {
            return;
        }

        // A click that ends a long press is consumed and only clears isPress.
        if (isPress == false)
        {
            // With no double-click handler, clicks are reported at once instead of after the
            // window.
            if (onDoubleClick == null && onClick != null)
            {
                onClick();
                return;
            }
            clickTimes++;
        }
        else
        {
            isPress = false;
        }
    }
}
