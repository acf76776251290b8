// Stands in for the EZ GUI plug-in: buttons, toggles, a slider, scroll lists and panels keep the
// state that the scripts set, so that the host can show it. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public enum CONTROL_STATE { NORMAL, PRESSED }
	public CONTROL_STATE controlState;
	public void SetControlState(CONTROL_STATE state) => controlState = state;
}

public class UIStateToggleBtn : MonoBehaviour
{
	public int StateNum;
	public void SetState(int state) => StateNum = state;
}

public class UISlider : MonoBehaviour
{
	public float Value;
}

public class UIListItem : MonoBehaviour { }

public class UIScrollList : MonoBehaviour
{
	List<GameObject> items = new List<GameObject>();

	public void AddItem(GameObject item)
	{
		item.transform.parent = transform;
		item.transform.localPosition = new Vector3(0, -items.Count, 0);
		items.Add(item);
	}

	public UIListItem CreateItem(GameObject prefab, string text)
	{
		var item = (GameObject)Instantiate(prefab);
		AddItem(item);
		return item.GetComponent<UIListItem>();
	}

	public void ClearList(bool destroy)
	{
		if (destroy) items.ForEach(Destroy);
		items.Clear();
	}
}

public class UIPanelManager
{
	public enum SHOW_MODE { BringInForward, BringInBack, DismissForward, DismissBack }
}

public class UIPanel : MonoBehaviour
{
	[Serializable] public class AnimParams { public float duration = 0.5f; }
	[Serializable] public class Transition { public AnimParams[] animParams = { new AnimParams() }; }
	[Serializable] public class Transitions { public Transition[] list = { new Transition(), new Transition(), new Transition(), new Transition() }; }

	public Transitions transitions = new Transitions();
	/// <summary>The transition last started; its duration is not waited for.</summary>
	public string shown = "";
	public void StartTransition(UIPanelManager.SHOW_MODE mode) => shown = mode.ToString();
}

public class UIManager : MonoBehaviour
{
	public static UIManager instance;
	public bool blockInput;
	void Awake() => instance = this;
}
