/*
 * Drives a full-screen fade panel. On scene start it loads saved game values, sets the camera
 * aspect, unblocks UI input and then slides the panel back to reveal the scene; other code calls
 * its methods to play the panel's transitions.
 */
using UnityEngine;

public class FaderScript : MonoBehaviour 
{
	public static FaderScript instance;
	internal UIPanel faderPanel;
	
	
	public Camera[] cameras;
	public float fadeOutTime = 0.5f;
	void Awake()
	{
		instance = this;
		 faderPanel = GetComponent<UIPanel> ();
		// Awake runs before any Start in the loaded scene, so the saved values are ready for other
		// scripts' Start methods.
		Game.LoadGameSettings();
	}
	void Start()
	{
		for(int i = 0 ; i < cameras.Length ; i++)
		{
			cameras[i].aspect =1.5f;
		}
		
		UIManager.instance.blockInput = false;
		EtceteraBinding.hideActivityView();
		faderPanel.transitions.list[1].animParams[0].duration = fadeOutTime;
		transform.renderer.enabled = true;
			Invoke ("SendFaderBack" , 0.1f);
	}
	
	void SendFaderBack()
	{
		faderPanel.StartTransition( UIPanelManager.SHOW_MODE.BringInBack );
	}
	
	internal void DismissForward()
	{
			faderPanel.StartTransition(UIPanelManager.SHOW_MODE.DismissForward );
	}
	internal void BringItForward()
	{
		faderPanel.StartTransition( UIPanelManager.SHOW_MODE.BringInForward );
	}
	
	internal void BringItBack()
	{
		faderPanel.StartTransition( UIPanelManager.SHOW_MODE.BringInBack );
	}
	
	
}
