/*
 * Runs the settings tab that lists card backs. Awake binds the item container and, on pad devices,
 * changes the panel clip region. Each Show syncs any new items into the grid and then highlights
 * the item for the saved card-back id. Selecting an item, by a click or after a hidden-shop
 * purchase, moves the highlight and stores the new id in app settings.
 */
using UnityEngine;
using Klondike;

public class PageBackUI : MonoBehaviour , EuiTabCtrlPageInterface
{
    public UIGrid grid;
    public GameObject itemPrefab;
    public UIPanel panel;

    private CardBackItemUI currentItem;
 
    private BackItemContainer container = new BackItemContainer();

    void Awake()
    {
        container.OnInit(this);
        if (AppLayoutMgr.Inst.isPadDev)
        {
            Vector4 cr = panel.baseClipRegion;
            // The w component of the clip region is its height, set to 520 on pad devices.
            cr.w = 520;
            panel.baseClipRegion = cr;
        }
    }
    void OnDestroy()
    {   container.OnRelease();  }

    void Start()
    {   
    }
    public void SetPageActive(bool active)
    {
         if (active)
         {   Show(); }
         else
         {   Hide(); }
    }
 
    private void CurrentInit()
    {
        for (int i = 0; i < container.items.Count; i++)
        {
            container.items[i].SetSelect(false);
        }
        int idx = (int)AppSettingMgr.Inst.data.cardBack;
        // currentItem is cleared so SetCurrentItem does not deselect an old item, since the loop
        // above already cleared every flag. If the saved id has no widget, nothing is highlighted.
        currentItem = null;
        SetCurrentItem(container.FindItemUI(idx));
    }
    private void SetCurrentItem(CardBackItemUI item)
    {
        if (currentItem != null)
        {   currentItem.SetSelect(false);   }

        currentItem = item;
        if (currentItem != null)
        {   currentItem.SetSelect(true);   }
    }
    private void Show()
    {
        gameObject.SetActive(true);
        Flush();
        CurrentInit();
    }

    public void Flush()
    {
        if (container.DoSync())
        {   grid.Reposition();  }
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }
    private void OnChangeCardBack(uint idx)
    {
        AppSettingMgr.Inst.data.ChangeCardBack(idx);
    }
    public void OnSelectCardBack(CardBackItemUI itemSel)
    {
        // Picking the item that is already selected does nothing, so there is no settings change
        // and no click sound.
        if (currentItem == itemSel)
        {  return; }
        SetCurrentItem(itemSel);
        OnChangeCardBack((uint)currentItem.cardNode.id);
        KlondikeAudioMgr.Inst.PlayClick();
    }
    public void OnSelectCardNode(CardBackNode node)
    {
        CardBackItemUI item = container.FindItemUI(node.id);
        OnSelectCardBack(item);
    }
}
