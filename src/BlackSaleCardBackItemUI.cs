/*
 * Drives one offer slot in the hidden shop's card-back page. The parent calls OnInit once, then
 * OnShowSetting with a node to fill and show the slot, or with null to hide it. A click checks the
 * money balance and then opens the shared purchase dialog. When the purchase succeeds, the slot
 * reports the bought node to the parent, forgets it and hides.
 */
using UnityEngine;
using Klondike;

public class BlackSaleCardBackItemUI : MonoBehaviour
{
    public UISprite cardBackSprite;
    public UILabel starLabel;
    public UILabel priceLabel;
    private BlackShopSaleBackUI fatherUI;
    private CardBackNode backNode;
    private SettingBuyCardBackUI.BuyFinishCallback buyFinishCallback;
    private BackAtlasProxy backProxy = new BackAtlasProxy();

    public void OnInit(BlackShopSaleBackUI ui)
    {
        fatherUI = ui;
    }
    public void OnShowSetting(CardBackNode node)
    {
        backNode = node;
        if (node != null)
        {
            InitUI();
            Show();
        }
        else
        {
            Hide();   
        }
    }

    private void OnDestroy()
    {
        backProxy.CleanAtlas();
    }
    private void InitUI()
    {
        // The previous node's atlas is released before the new one loads, so a reused slot does
        // not keep the old atlas.
        backProxy.CleanAtlas();
        backProxy.OnInitAtlas(backNode.config.atlas);
        cardBackSprite.atlas = backProxy.atlas;
        cardBackSprite.spriteName = backNode.config.sprite;
        starLabel.text =  CardBackConfig.GetStarString(backNode.config.star);
        priceLabel.text = backNode.config.price.ToString();
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }
    private void Show()
    {
        gameObject.SetActive(true);
    }

    void Start()
    {
        buyFinishCallback = OnBuyFinished;
        UIEventListener.Get(gameObject).onClick = OnClickIt;
    }

    void OnClickIt(GameObject obj)
    {
        // When the player has too little money, only a localized tip is shown and the purchase
        // dialog is not opened.
        if (AppMoneyData.Inst.money < backNode.config.price )
        {
            string tipText = MultiLanguageOp.Inst.languageContent.GetStatement(10090);
            SettingUI.Inst.tipsUI.ShowTips(tipText);
            return;
        }
        SettingUI.Inst.buyCardBackUI.Show(backNode , buyFinishCallback);
    }
    private void OnBuyFinished(bool success)
    {
        if (!success)
        {   return;     }
        fatherUI.OnBuyItem(backNode);
        // The node is cleared only after the parent has been notified, because OnBuyItem needs it.
        backNode = null;
        Hide();
    }

}
