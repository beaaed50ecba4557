/*
 * Holds one card's state: suit, value, face-down flag, owning zone, and a logical position, layer
 * and visibility kept apart from its PockerCardUI. The Logic_ and SetLogic setters change state
 * only. SetBackFlag, SetPosition, SetLayer, Show and Hide also push the change to the UI.
 * FlushAppearUpdate copies the logical visibility, position, face and layer onto the UI in one
 * step.
 */
using UnityEngine;

namespace Klondike
{
    public class PockerCardLogic
    {
        /// <summary>
        /// Declaration order gives indices 0 to 3, which other code uses to index arrays of size
        /// cSuitCount.
        /// </summary>
        public enum Suit
        {
            Spades,  //黑桃
            Hearts,  //红心
            Plum,    //梅花
            Square   //方块
        };
        /// <summary>
        /// Must match the number of Suit members, since casting a suit to int indexes arrays of
        /// this size.
        /// </summary>
        public const int cSuitCount = 4;
        public ZoneBase zone;

        private Suit _suit;
        private int _value;
        private bool _isBack;//判断是正面还是反面    
        private int layer;
        public PockerCardUI cardUI;

        private Vector3 logicPosition;
        private bool islogicShow = true;

        public PockerCardLogic()
        {
        }
        /// <summary>
        /// Spades and Plum form one color, Hearts and Square the other: Hearts with Square returns
        /// true, Spades with Hearts returns false.
        /// </summary>
        public static bool IsSuitSameColor(Suit s1, Suit s2)
        {
            //方片或者红心是一个颜色--梅花黑桃是一个颜色
            if (s1 == Suit.Spades || s1 == Suit.Plum) {
                if (s2 == Suit.Spades || s2 == Suit.Plum) {
                    return true;
                } else {
                    return false;
                }
            }

            if (s2 == Suit.Spades || s2 == Suit.Plum) {
                return false;
            } else {
                return true;
            }
        }
        public bool IsSuitRed()
        {
            if (_suit == Suit.Hearts || _suit == Suit.Square) {
                return true;
            }
            return false;
        }
        public Suit suit {
            get {
                return _suit;
            }
        }
        public int value {
            get {
                return _value;
            }
        }
        public bool isBack {
            get {
                return _isBack;
            }
        }
        /// <summary>
        /// Copies suit, value, face flag, zone and logical position; layer, visibility and cardUI
        /// stay as they were.
        /// </summary>
        public void CopyData(PockerCardLogic src)
        {
            _suit = src.suit;
            _value = src.value;
            _isBack = src.isBack;
            zone = src.zone;
            logicPosition = src.logicPosition;
        }
        //这里的value值1,就是A，2是2......11是J,12,是Q,13就是K
        public static PockerCardLogic Create(Suit suit, int value, PockerCardUI ui)
        {
            PockerCardLogic plogic = new PockerCardLogic();
            plogic._suit = suit;
            plogic._value = value;
            // Cards start face down at the origin, and the UI is linked back to this logic before
            // its OnInit runs.
            plogic._isBack = true;
            plogic.cardUI = ui;
            plogic.cardUI.AdapterLogic(plogic);
            plogic.cardUI.OnInit();

            plogic.logicPosition = Vector3.zero;//初始逻辑数据的位置是的（0,0,0）

            return plogic;
        }


        public void SetLogicBackFlag(bool back)
        {
            _isBack = back;//只设置逻辑上的正反面标识，不刷新外观
        }
        public void SetBackFlag(bool back)
        {
            _isBack = back;
            cardUI.FlushAppear();
        }
        public Vector3 GetLogicPosition()
        {
            return logicPosition;
        }
        public void SetLogicPosition(Vector3 pos)
        {
            logicPosition = pos;
        }
        public void SetPosition(Vector3 pos)
        {
            SetLogicPosition(pos);
            cardUI.SetPosition(pos);
        }
        public void SetAppearPosition(Vector3 pos)
        {
            cardUI.SetPosition(pos);
        }
        public Vector3 GetAppearPosition()
        {
            return cardUI.transform.localPosition;
        }
        //牌在显示位置的矩形(左下, 右上), 拖动时只有显示位置在动
        public void GetPockerRect(out Vector3 bottomLeft, out Vector3 topRight)
        {
            ZoneBase.GetCardRect(GetAppearPosition(), out bottomLeft, out topRight);
        }

        public int GetLogicLayer()
        {
            return layer;
        }
        public void SetLogicLayer(int lay)
        {
            layer = lay;
        }
        public void SetLayer(int lay)
        {
            layer = lay;

            // The layer is still applied to the UI; the error only flags a direct UI change made
            // while appearance updates are off.
            if (!KlondikeAppearMgr.Inst.needUpdate) {
                //外观不在刷新时直接设置外观层级，可能与逻辑不一致
                Debug.LogError("set lay may wrong");
            }
            cardUI.SetLayer(lay);
        }
        public void SetAppearLayer(int lay)
        {
            cardUI.SetLayer(lay);
        }


        //Hide是同时隐藏逻辑和外观的方法，只需要隐藏其一时，使用Logic_Hide或Appear_Hide
        public void Logic_Hide()
        {
            islogicShow = false;
        }
        public void Logic_Show()
        {
            islogicShow = true;
        }
        public void Appear_Hide()
        {
            cardUI.gameObject.SetActive(false);
        }
        public void Appear_Show()
        {
            cardUI.gameObject.SetActive(true);
        }
        public void Hide()
        {
            islogicShow = false;
            cardUI.gameObject.SetActive(false);
        }
        public void Show()
        {
            islogicShow = true;
            cardUI.gameObject.SetActive(true);
        }
        public void FlushAppearUpdate()
        {
            // Hidden cards are only deactivated; their position, face and layer are applied on a
            // later flush once they are shown.
            cardUI.gameObject.SetActive(islogicShow);
            if (islogicShow) {
                SetAppearPosition(GetLogicPosition());
                cardUI.FlushAppear();
                // PockerCardUI.SetLayer spreads each layer over three depths, so layer 65 becomes
                // sprite depth 197.
                cardUI.SetLayer(this.layer);//把逻辑层级应用到外观
            }
        }
    }
}
