// Does what the Unity player does for the game: builds the first scene (the "GameEnter"
// root with its UI root "AllUIViewRoot" and HotGameStart), runs the frame loop, and delivers the
// user's touches, read from standard input one a line between frames:
//   click PATH        a tap on that object's middle as NGUI delivers it: OnPress(true), OnPress(false), OnClick
//                     (in a PATH, "name#N" is the N-th active child of that name: rows of a list)
//                     (none if its collider is off, as a disabled button's is)
//   type PATH TEXT    sets the UIInput's text and submits it
//   press PATH / release PATH   a touch held down on that object, then lifted (OnPress true / false)
//   tap PATH          a tap on the screen where the main camera shows that world object (an NPC, a
//                     monster, the ground): the widget under that point, else the world (UICamera.onClick)
//   drag PATH DX DY   a touch put down on that widget (the joystick) and moved DX, DY screen pixels,
//                     held until "release PATH"
//   screen            prints the active UI tree: object paths, each UILabel's text and UISprite's sprite, a dragged model's turn
//                     (a sprite switched off, as a hidden red dot is, is marked "(disabled)"), then the bars over the entities' heads
//   wait SECONDS      lets the game run that long before the next line
//   quit
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public static class Program
{
	static readonly BlockingCollection<string> s_Lines = new BlockingCollection<string>();
	static float s_WaitUntil;

	public static void Main()
	{
		GameObject root = new GameObject("GameEnter");
		GameObject uiRoot = new GameObject("AllUIViewRoot");
		uiRoot.transform.parent = root.transform;
		uiRoot.AddComponent<UIRoot>();
		// The UI camera under the UI root (NGUI's UICamera: touches on widgets; the joystick casts through it; UIManager finds it there).
		GameObject uiCamera = new GameObject("Camera");
		uiCamera.transform.parent = uiRoot.transform;
		Camera cam = uiCamera.AddComponent<Camera>();
		cam.orthographic = true; cam.orthographicSize = 1; cam.nearClipPlane = -10; cam.farClipPlane = 10;
		uiCamera.AddComponent<UICamera>();
		GameObject logo = new GameObject("Logo");
		logo.transform.parent = uiRoot.transform;
		// The scene's HotGameStart refers to the logo object under the UI root.
		root.SetActive(false);
		HotGameStart start = root.AddComponent<HotGameStart>();
		typeof(HotGameStart).GetField("m_Logo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(start, logo.AddComponent<ScreenTexture>());
		root.SetActive(true);

		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				s_Lines.Add(line.Trim());
			}
		});
		reader.IsBackground = true;
		reader.Start();

		EngineLoop.Run(() =>
		{
			string line;
			while (Time.realtimeSinceStartup >= s_WaitUntil && s_Lines.TryTake(out line))
			{
				Apply(line);
			}
			return true;
		});
	}

	static void Apply(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0)
		{
			return;
		}
		GameObject go = parts.Length > 1 ? Find(parts[1]) : null;
		switch (parts[0])
		{
			case "click":
				if (go == null) { Console.WriteLine("no object " + (parts.Length > 1 ? parts[1] : "")); return; }
				// As in NGUI, a disabled button's collider is off: no touch reaches it.
				Collider col = go.GetComponent<Collider>();
				UIButton btn = go.GetComponent<UIButton>();
				if ((col != null && !col.enabled) || (btn != null && !btn.isEnabled)) { Console.WriteLine("button is disabled " + parts[1]); return; }
				// The touch is at the object's middle (a map widget reads where it was touched).
				Input.mousePosition = UICamera.mainCamera.WorldToScreenPoint(go.transform.position);
				UICamera.Notify(go, "OnPress", true);
				UICamera.Notify(go, "OnPress", false);
				UICamera.Notify(go, "OnClick", null);
				break;
			case "press":
			case "release":
				// A held touch (a voice button records while pressed): press, later release.
				if (go == null) { Console.WriteLine("no object " + (parts.Length > 1 ? parts[1] : "")); return; }
				UICamera.Notify(go, "OnPress", parts[0] == "press");
				break;
			case "tap":
				// An entity's object is named after it, which may hold spaces ("20002-Statue of the Champion").
				if (go == null && parts.Length > 2) go = Find(parts[1] + " " + parts[2]);
				if (go == null || Camera.main == null) { Console.WriteLine("no object or no main camera " + (parts.Length > 1 ? parts[1] : "")); return; }
				UICamera.Tap(Camera.main.WorldToScreenPoint(go.transform.position));
				break;
			case "drag":
				string[] d = parts.Length > 2 ? parts[2].Split(' ') : new string[0];
				if (go == null || d.Length < 2) { Console.WriteLine("drag PATH DX DY"); return; }
				Vector3 at = UICamera.mainCamera.WorldToScreenPoint(go.transform.position);
				Vector2 delta = new Vector2(float.Parse(d[0]), float.Parse(d[1]));
				Input.mousePosition = at;
				UICamera.Notify(go, "OnPress", true);
				Input.mousePosition = at + (Vector3)delta;
				UICamera.Drag(go, at, delta);
				break;
			case "type":
				UIInput input = go == null ? null : go.GetComponent<UIInput>();
				if (input == null) { Console.WriteLine("no input " + (parts.Length > 1 ? parts[1] : "")); return; }
				input.value = parts.Length > 2 ? parts[2] : string.Empty;
				input.Submit();
				break;
			case "screen":
				StringBuilder sb = new StringBuilder();
				GameObject ui = GameObject.Find("GameEnter/AllUIViewRoot");
				if (ui != null) Print(ui.transform, "GameEnter/AllUIViewRoot", sb);
				// The bars over the entities' heads (names, a eudemon's line, a statue's owner) are on the screen too.
				GameObject heads = GameObject.Find("GameEnter/AllViewMgr/HeadTextRoot");
				if (heads != null && heads.transform.childCount > 0) Print(heads.transform, "GameEnter/AllViewMgr/HeadTextRoot", sb);
				Console.Write(sb.ToString());
				break;
			case "wait":
				float seconds;
				if (parts.Length > 1 && float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
					s_WaitUntil = Time.realtimeSinceStartup + seconds;
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("commands: click PATH | press PATH | release PATH | tap PATH | drag PATH DX DY | type PATH TEXT | screen | wait SECONDS | quit");
				break;
		}
	}

	// A path names each object from the root; "name#N" is the N-th (from 1) active child of that name,
	// for rows of a list that all carry the same name.
	static GameObject Find(string path)
	{
		if (path.IndexOf('#') < 0) return GameObject.Find(path);
		string[] names = path.Split('/');
		GameObject cur = GameObject.Find(names[0]);
		for (int i = 1; i < names.Length && cur != null; i++)
		{
			string[] nameAt = names[i].Split('#');
			int want = nameAt.Length > 1 ? int.Parse(nameAt[1]) : 1;
			GameObject next = null;
			for (int c = 0; c < cur.transform.childCount && next == null; c++)
			{
				Transform child = cur.transform.GetChild(c);
				if (child.name == nameAt[0] && child.gameObject.activeInHierarchy && --want == 0) next = child.gameObject;
			}
			cur = next;
		}
		return cur;
	}

	static void Print(Transform t, string path, StringBuilder sb)
	{
		sb.Append(path);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) sb.Append("  label=\"").Append(label.text).Append('"');
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null) sb.Append("  sprite=").Append(sprite.spriteName).Append(sprite.enabled ? "" : " (disabled)");
		// A model's texture (TouchRotate, which a drag turns): the model and its turn about its Y axis.
		Core.MVC.TouchRotate turn = t.GetComponent<Core.MVC.TouchRotate>();
		GameObject model = turn == null ? null : (GameObject)typeof(Core.MVC.TouchRotate).GetField("m_TargetObj", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(turn);
		if (model != null) sb.Append("  model=").Append(model.name).Append(" turned=").Append(Mathf.RoundToInt(model.transform.localEulerAngles.y));
		sb.AppendLine();
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (child.gameObject.activeSelf) Print(child, path + "/" + child.name, sb);
		}
	}
}
