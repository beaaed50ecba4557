/*
 * Loads the day cell prefab from Resources at OnInit and makes new cells from it. Each copy is
 * parented under the given transform, shows its day number, and is linked both ways to a new
 * DialyItemLogic.
 */
using UnityEngine;

namespace Dialy {
    public class ItemCreater {
        private static ItemCreater _inst = null;

        private const string dayItemUIPath = "Prefab/Dialy/dayItemUI";
        private GameObject prefabDayItemUI;

        public static ItemCreater Inst {
            get { return _inst; }
        }

        public void OnInit() {
            _inst = this;
            prefabDayItemUI = Resources.Load<GameObject>(dayItemUIPath);
        }

        public void OnRelease() {
            _inst = null;
        }

        DialyItemUI CreateDayItemUI(Transform parent, int day) {
            GameObject obj = GameObject.Instantiate(prefabDayItemUI);
            var dialyItemUI = obj.GetComponent<DialyItemUI>();

            dialyItemUI.transform.SetParent(parent);
            // Scale is reset after reparenting, which keeps the world transform by default and so
            // can change the local scale.
            dialyItemUI.transform.localScale = new Vector3(1f, 1f, 1f);
            dialyItemUI.textLabel.text = day.ToString();
            dialyItemUI.gameObject.SetActive(true);

            return dialyItemUI;
        }

        public DialyItemLogic CreateItem(Transform parent, int day, int week) {
            DialyItemLogic item = new DialyItemLogic();
            item.day = day;
            item.week = week;
            // Starts unfinished; ItemContainer sets the saved state afterwards.
            item.isFinished = false;

            item.ui = CreateDayItemUI(parent, day);
            item.ui.logic = item;
            return item;
        }
    }
}
