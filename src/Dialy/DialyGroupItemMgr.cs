/*
 * Owns the four managers of the day grid, creating them in order and releasing them in reverse.
 */
using UnityEngine;

namespace Dialy {
    public class DialyGroupItemMgr {
        private static DialyGroupItemMgr _inst = null;

        ItemCreater itemCreater;
        ItemContainer itemContainer;
        ItemLayoutMgr itemLayoutMgr;
        ItemStateMgr itemStateMgr;

        public static DialyGroupItemMgr Inst {
            get { return _inst; }
        }

        /// <summary>
        /// Each sub-manager sets its own static Inst in its OnInit.
        /// </summary>
        public void OnInit() {
            _inst = this;
            itemCreater = new ItemCreater();
            itemCreater.OnInit();

            itemContainer = new ItemContainer();
            itemContainer.OnInit();

            itemLayoutMgr = new ItemLayoutMgr();
            itemLayoutMgr.OnInit();

            itemStateMgr = new ItemStateMgr();
            itemStateMgr.OnInit();
        }

        public void OnRelease() {
            itemStateMgr.OnRelease();
            itemLayoutMgr.OnRelease();
            itemContainer.OnRelease();
            itemCreater.OnRelease();
            _inst = null;
        }

        public void OnSettingInit() {
            // Layout comes first because the container places and sizes each new item from it. The
            // state manager runs last since picking a focus day reads the created items.
            itemLayoutMgr.OnCalcLayout();

            itemContainer.OnSettingInit();

            itemStateMgr.OnSettingInit();
        }
    }
}
