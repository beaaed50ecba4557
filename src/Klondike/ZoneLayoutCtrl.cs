/*
 * Places the solitaire zones on the board and keeps them in step with the left-hand setting.
 * OnInit publishes the instance as Inst and subscribes to the setting-change event. LayoutSetting
 * reads the saved flag, places the top row in one of two mirrored orders, sizes zone UI, then lays
 * the put zones in a row beneath. A setting change reruns the layout, then refreshes zone logic,
 * zone appearance and hints.
 */
using UnityEngine;

namespace Klondike
{
    public class ZoneLayoutCtrl
    {
        public static ZoneLayoutCtrl Inst
        {
            get
            {
                return ZoneLayoutCtrl._inst;
            }
        }

        /// <summary>
        /// Cached copy of the stored setting, refreshed only by InitSetting at the start of each
        /// LayoutSetting.
        /// </summary>
        public bool useLeftHand
        {
            get
            {
                return this._useLeftHand;
            }
        }

        public void OnInit()
        {
            ZoneLayoutCtrl._inst = this;
            AppEventMgr.Inst.mEventOp.RegisterEventProcess(AppEventMgr.msgSettingUseLeftHandChange, new AppEvent.EventProcess(this.OnEventLeftHandChange));
        }

        public void OnRelease()
        {
            // Inst is cleared regardless; the handler is unsubscribed only while the event manager
            // still exists.
            ZoneLayoutCtrl._inst = null;
            if (AppEventMgr.Inst != null)
            {
                AppEventMgr.Inst.mEventOp.UnRegisterEventProcess(AppEventMgr.msgSettingUseLeftHandChange, new AppEvent.EventProcess(this.OnEventLeftHandChange));
            }
        }

        public void OnReset()
        {
        }

        private void InitSetting()
        {
            // Any nonzero stored value counts as left-handed.
            if (AppSettingData.Inst.useLeftHand == 0u)
            {
                this._useLeftHand = false;
            }
            else
            {
                this._useLeftHand = true;
            }
        }

        private void OnEventLeftHandChange(object obj)
        {
            // Positions are rebuilt before the zone and hint managers are told to refresh.
            this.LayoutSetting();
            KlondikeZoneMgr.Inst.LogicUpdate();
            KlondikeZoneMgr.Inst.AppearUpdate();
            KlondikeHintMgr.Inst.OnLeftHandChange();
        }

        /// <summary>
        /// Right-hand top row: collect zones take columns 0 upward, the open zone takes column 5
        /// and the close zone column 6. Columns are one card width plus spacing apart.
        /// </summary>
        private void LayoutInit_Right(float bx, float by)
        {
            for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; i++)
            {
                float x = bx + i * (KlondikeLayout.Inst.pockerWidth + KlondikeLayout.Inst.pockerSpace);
                float y = by;
                KlondikeZoneMgr.Inst.collectZones[i].SetPosition(new Vector3(x, y, 0f));
            }
            KlondikeZoneMgr.Inst.openZone.SetPosition(new Vector3(bx + 5f * (KlondikeLayout.Inst.pockerWidth + KlondikeLayout.Inst.pockerSpace), by, 0f));
            KlondikeZoneMgr.Inst.closeZone.SetPosition(new Vector3(bx + 6f * (KlondikeLayout.Inst.pockerWidth + KlondikeLayout.Inst.pockerSpace), by, 0f));
        }

        /// <summary>
        /// Mirrored top row: the close zone is in column 0, the open zone in column 2, and the
        /// collect zones from column 3 upward. With card width 100 and spacing 10, collect zone 0
        /// lands at bx + 330.
        /// </summary>
        private void LayoutInit_Left(float bx, float by)
        {
            KlondikeZoneMgr.Inst.closeZone.SetPosition(new Vector3(bx + 0f * (KlondikeLayout.Inst.pockerWidth + KlondikeLayout.Inst.pockerSpace), by, 0f));
            KlondikeZoneMgr.Inst.openZone.SetPosition(new Vector3(bx + 2f * (KlondikeLayout.Inst.pockerWidth + KlondikeLayout.Inst.pockerSpace), by, 0f));
            for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; i++)
            {
                float x = bx + (i + 3) * (KlondikeLayout.Inst.pockerWidth + KlondikeLayout.Inst.pockerSpace);
                float y = by;
                KlondikeZoneMgr.Inst.collectZones[i].SetPosition(new Vector3(x, y, 0f));
            }
        }

        /// <summary>
        /// Only the collect zones and the close zone get a UI size here; the open zone is not
        /// resized.
        /// </summary>
        private void LayoutSetZoneUISize()
        {
            for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; i++)
            {
                KlondikeZoneMgr.Inst.collectZones[i].zoneUI.SetSize(KlondikeLayout.Inst.pockerWidth, KlondikeLayout.Inst.pockerHeight);
            }
            KlondikeZoneMgr.Inst.closeZone.zoneUI.SetSize(KlondikeLayout.Inst.pockerWidth, KlondikeLayout.Inst.pockerHeight);
        }

        public void LayoutSetting()
        {
            this.InitSetting();
            // bx and by are the centre of the first card slot, inset from the top-left corner by
            // the edge margin plus half a card. y decreases downward.
            float bx = KlondikeLayout.Inst.posTopLeft.x + KlondikeLayout.Inst.edgeWidth + KlondikeLayout.Inst.pockerWidth / 2f;
            float by = KlondikeLayout.Inst.posTopLeft.y - (KlondikeLayout.Inst.edgeHeight + KlondikeLayout.Inst.pockerHeight / 2f);
            if (this.useLeftHand)
            {
                this.LayoutInit_Left(bx, by);
            }
            else
            {
                this.LayoutInit_Right(bx, by);
            }
            this.LayoutSetZoneUISize();
            by -= (KlondikeLayout.Inst.edgeHeight + KlondikeLayout.Inst.pockerHeight);
            // The put-zone row sits one card height plus one edge gap below the top row. It always
            // starts at column 0, whichever hand is chosen.
            for (int i = 0; i < KlondikeZoneMgr.cPutZoneCount; i++)
            {
                float x = bx + i * (KlondikeLayout.Inst.pockerWidth + KlondikeLayout.Inst.pockerSpace);
                float y = by;
                KlondikeZoneMgr.Inst.putZones[i].SetPosition(new Vector3(x, y, 0f));
            }
            KlondikeZoneMgr.Inst.userMgr.LayoutInit();
        }

        public ZoneLayoutCtrl()
        {
        }

        private static ZoneLayoutCtrl _inst = null;

        private bool _useLeftHand;
    }
}
