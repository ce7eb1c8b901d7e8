/*
 * Keeps only the fields and calls the scripts touch; a tween here has no duration or curve.
 */
using UnityEngine;

/// <summary>
/// Script Name: NGUI.cs
/// Script Function:
///     Small working replacement for the NGUI widgets the scripts use: labels, sprites, buttons,
///     a grid that lays out its active children sorted by name, and tweens that reach their end at the
///     next Update and then run onFinished.
/// </summary>
public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public Color color;
    public Pivot pivot;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UIButton : MonoBehaviour
{
}

public class UIButtonScale : MonoBehaviour
{
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 100;

    public void Reposition()
    {
        List<Transform> list = transform.children.Where(t => t.gameObject.activeSelf).OrderBy(t => t.gameObject.name, StringComparer.Ordinal).ToList();
        for (int i = 0; i < list.Count; i++)
        {
            list[i].localPosition = new Vector3(i * cellWidth, 0, 0);
        }
    }
}

public class EventDelegate
{
    public delegate void Callback();

    private Callback callback;

    public EventDelegate(Callback callback)
    {
        this.callback = callback;
    }

    public void Execute()
    {
        callback();
    }
}

public abstract class UITweener : MonoBehaviour
{
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    private int direction;

    public void PlayForward()
    {
        direction = 1;
    }

    public void PlayReverse()
    {
        direction = -1;
    }

    protected void Update()
    {
        if (direction == 0)
        {
            return;
        }
        Sample(direction > 0);
        direction = 0;
        foreach (EventDelegate finished in onFinished.ToList())
        {
            finished.Execute();
        }
    }

    protected abstract void Sample(bool forward);
}

public class TweenAlpha : UITweener
{
    public float from, to = 1, value = 1;

    protected override void Sample(bool forward)
    {
        value = forward ? to : from;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(bool forward)
    {
        transform.localPosition = forward ? to : from;
    }
}

public static class NGUITools
{
    /// <summary>
    /// NGUI's AddChild also resets the child's local position, rotation and scale and sets its
    /// layer; this one keeps the prefab's values.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = UnityEngine.Object.Instantiate(prefab);
        child.transform.parent = parent.transform;
        return child;
    }
}
