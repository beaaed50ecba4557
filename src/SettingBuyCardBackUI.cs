/*
 * Runs the shared confirmation dialog for buying a card back. Show loads the back's atlas, fills
 * the sprite, stars and price, and stores the caller's callback. Buy runs the purchase and then
 * closes. Cancel and Close only close, which releases the atlas and clears the node and callback.
 */
using UnityEngine;
using Klondike;


public class SettingBuyCardBackUI : MonoBehaviour
{
    
    public GameObject btnCancle;
    public GameObject btnBuy;
    public GameObject btnClose;

    public UISprite cardBackSprite;
    public UILabel starLabel;
    public UILabel priceLabel;

    private CardBackNode node;
    private BuyFinishCallback buyFinish;
    private BackAtlasProxy backProxy = new BackAtlasProxy();

    /// <summary>
    /// The callback is only ever called with true; a failed purchase or a cancel never calls it.
    /// </summary>
    public delegate void BuyFinishCallback(bool success);

    void Start()
    {
        UIEventListener.Get(btnClose).onClick = OnClickCancle;
        UIEventListener.Get(btnCancle).onClick = OnClickCancle;
        UIEventListener.Get(btnBuy).onClick = OnClickBuy;
    }
    private void OnInitUI()
    {
        cardBackSprite.atlas = backProxy.atlas;
        cardBackSprite.spriteName = node.config.sprite;
        starLabel.text =  CardBackConfig.GetStarString(node.config.star);
        priceLabel.text = node.config.price.ToString();
    }

    public void Show(CardBackNode cb , BuyFinishCallback func)
    {
        buyFinish = func;
        gameObject.SetActive(true);
        backProxy.OnInitAtlas(cb.config.atlas);
        node = cb;
        OnInitUI();
    }
    private void CloseUI()
    {
        backProxy.CleanAtlas();
        buyFinish = null;            
        node = null;
        gameObject.SetActive(false);   
    }
    void OnClickCancle(GameObject obj)
    {
        CloseUI();
        KlondikeAudioMgr.Inst.PlayClick();
    }

    void OnClickBuy(GameObject obj)
    {
        // DoBuyIt must run before CloseUI, which clears the node and the callback. The coin sound
        // plays whether or not the purchase went through.
        DoBuyIt();
        CloseUI();
        KlondikeAudioMgr.Inst.SysPlayCoins();
    }
    void DoBuyIt()
    {
        // Nothing else changes if moving the node into the owned list fails. Otherwise the back is
        // marked as owned, the price is subtracted, and both settings and money are saved before
        // the callback runs.
        bool isSuccess = PlayerData.Inst.backCard.MoveCardBackNodeToOwns(node);
        if (!isSuccess)
        {   return; }
        AppSettingData.Inst.ChangeBackState(node.id , 1);
        AppMoneyData.Inst.SubMoney((uint)node.config.price);
        AppSettingMgr.Inst.Save();
        AppMoneyMgr.Inst.Save();
        if (buyFinish != null)
        {   buyFinish(true); }
    }

}
