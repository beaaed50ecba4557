/*
 * Runs the card-back page of the hidden shop. On each Show it builds up to two offers from the
 * player's black list, but only when no offers remain from before. It then fills the fixed slot
 * widgets in order and hides any spare slots. A purchase removes that offer and selects the bought
 * back on the settings back page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Klondike;

public class BlackShopSaleBackUI : MonoBehaviour
{
    public BlackSaleCardBackItemUI[] items;
    public SettingBlackShopUI blackShopUI;
    public PageBackUI pageBackUI;
    public List<CardBackNode> nodes = new List<CardBackNode>();
	// Use this for initialization
    void Awake()
    {
        OnInit();   
    }
    private void OnInit()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].OnInit(this);
        }
    }
    private void BuildSellList()
    {
        if (nodes.Count > 0)
        {   return; }
        if (PlayerData.Inst.backCard.blacks.Count == 0)
        {   return; }
        // The first offer is picked at random and the second is the next entry, wrapping around.
        // For example, with 5 entries a seed of 12 gives indices 2 and 3, and a seed of 9 gives 4
        // and 0.
        int seed = UnityEngine.Random.Range(0, UInt16.MaxValue);
        int idx = seed % PlayerData.Inst.backCard.blacks.Count;
        CardBackNode node = PlayerData.Inst.backCard.blacks[idx];
        nodes.Add(node);
        // With one or two entries in the list, only a single offer is made.
        if (PlayerData.Inst.backCard.blacks.Count <= 2)
        {   return; }
        idx++;
        if (idx >= PlayerData.Inst.backCard.blacks.Count)
        {   idx = 0; }
        node = PlayerData.Inst.backCard.blacks[idx];
        nodes.Add(node);
    }
    private void OnShowSetting()
    {
        int i = 0;
        // Each offer needs its own slot widget, and nodes holds at most two entries.
        for (; i < nodes.Count; i++)
        {
            items[i].OnShowSetting(nodes[i]);
        }
        for (; i < items.Length ; i++)
        {
            items[i].OnShowSetting(null);
        }
    }
    public void Show()
    {
        gameObject.SetActive(true);
        BuildSellList();
        OnShowSetting();
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnBuyItem(CardBackNode node)
    {
        // The offer is removed first, then the greeting changes and the back page syncs so the
        // bought back has a widget before it is selected.
        nodes.Remove(node);
        blackShopUI.OnAfterBuy();
        pageBackUI.Flush();
        pageBackUI.OnSelectCardNode(node);
    }
}
