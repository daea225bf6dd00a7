// Stand-in for NGUI: no renderer; the widgets keep what the scripts set (text, sprite name,
// colour, fill, position) so the host can print and read it back.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
    public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UIButton : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
    public void UpdatePosition()
    {
    }
}

/// <summary>Lays its children out in one column, in order.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellHeight = 100f;

    public void Reposition()
    {
        int row = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf) continue;
            child.localPosition = new Vector3(0, -cellHeight * row++, 0);
        }
    }
}

/// <summary>Moves its object's local position to the target over the duration.</summary>
public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration;
    float m_elapsed;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.duration = duration;
        tween.m_elapsed = 0f;
        tween.enabled = true;
        if (duration <= 0f) go.transform.localPosition = pos;
        return tween;
    }

    void Update()
    {
        m_elapsed += Time.deltaTime;
        transform.localPosition = Vector3.Lerp(from, to, duration <= 0f ? 1f : m_elapsed / duration);
        if (m_elapsed >= duration) enabled = false;
    }
}

public static class NGUITools
{
    /// <summary>The first active camera on that layer.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        foreach (GameObject go in Host.SceneObjects)
        {
            Camera camera = go.GetComponent<Camera>();
            if (camera != null && go.layer == layer && go.activeInHierarchy) return camera;
        }
        return null;
    }
}
