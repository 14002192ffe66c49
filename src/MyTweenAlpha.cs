using UnityEngine;

/// <summary>
/// Alpha tween of the activity icons that spread out row by row: F_Init puts the icon at its
/// start alpha ready to play after its delay, F_End shows it at its end alpha at once.
/// </summary>
public class MyTweenAlpha : TweenAlpha
{
    public void F_Init()
    {
        enabled = false;
        value = from;
        ResetToBeginning();
    }

    public void F_End()
    {
        enabled = false;
        value = to;
    }
}
