using UnityEngine;

/// <summary>
/// Alpha tween of a window's open effect: fades the object's own panel or widget like
/// TweenAlpha, and also every panel nested under it, so a window made of several panels fades
/// as one.
/// </summary>
public class MyTweenAlphaExtend : TweenAlpha
{
    protected override void OnUpdate(float factor, bool isFinished)
    {
        base.OnUpdate(factor, isFinished);
        float alpha = Mathf.Lerp(from, to, factor);
        UIPanel[] panels = GetComponentsInChildren<UIPanel>(true);
        for (int i = 0; i < panels.Length; i++)
        {
            if (panels[i].gameObject != gameObject)
            {
                panels[i].alpha = alpha;
            }
        }
    }
}
