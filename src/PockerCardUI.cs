/*
 * NGUI view of one card, linked to its PockerCardLogic. FlushAppear reads the logic's face-down
 * flag and picks the back or face sprite from KlondikeSkinMgr. It also turns the card 180 degrees
 * about Y when it is face down. SetLayer and SetPockerSize keep the edge highlight in step with
 * the main sprite.
 */
using UnityEngine;
using Klondike;

//实际的卡牌成型的预制物
public class PockerCardUI : MonoBehaviour
{
    //所有物体基础层级为10
    const int cBaseLayer = 10;

    public PockerEdgeFxUI pockerEdgeFxUI;
    public UISprite pockerSprite;
    public PockerCardLogic logic;

    bool isBack;

    public void OnInit()
    {
        gameObject.SetActive(true);

        //一开始卡牌的边缘突出显示效果是隐藏的
        pockerEdgeFxUI.gameObject.SetActive(false);
        SetPockerSize(KlondikeLayout.Inst.pockerWidth, KlondikeLayout.Inst.pockerHeight);
    }
    public void SetLayer(int lay)
    {
        // Each layer owns three depths: layer 65 puts the edge at 196 and the card sprite at 197,
        // so the edge stays under its own card and above any card on a lower layer.
        int realLayer = lay * 3;
        int backLayer = realLayer + 1;
        int frontLayer = realLayer + 2;

        //设置正面显示面板层级
        pockerSprite.depth = frontLayer;
        pockerEdgeFxUI.SetLayer(backLayer);
    }
    public void AdapterLogic(PockerCardLogic lc)
    {
        logic = lc;
    }
    public void SetPockerSize(float w, float h)
    {
        pockerSprite.width = (int)w;
        pockerSprite.height = (int)h;

        //按基准宽度计算边缘显示的缩放比例
        float rate = w / PockerSizeCfg.cBasePockerWidth;
        pockerEdgeFxUI.SetSize(rate);
    }
    public void SetPosition(Vector3 pos)
    {
        this.transform.localPosition = pos;
    }

    void Start()
    {

    }
    void Update()
    {

    }

    //根据花色和点数得到卡牌图片名
    string GetPockerSpriteName(PockerCardLogic.Suit suit, int value)
    {
        string suitName = string.Empty;
        if (suit == PockerCardLogic.Suit.Spades) {
            suitName = "b";
        } else if (suit == PockerCardLogic.Suit.Hearts) {
            suitName = "r";
        } else if (suit == PockerCardLogic.Suit.Plum) {
            suitName = "m";
        } else if (suit == PockerCardLogic.Suit.Square) {
            suitName = "f";
        }
        return string.Format("{0}{1:D2}", suitName, value);
    }

    //刷新外观，包括图片和翻转
    public void FlushAppear()
    {
        isBack = logic.isBack;
        FlushCardSprite();
        FlushCardRotate();
    }
    public void FlushCard(bool back)
    {
        isBack = back;
        FlushCardSprite();
        FlushCardRotate();
    }
    void FlushCardSprite()
    {
        UIAtlas atlas = KlondikeSkinMgr.Inst.GetCardFaceAtlas();
        if (isBack) {
            pockerSprite.atlas = KlondikeSkinMgr.Inst.GetCardBackAtlas();
            pockerSprite.spriteName = KlondikeSkinMgr.Inst.GetCardBackSpriteName();
        } else {
            //当logic的isback改变了之后，就会进来切换一下正反
            pockerSprite.atlas = atlas;
            pockerSprite.spriteName = KlondikeSkinMgr.Inst.GetCardFaceSpriteName(logic.suit, logic.value);
        }
        // The edge always uses the face atlas, even for a face-down card.
        pockerEdgeFxUI.SetAtlas(atlas);
    }
    void FlushCardRotate()
    {
        if (isBack) {
            this.transform.localEulerAngles = new Vector3(0, 180, 0);
        } else {
            this.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
    }
    public void SwitchPicture()
    {
        // Toggles only the sprite; the rotation stays until FlushCardRotate or a full flush runs.
        isBack = !isBack;
        FlushCardSprite();
    }
    public void SetAppear()
    {
        FlushAppear();
    }
}
