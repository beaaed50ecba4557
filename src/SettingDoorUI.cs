/*
 * Shows a door icon on the back and face tabs that leads to the hidden shop. Three clicks on the
 * closed door, each within half a second of the previous one, start a 0.2-second opening. The door
 * then stays open for 3.5 seconds. A click while it is open opens the shop page for the active tab
 * and closes the door. Update runs all the timers. OnPageActive hides the door on tab 0 and resets
 * it on any other tab.
 */
using UnityEngine;
using Klondike;


public class SettingDoorUI : MonoBehaviour
{
    enum DoorState
    {
        Close = 0 ,
        Opening ,
        Open ,
    }
    private const string cCloseIcon ="door_close";
    private const string cOpenIcon ="door_open";

    public UISprite doorIcon;
    private DoorState state = DoorState.Close;
    private int clickCount = 0;
    private float waitTime;

    private void OnResetDoorVar()
    {
        clickCount = 0;
        // -1 means there is no click window running.
        waitTime = -1;
    }

    private void InitSetting()
    {
        OnResetDoorVar();
        CloseDoor();
    }
    private void ResetUI()
    {
        if (state == DoorState.Close)
        {
            doorIcon.spriteName = cCloseIcon;
        }
        else
        {
            doorIcon.spriteName = cOpenIcon;
        }
    }
    
    private void CloseDoor()
    {
        state = DoorState.Close;
        OnResetDoorVar();
        ResetUI();
    }
    private void OpeningDoor()
    {
        KlondikeAudioMgr.Inst.SysPlayOpenDoor();
        state = DoorState.Opening;
        waitTime = 0.2f;
        ResetUI();
    }
    private void OpenDoor()
    {
        state = DoorState.Open;
        waitTime = 3.5f;
        ResetUI();
    }

    private void Update()
    {
        if (state == DoorState.Close)
        {
            // In the Close state the timer is the click window, and when it runs out the click
            // count resets. For example, clicks at 0, 0.3 and 0.6 seconds open the door, but a
            // 0.6-second pause after the second click starts the count again.
            if (waitTime <= 0)
            {  return; }
            waitTime -= Time.deltaTime;
            if (waitTime <= 0)
            {   OnResetDoorVar();   }
        }
        else if (state == DoorState.Opening)
        {
            waitTime -= Time.deltaTime;
            // The Opening state lasts about 0.2 seconds before it turns into Open.
            if (waitTime < 0)
            {
                OpenDoor();
            }
        }
        else if (state == DoorState.Open)
        {
            waitTime -= Time.deltaTime;
            // The door closes by itself about 3.5 seconds after opening if it is not clicked.
            if (waitTime < 0)
            {
                CloseDoor();   
            }
        }
    }

    void Start()
    {
        UIEventListener.Get(doorIcon.gameObject).onClick = OnClickDoor;
    }

    private int currentActivePageIdx = -1;
    public void OnPageActive(int idx)
    {
        currentActivePageIdx = idx;
        if (idx == 0)
        {   Hide(); }
        else
        {   Show(); }
    }
    private void Hide()
    {
        gameObject.SetActive(false);
    }
    private void Show()
    {
        InitSetting();
        gameObject.SetActive(true);
    }

    private void OnClickDoor(GameObject obj)
    {
        if (state == DoorState.Open)
        {
           EnterDoor();
           return; 
        }
        // Clicks during the opening delay are ignored.
        if (state == DoorState.Opening)
        {  return; }
        if (state == DoorState.Close)
        {
            waitTime = 0.5f;   
            clickCount++;
            KlondikeAudioMgr.Inst.SysPlayKickDoor();
            if (clickCount >= 3)
            {
                OpeningDoor();
                return;   
            }
        }
    }

    private void EnterDoor()
    {
        // Tab 1 opens the card-back shop and tab 2 the face shop; other tabs open nothing, and the
        // door closes in every case.
        if (currentActivePageIdx == 1)
        { SettingUI.Inst.blackShopUI.ShowBack(); }
        else if (currentActivePageIdx == 2)
        { SettingUI.Inst.blackShopUI.ShowFace();   }
        CloseDoor();
        KlondikeAudioMgr.Inst.SysPlayAcquire();
    }
}
