/*
 * Makes cards: OnInit loads the card prefab from Resources, and CreatePocker instantiates it under
 * a parent and wraps it in a new PockerCardLogic.
 */
using UnityEngine;

namespace Klondike
{
    //卡牌外观资源在Resources/Prefab/pockerCardUI
    public class PockerCreater
    {
        private static PockerCreater _inst = null;
        const string pockerUIPath = "Prefab/pockerCardUI";

        GameObject prefabPockerUI;

        public PockerCreater() { }
        public static PockerCreater Inst
        {
            get
            {
                return _inst;
            }
        }
        public void OnInit()
        {
            // Resources.Load returns null when no prefab exists at that path, and Instantiate
            // would then fail.
            prefabPockerUI = Resources.Load<GameObject>(pockerUIPath);
            _inst = this;
        }
        public void OnRelease()
        {
            _inst = null;
        }
        public void OnReset()
        {
        }


        PockerCardUI GetPockerUI(Transform parent)
        {
            GameObject card = Object.Instantiate<GameObject>(prefabPockerUI);
            PockerCardUI pockerUI = card.GetComponent<PockerCardUI>();
            // SetParent keeps the world transform by default, which can change the local scale, so
            // the scale is reset to 1 next.
            pockerUI.transform.SetParent(parent);
            // The new object starts inactive; PockerCardUI.OnInit, reached through
            // PockerCardLogic.Create, activates it again.
            pockerUI.gameObject.SetActive(false);
            pockerUI.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            return pockerUI;
        }

        //这里的value值1,就是A，2是2......11是J,12,是Q,13就是K
        public PockerCardLogic CreatePocker(Transform parent, PockerCardLogic.Suit suit, int value)
        {
            //创建卡牌的UI外观
            PockerCardUI pockerUI = GetPockerUI(parent);

            //使用卡牌外观创建卡牌的逻辑数据
            PockerCardLogic pockerLogic = PockerCardLogic.Create(suit, value, pockerUI);

            return pockerLogic;
        }
    }
}
