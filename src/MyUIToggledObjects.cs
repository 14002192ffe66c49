/*
 * Shows or hides GameObject lists in step with the MyUIToggle on the same object. Awake moves the
 * legacy single target into one of the two lists and subscribes Toggle to the toggle's onChange.
 * Toggle and F_SetToggle activate one list and deactivate the other, and both do nothing while
 * this component is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/MyUIToggled Objects")]
public class MyUIToggledObjects : MonoBehaviour
{
	public List <GameObject> activate;
	public List <GameObject> deactivate;

	// Legacy functionality support (for backwards compatibility)
	[SerializeField][HideInInspector] GameObject target;
	[HideInInspector][SerializeField] bool inverse = false;
	
	void Awake ()
	{
		if (target != null)
		{
			// The legacy target is used only when both lists are empty; otherwise it is cleared.
			if (activate.Count == 0 && deactivate.Count == 0)
			{
				if (inverse)
				{
					deactivate.Add(target);
				}
				else
				{
					activate.Add(target);
				}
			}
			else
			{
				target = null;
			}
		}
		
		// This requires a MyUIToggle on the same GameObject, because a null toggle throws when its
		// onChange is read.
		MyUIToggle toggle = GetComponent<MyUIToggle>();
		EventDelegate.Add(toggle.onChange, Toggle);
	}

	public void Toggle ()
	{
		// The state comes from the static MyUIToggle.current, not from the local toggle.
		bool state = MyUIToggle.current.value;
		if( enabled == true )
		{
			for (int i = 0; i < activate.Count; ++i) Set(activate[i], state);
			for (int i = 0; i < deactivate.Count; ++i) Set(deactivate[i], !state);
		}
	}

	public void F_SetToggle(bool bActivate)
	{
		if( enabled == true )
		{
			for (int i = 0; i < activate.Count; ++i) Set(activate[i], bActivate);
			for (int i = 0; i < deactivate.Count; ++i) Set(deactivate[i], !bActivate);
		}
	}

	void Set(GameObject go, bool state)
	{
		if (go != null) NGUITools.SetActive(go, state);
	}
}
