/*
 * Drives the grid item for one card back on the settings back page. OnSetNode binds the node and
 * page, loads the atlas and draws the item. FlushUI shows the select controls for an owned back,
 * or the price for one not owned. A click on an owned back asks the page to select it. On an
 * unowned back it checks the money balance and opens the purchase dialog. On success it selects
 * the back and redraws it.
 */
using UnityEngine;

public class CardBackItemUI : MonoBehaviour 
{
    public UISprite backSprite;
    public UILabel flagLabel;
    public UILabel moneyLabel;
    public GameObject moneyObject;
    public GameObject selectObject;
    public GameObject selectFlag;

    public CardBackNode cardNode;
    private PageBackUI pageUI;
    private SettingBuyCardBackUI.BuyFinishCallback buyFinishCallback;

    private BackAtlasProxy backProxy = new BackAtlasProxy();

    public void SetSelect(bool sel)
    {
        selectFlag.SetActive(sel);
    }
    private void FlushUI(CardBackNode node)
    {
        // This relies on the atlas already loaded by OnSetNode.
        backSprite.atlas = backProxy.atlas;
        backSprite.spriteName = node.config.sprite;
        flagLabel.text = CardBackConfig.GetStarString(node.config.star);
        if (node.own)
        {
            moneyObject.SetActive(false);
            selectObject.SetActive(true);
        }
        else
        {
            moneyObject.SetActive(true);
            selectObject.SetActive(false);
            moneyLabel.text = node.config.price.ToString();
            moneyLabel.color = Color.white;
        }
    }

    public void OnSetNode(CardBackNode node , PageBackUI page)
    {
        pageUI = page;
        cardNode = node;
        backProxy.CleanAtlas();
        backProxy.OnInitAtlas(node.config.atlas);
        FlushUI(node);
    }

    void OnDestroy()
    {
        backProxy.CleanAtlas();
    }

    void Start()
    {
        buyFinishCallback = OnBuyFinished;
        UIEventListener.Get(gameObject).onClick = OnBtnClick;
    }
    void Update()
    {
    }

    #region Do_Something
    private void OnBuyFinished(bool success)
    {
        if (!success)
        {   return; }
        pageUI.OnSelectCardBack(this);
        // The item is redrawn so it reflects the node's ownership after the purchase.
        FlushUI(cardNode);
    }
    void OnBtnClick(GameObject obj)
    {
        if (cardNode.own)
        {
           pageUI.OnSelectCardBack(this);
           return;
        }
        // When the player is short of money, a tip and an error sound play and no dialog opens.
        if (AppMoneyData.Inst.money < cardNode.config.price )
        {
            string tipText = MultiLanguageOp.Inst.languageContent.GetStatement(10090);
            SettingUI.Inst.tipsUI.ShowTips(tipText);
            KlondikeAudioMgr.Inst.SysPlayError();
            return;
        }
        KlondikeAudioMgr.Inst.PlayDialog();
        SettingUI.Inst.buyCardBackUI.Show(cardNode , buyFinishCallback);
    }
    #endregion
}
