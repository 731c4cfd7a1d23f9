/*
 * Keeps one UIButton2 in the list pressed and the rest normal, like radio buttons; Reset refills
 * the list from all child buttons, inactive ones included.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIToggleComponent : MonoBehaviour
{
	[SerializeField]
	private List<UIButton2> Toggles = new List<UIButton2>(2);

	void Reset()
	{
		UIButton2[] btns = gameObject.GetComponentsInChildren<UIButton2>(true);
		Toggles = new List<UIButton2>(btns.Length);
		for(int i=0; i<btns.Length; ++i)
		{
			Toggles.Add(btns[i]);
		}
	}

	public void SetToggle(int Index)
	{
		// An index at or past the count leaves every button unchanged; a negative index matches
		// none, so all buttons become normal.
		if( Toggles.Count <= Index)
			return;

		for(int i=0; i<Toggles.Count; ++i)
		{

			if (i ==  Index)
			{
				Toggles[i].SetAllPressed();
				Toggles[i].SetState(UIButtonColor.State.Pressed, false);
			}
			else
			{
				Toggles[i].SetAllNormal();
				Toggles[i].SetState(UIButtonColor.State.Normal, false);
			}
		}
	}

}
