/*
 * Test toggle for Game.isReadyForAppStore: the button shows the flag's state, and pressing it
 * flips the flag.
 */
using UnityEngine;

public class IAPTestScript : MonoBehaviour 
{
    public UIStateToggleBtn tempBtn;
    void Start()
    {
        if(Game.isReadyForAppStore)
        {
            Destroy(this.gameObject);
        }
        Invoke("UpdateButton", 0.1f);
    }
    void UpdateButton()
    {
        if (Game.isReadyForAppStore)
            tempBtn.SetState(1);
        else
            tempBtn.SetState(0);
    }
    void IapTest()
    {
        Game.isReadyForAppStore = !Game.isReadyForAppStore;

        // Reloading the current scene makes every script run Start again with the new flag.
        Application.LoadLevel(Application.loadedLevel);
    }
}
