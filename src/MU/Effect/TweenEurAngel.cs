using UnityEngine;

/// <summary>
/// Tweens a transform's local euler angles component by component from 'from' to 'to' (no
/// wrapping, so a caller can set from to e.g. -10 instead of 350 to turn the short way), as the
/// worship area's camera turn does.
/// </summary>
public class TweenEurAngel : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value
	{
		get { return transform.localEulerAngles; }
		set { transform.localEulerAngles = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
	}

	/// <summary>
	/// Starts turning go from its current angles to pEuler over duration seconds.
	/// </summary>
	public static TweenEurAngel Begin(GameObject go, float duration, Vector3 pEuler)
	{
		TweenEurAngel comp = Begin<TweenEurAngel>(go, duration);
		comp.from = comp.value;
		comp.to = pEuler;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

	public override void SetStartToCurrentValue() { from = value; }
	public override void SetEndToCurrentValue() { to = value; }
}
