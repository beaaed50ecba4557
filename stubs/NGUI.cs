// Stand-in for the NGUI toolkit's widgets (UIWidget, UILabel, UISprite, UIAtlas, UIPanel, UIGrid,
// UIToggle, UISlider, UIPopupList, EventDelegate, UIEventListener, the tweens). Nothing is drawn:
// widgets hold their values, the input widgets fire onChange when their value changes, and
// UIEventListener holds the handlers that the host fires when it taps an object.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
    public Callback callback;
    public EventDelegate(Callback c) { callback = c; }

    public static void Add(List<EventDelegate> list, Callback c)
    {
        foreach (var d in list) if (d.callback == c) return;
        list.Add(new EventDelegate(c));
    }
    public static void Remove(List<EventDelegate> list, Callback c) { list.RemoveAll(d => d.callback == c); }
    public static void Execute(List<EventDelegate> list)
    {
        foreach (var d in list.ToArray()) if (d.callback != null) d.callback();
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public VoidDelegate onClick;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        var l = go.GetComponent<UIEventListener>();
        return l != null ? l : go.AddComponent<UIEventListener>();
    }
}

public class UICamera : MonoBehaviour
{
    public static Camera mainCamera;
}

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public int depth;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget
{
    public string spriteName;
    public UIAtlas atlas;
}

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion;
}

/// <summary>Lays its children out in a column, cellHeight apart.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellHeight = 200f;
    /// <summary>
    /// Only one column is laid out, rows cellHeight apart; NGUI's UIGrid also uses its arrangement,
    /// cellWidth and maxPerLine.
    /// </summary>
    public void Reposition()
    {
        int i = 0;
        foreach (Transform child in Children()) child.localPosition = new Vector3(0, -cellHeight * i++, 0);
    }
    IEnumerable<Transform> Children()
    {
        for (int i = 0; i < transform.childCount; i++)
            if (transform.GetChild(i).gameObject.activeSelf) yield return transform.GetChild(i);
    }
}

public abstract class UIValueWidget<T> : UIWidget
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    T mValue;
    public T value
    {
        get { return mValue; }
        set
        {
            if (EqualityComparer<T>.Default.Equals(mValue, value)) return;
            mValue = value;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UIToggle : UIValueWidget<bool> { }

public class UISlider : UIValueWidget<float> { }

public class UIPopupList : UIValueWidget<string>
{
    public List<string> items = new List<string>();
    public void AddItem(string item) { items.Add(item); }
    public void Clear() { items.Clear(); }
}

/// <summary>Runs from its start to its end over duration on Update, applied by Apply; then stops.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float elapsed;
    public void ResetToBeginning() { elapsed = 0; Apply(0); }
    protected abstract void Apply(float t);
    /// <summary>
    /// The tween always plays once and then disables itself; NGUI's UITweener also has a start
    /// delay and looping and ping-pong styles, which this stub lacks.
    /// </summary>
    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        Apply(t);
        if (t >= 1) enabled = false;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void Apply(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    protected override void Apply(float t)
    {
        var w = GetComponent<UIWidget>();
        if (w != null) w.alpha = Mathf.Lerp(from, to, t);
    }
}
