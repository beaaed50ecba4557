/*
 * Keeps one card-back item widget per card-back id for the back page. DoSync walks the player's
 * owned list and then the shop list. For each id not yet in the map, it creates a widget under the
 * page grid. It reports whether anything was added, so the page repositions the grid only then.
 * Widgets are added here but never removed.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackItemContainer
{
    private PageBackUI pageUI;
 
    /// <summary>
    /// items keeps creation order for looping, and maps gives lookup by id; AddItemUI fills both.
    /// </summary>
    public List<CardBackItemUI> items = new List<CardBackItemUI>();
    private Dictionary<int ,CardBackItemUI> maps = new Dictionary<int ,CardBackItemUI>();

    public void OnInit(PageBackUI ui)
    {
        pageUI = ui;
    }
    public void OnRelease()
    {

    }

    public bool DoSync()
    {
        bool isChange = false;
        List<CardBackNode> nodes = PlayerData.Inst.backCard.owns;
        for (int i = 0; i < nodes.Count; i++)
        {
            // An id that is in both lists gets a single widget, built from the owned entry because
            // that list is walked first.
            if (FindItemUI(nodes[i].id) == null)
            {
                AddItemUI(nodes[i]);
                isChange = true;   
            }
        }
        nodes = PlayerData.Inst.backCard.shops;
        for (int i = 0; i < nodes.Count; i++)
        {
            if (FindItemUI(nodes[i].id) == null)
            {
                AddItemUI(nodes[i]);
                isChange = true;   
            }
        }
        return isChange;
    }
    public CardBackItemUI FindItemUI(int id)
    {
        if (maps.ContainsKey(id))
        {   return maps[id]; }
        return null;
    }

    #region Create
    private CardBackItemUI CreateItem(CardBackNode node)
    {
        GameObject obj = GameObject.Instantiate(pageUI.itemPrefab);
        CardBackItemUI item = obj.GetComponent<CardBackItemUI>();
        item.OnSetNode(node, pageUI);
        return item;
    }
    private void AddItemUI(CardBackNode node)
    {
        CardBackItemUI item = CreateItem(node);
        items.Add(item);
        maps[node.id] = item;
        item.transform.SetParent(pageUI.grid.transform);
        // SetParent keeps the world transform by default, so the local scale is reset to one after
        // parenting.
        item.transform.localScale = Vector3.one;
    }
    #endregion

}
