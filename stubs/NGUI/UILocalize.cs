// Stand-in for the NGUI plug-in: UILocalize, which shows the localized text of its key on the label or sprite beside it.
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;
	bool mStarted = false;

	/// <summary>Writes a text into the label (or the sprite name into the sprite) on the same object.</summary>
	public string value
	{
		set
		{
			if (string.IsNullOrEmpty(value)) return;
			UILabel label = GetComponent<UILabel>();
			if (label != null)
			{
				// The localized text is the label's own text, not one set by code.
				bool locked = label.isLockTextChange;
				label.isLockTextChange = true;
				label.text = value;
				label.isLockTextChange = locked;
				return;
			}
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}

	protected virtual void OnEnable() { if (mStarted) OnLocalize(); }

	protected virtual void Start()
	{
		mStarted = true;
		OnLocalize();
	}

	protected virtual void OnLocalize()
	{
		if (string.IsNullOrEmpty(key))
		{
			UILabel label = GetComponent<UILabel>();
			if (label != null) key = label.text;
		}
		if (!string.IsNullOrEmpty(key)) value = Localization.Get(key);
	}
}
