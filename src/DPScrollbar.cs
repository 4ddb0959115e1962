/*
 * Wraps a tk2d UI scrollbar on the same GameObject, with helpers to orient it, recolor or resize
 * its sprites and set the bar length. Awake fetches the tk2dUIScrollbar component, which replaces
 * any Inspector assignment. When a setter's check fails, it writes a log message instead of
 * applying the change.
 */
using UnityEngine;

public class DPScrollbar : DPMonoBehaviour {
    public tk2dUIScrollbar tk2dUIScrollbar;
    public SpriteRenderer scrollBg;
    public SpriteRenderer buttonGraphicOverSprite;
    public SpriteRenderer buttonGraphicOutSprite;
    public SpriteRenderer buttonGraphicDownSprite;
    public eScrollbarAxes scrollbarAxes;

    void Awake() {
        tk2dUIScrollbar = GetComponent<tk2dUIScrollbar>();
    }

    /// <summary>
    /// YAxis and any unlisted axis reset the rotation to identity. XAxis calls Rotate, which adds
    /// 90 degrees about Z to the current rotation, so calling it twice gives 180.
    /// </summary>
    public void handleScrollbarRotationByAxesType(eScrollbarAxes axes) {
        switch (axes) {
            case eScrollbarAxes.YAxis: {
                _tr.transform.rotation = Quaternion.identity;
                break;
            }

            case eScrollbarAxes.XAxis: {
                _tr.transform.Rotate(0, 0, 90);
                break;
            }
            
            default: {
                _tr.transform.rotation = Quaternion.identity;
                break;
            }
        }
    }

    public void OnHoverScrollbarHandler() {
    }

    public void OnDownScrollbarHandler() {
    }

    public void setColorOfScrollItem(SpriteRenderer sprite, Color color) {
        if (sprite != null) {
            sprite.color = color;
        } else {
            Debug.Log("Please pass sprite parameter to manipulate the color");
        }

    }

    public void setWidthHeightOfScrollItem(SpriteRenderer sprite, float width, float height) {
        // Only sliced sprites take a new size, since resizing any other draw mode stretches the
        // graphic.
        if (sprite.drawMode == SpriteDrawMode.Sliced) {
            sprite.size = new Vector2(width, height);
        } else {
            Debug.Log("Warning, you are trying to manipulate a sprite which its draw mode is not sliced, it will distort the sprite. /n Please check the draw mode");
        }
    }

    public void setScrollbarLenght(float lenght) {
        // Before Awake has run, or when no tk2dUIScrollbar is attached, the length stays unset and
        // a log line is written.
        if (tk2dUIScrollbar != null) {
            tk2dUIScrollbar.scrollBarLength = lenght;
        }
        else {
            Debug.Log(string.Format("Scrollbar item {0} looks empty or not initialized", tk2dUIScrollbar));
        }
    }
}
