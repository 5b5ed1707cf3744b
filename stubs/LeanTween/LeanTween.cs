// Stand-in for the LeanTween library (not the real library): no animation; each tween sets its end value at once and returns a descriptor whose setters return it.
using UnityEngine;

public static class LeanTween
{
    /// <summary>Sets the object's localScale.x to <paramref name="to"/> now.</summary>
    public static LTDescr scaleX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 s = t.localScale;
        t.localScale = new Vector3(to, s.y, s.z);
        return new LTDescr();
    }

    /// <summary>Sets the object's localScale.y to <paramref name="to"/> now.</summary>
    public static LTDescr scaleY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 s = t.localScale;
        t.localScale = new Vector3(s.x, to, s.z);
        return new LTDescr();
    }
}

/// <summary>A finished tween: the easing changes nothing, as the end value is already set.</summary>
public class LTDescr
{
    public LTDescr setEase(LeanTweenType easeType) { return this; }
}

public enum LeanTweenType { easeInOutSine, easeOutElastic, easeInElastic }
