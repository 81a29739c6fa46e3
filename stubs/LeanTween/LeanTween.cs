// Stand-in for the LeanTween library (LTRect, LeanTween, LTDescr, LeanTweenType): the rect tween that the
// main menu starts. Not LeanTween itself, which NuGet does not serve; only the calls the menu makes.
using System;
using UnityEngine;

public enum LeanTweenType
{
    linear,
    easeOutQuad
}

public class LTRect
{
    private Rect current;

    internal LTDescr tween;

    public LTRect(float x, float y, float width, float height)
    {
        current = new Rect(x, y, width, height);
    }

    public float x => rect.x;

    public float y => rect.y;

    // A running tween places the rect where it stands at the current frame's time.
    public Rect rect
    {
        get
        {
            if (tween != null)
            {
                float ratio = tween.Ratio();
                current.x = tween.from.x + (tween.to.x - tween.from.x) * ratio;
                current.y = tween.from.y + (tween.to.y - tween.from.y) * ratio;
            }
            return current;
        }
    }
}

public class LTDescr
{
    internal readonly Vector2 from, to;

    private readonly float start, time;

    private LeanTweenType ease;

    internal LTDescr(Vector2 from, Vector2 to, float time)
    {
        this.from = from;
        this.to = to;
        this.time = time;
        // The tween takes its first step in the frame that starts it.
        start = Time.time - Time.deltaTime;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    internal float Ratio()
    {
        float ratio = Math.Clamp((Time.time - start) / time, 0f, 1f);
        return ease == LeanTweenType.easeOutQuad ? ratio * (2f - ratio) : ratio;
    }
}

public static class LeanTween
{
    public static LTDescr move(LTRect ltRect, Vector2 to, float time)
    {
        Rect rect = ltRect.rect;
        return ltRect.tween = new LTDescr(new Vector2(rect.x, rect.y), to, time);
    }
}
