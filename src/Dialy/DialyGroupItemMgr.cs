using UnityEngine;

namespace Dialy {
    /// <summary>
    /// Groups the creator, container, layout and state managers for the day items.
    /// </summary>
    public class DialyGroupItemMgr {
        private static DialyGroupItemMgr _inst = null;

        ItemCreater itemCreater;
        ItemContainer itemContainer;
        ItemLayoutMgr itemlayoutMgr;
        ItemStateMgr itemStateMgr;

        public static DialyGroupItemMgr Inst {
            get { return _inst; }
        }

        public void OnInit() {
            _inst = this;
            itemCreater = new ItemCreater();
            itemCreater.OnInit();

            itemContainer = new ItemContainer();
            itemContainer.OnInit();

            itemlayoutMgr = new ItemLayoutMgr();
            itemlayoutMgr.OnInit();

            itemStateMgr = new ItemStateMgr();
            itemStateMgr.OnInit();
        }

        public void OnRelease() {
            itemStateMgr.OnRelease();
            itemlayoutMgr.OnRealse();
            itemContainer.OnRelease();
            itemCreater.OnRelease();
            _inst = null;
        }

        public void OnSettingInit() {
            // Positions are computed first because the container's layout reads them; the state
            // manager runs last because it needs the items.
            itemlayoutMgr.OnCalcLayout();

            itemContainer.OnSettingInit();

            itemStateMgr.OnSettingInit();
        }
    }
}
