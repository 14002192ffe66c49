// Stand-in for the NGUI plug-in: UIInput, an edit box. value is the text (shown on its label, or the default
// text when empty); a change runs onChange and Submit() runs onSubmit, both with current set.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum InputType { Standard, AutoCorrect, Password }
	public enum Validation { None, Integer, Float, Alphanumeric, Username, Name, Filename }
	public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
	public enum OnReturnKey { Default, Submit, NewLine }
	public delegate char OnValidate(string text, int charIndex, char addedChar);

	public static UIInput current;
	public static UIInput selection;

	public UILabel label;
	public InputType inputType = InputType.Standard;
	public Validation validation = Validation.None;
	public int characterLimit = 0;
	public string savedAs;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public OnValidate onValidate;

	[SerializeField] protected string mValue = "";
	[SerializeField] protected string mDefaultText = "";

	/// <summary>Project addition: the input the native keyboard types into (the selected one).</summary>
	public static UIInput V_CurrentInput { get { return selection; } }

	public string defaultText
	{
		get { return mDefaultText; }
		set { mDefaultText = value ?? ""; UpdateLabel(); }
	}

	public string value
	{
		get { return mValue; }
		set { Set(value, true); }
	}

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (value) { selection = this; UICamera.selectedObject = gameObject; }
			else if (selection == this) { selection = null; if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null; }
		}
	}

	/// <summary>The text as the input accepts it: the validation applied and cut at the character limit.</summary>
	public string Validate(string val)
	{
		if (string.IsNullOrEmpty(val)) return "";
		var sb = new System.Text.StringBuilder(val.Length);
		foreach (char ch in val)
		{
			char c = ch;
			if (onValidate != null) c = onValidate(sb.ToString(), sb.Length, c);
			else if (validation != Validation.None) c = ValidateChar(sb.ToString(), c);
			if (c != 0) sb.Append(c);
		}
		string result = sb.ToString();
		if (characterLimit > 0 && result.Length > characterLimit) result = result.Substring(0, characterLimit);
		return result;
	}

	char ValidateChar(string text, char ch)
	{
		switch (validation)
		{
			case Validation.Integer:
				if (ch >= '0' && ch <= '9') return ch;
				return ch == '-' && text.Length == 0 ? ch : (char)0;
			case Validation.Float:
				if (ch >= '0' && ch <= '9') return ch;
				if (ch == '-' && text.Length == 0) return ch;
				return ch == '.' && !text.Contains(".") ? ch : (char)0;
			case Validation.Alphanumeric:
				return char.IsLetterOrDigit(ch) && ch < 128 ? ch : (char)0;
			case Validation.Username:
				return (char.IsLetterOrDigit(ch) && ch < 128) || ch == '_' ? char.ToLowerInvariant(ch) : (char)0;
			case Validation.Filename:
				return System.Array.IndexOf(System.IO.Path.GetInvalidFileNameChars(), ch) < 0 ? ch : (char)0;
			// Name passes letters, spaces and apostrophes unchanged in this stub. NGUI's Name
			// validation also capitalizes the first letter of each word and lowercases the letters
			// after it.
			case Validation.Name:
				return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : (char)0;
		}
		return ch;
	}

	public void Set(string val, bool notify = true)
	{
		val = Validate(val ?? "");
		if (mValue == val) { UpdateLabel(); return; }
		mValue = val;
		if (!string.IsNullOrEmpty(savedAs)) PlayerPrefs.SetString(savedAs, mValue);
		UpdateLabel();
		if (notify) ExecuteOnChange();
	}

	protected void ExecuteOnChange()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = null; }
	}

	/// <summary>Runs onSubmit with current set (the Return key of the keyboard).</summary>
	public void Submit()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = null; }
	}


	public void UpdateLabel()
	{
		if (label == null) return;
		if (string.IsNullOrEmpty(mValue)) label.text = mDefaultText;
		else if (inputType == InputType.Password) label.text = new string('*', mValue.Length);
		else label.text = mValue;
	}

	protected virtual void Awake()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label != null && string.IsNullOrEmpty(mDefaultText) && string.IsNullOrEmpty(mValue)) mDefaultText = label.text;
	}

	protected virtual void Start()
	{
		if (!string.IsNullOrEmpty(savedAs) && PlayerPrefs.HasKey(savedAs)) Set(PlayerPrefs.GetString(savedAs), false);
		else UpdateLabel();
	}

	protected virtual void OnSelect(bool isSelected) { this.isSelected = isSelected; }

	protected virtual void OnClick() { isSelected = true; }

	protected virtual void OnDisable() { if (selection == this) selection = null; }
}

public class UIPopupList : UIWidgetContainer
{
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<object> itemData = new List<object>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mSelectedItem;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			if (current != null) return;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}

	public object data
	{
		get { int i = items.IndexOf(mSelectedItem); return i >= 0 && i < itemData.Count ? itemData[i] : null; }
	}

	public void AddItem(string text) { items.Add(text); itemData.Add(null); }
	public void AddItem(string text, object data) { items.Add(text); itemData.Add(data); }
	public void Clear() { items.Clear(); itemData.Clear(); }
}
