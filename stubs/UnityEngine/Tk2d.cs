// Stand-in for the 2D Toolkit plug-in: the UI camera, clickable items that send their click to a
// target method with themselves as the argument, scrollable areas, scrollbars and clipped sprites.
using UnityEngine;

public class tk2dCamera : MonoBehaviour { }

public class tk2dUIItem : MonoBehaviour
{
    public int IndexID;
    public GameObject sendMessageTarget;
    public string SendMessageOnClickMethodName = "";

    /// <summary>A click: the target's method with this item as argument.</summary>
    public void SimulateClick()
    {
        if (sendMessageTarget != null && SendMessageOnClickMethodName != "")
            foreach (var c in sendMessageTarget.GetComponents<Component>())
                Scene.Call(c, SendMessageOnClickMethodName, this, true);
    }
}

public class tk2dUIScrollableArea : MonoBehaviour
{
    public enum Axes { XAxis, YAxis }
    public Axes scrollAxes = Axes.YAxis;
    public Transform contentContainer;
    public float ContentLength;
    public float VisibleAreaLength;
    public bool allowScrollWheel = true;
    [SerializeField] float position;

    /// <summary>Places the content at a fraction (0..1) of its scroll range.</summary>
    public void MoveToPosition(float v)
    {
        position = Mathf.Clamp01(v);
        if (contentContainer == null) return;
        float range = Mathf.Max(0, ContentLength - VisibleAreaLength);
        var p = contentContainer.localPosition;
        if (scrollAxes == Axes.YAxis) p.y = position * range; else p.x = -position * range;
        contentContainer.localPosition = p;
    }
}

public class tk2dUIScrollbar : MonoBehaviour
{
    public float scrollBarLength;
}

public class tk2dClippedSprite : MonoBehaviour
{
    public Vector3 scale = Vector3.one;
}
