/*
 * Owns the zones of the Klondike table and drives them as a group: one open zone, one close zone,
 * four collect zones, seven put zones and a user-zone manager. OnInit creates the id manager, then
 * the zones with fixed ids, then the layout controller, and OnRelease undoes this in reverse.
 * ZoneLayoutInit binds zones to scene UI and must follow OnInit. OnUpdate, OnReset, LogicUpdate
 * and AppearUpdate each visit the zones in the same fixed order: open, close, collect 0 to 3, put
 * 0 to 6, then the user manager.
 */
using UnityEngine;

/// <summary>
/// 统一管理所有的  Zone 
/// </summary>
namespace Klondike
{
    public class KlondikeZoneMgr
    {
        // data
        public const int cCollectZoneCount = 4;
        /// <summary>
        /// Both counts size the arrays below and bound every loop in this class, so changing one
        /// changes both the array and each walk over it.
        /// </summary>
        public const int cPutZoneCount = 7;

        // business
        ZoneIDMgr idMgr;                    // zone id 管理器
        public ZoneOpen openZone;           // zone open
        public ZoneClose closeZone;         // zone close
        /// <summary>
        /// The arrays are allocated at construction but hold nulls until InitZone fills them.
        /// </summary>
        public ZoneCollect[] collectZones = new ZoneCollect[cCollectZoneCount];       // 收集分区
        public ZonePut[] putZones = new ZonePut[cPutZoneCount];                    // 布局分区
        public ZoneUserMgr userMgr;                            // zone user mgr

        ZoneLayoutCtrl layoutCtrl;                              // zone layout ctrl

        // main
        private static KlondikeZoneMgr _inst = null;
        public static KlondikeZoneMgr Inst { get { return _inst; } }

        public void OnInit()
        {
            // Publishing the instance first makes it reachable while the id manager, zones and
            // layout controller initialise.
            _inst = this;

            // id mgr
            idMgr = new ZoneIDMgr();
            idMgr.OnInit();

            // zone
            InitZone();

            layoutCtrl = new ZoneLayoutCtrl();
            layoutCtrl.OnInit();
        }

        public void OnRelease()
        {
            _inst = null;

            layoutCtrl.OnRelease();

            // zone
            ReleaseZone();

            idMgr.OnRelease();
        }

        private void InitZone()
        {
            // open
            openZone = new ZoneOpen();
            openZone.OnInit(ZoneIDMgr.cOpenZoneID);

            // close
            closeZone = new ZoneClose();
            closeZone.OnInit(ZoneIDMgr.cCloseZoneID);

            // collect
            for (int i = 0; i < cCollectZoneCount; i++)
            {
                collectZones[i] = new ZoneCollect();
                // Collect ids are consecutive from cCollectZoneIDBase, so index 2 gets base + 2;
                // put ids below follow the same pattern from cPutZoneIDBase.
                collectZones[i].OnInit(ZoneIDMgr.cCollectZoneIDBase + i);
            }

            // put
            for (int i = 0; i < cPutZoneCount; i++)
            {
                putZones[i] = new ZonePut();
                putZones[i].OnInit(ZoneIDMgr.cPutZoneIDBase + i);
            }

            // user mgr
            userMgr = new ZoneUserMgr();
            userMgr.OnInit();
        }

        private void ReleaseZone()
        {
            // open
            openZone.OnRelease();

            // close
            closeZone.OnRelease();

            // collect
            for (int i = 0; i < cCollectZoneCount; i++)
            {
                collectZones[i].OnRelease();
            }

            // put
            for (int i = 0; i < cPutZoneCount; i++)
            {
                putZones[i].OnRelease();
            }

            // user mgr
            userMgr.OnRelease();
        }

        /// <summary>
        /// Only the close zone, the collect zones and the user manager are bound to UI in this
        /// method; the open zone and put zones get no binding here. ui.collectZones must hold at
        /// least four entries because indexes 0 to 3 are read. Layout settings are applied last,
        /// after the bindings.
        /// </summary>
        public void ZoneLayoutInit(KlondikeGameUI ui)
        {
            // close zone
            closeZone.AdapterUI(ui.closeZone);

            // collect
            for (int i = 0; i < cCollectZoneCount; i++)
            {
                collectZones[i].AdapterUI(ui.collectZones[i]);
            }

            // user mgr
            userMgr.AdapterUI(ui);

            // layout ctrl
            layoutCtrl.LayoutSetting();
        }

        public void OnUpdate(float dt)
        {
            // open
            openZone.OnUpdate(dt);

            // close
            closeZone.OnUpdate(dt);

            // collect
            for (int i = 0; i < cCollectZoneCount; i++)
            {
                collectZones[i].OnUpdate(dt);
            }

            // put
            for (int i = 0; i < cPutZoneCount; i++)
            {
                putZones[i].OnUpdate(dt);
            }

            // userMgr
            userMgr.OnUpdate(dt);
        }

        public void OnReset()
        {
            // The layout controller is reset before any zone, while in OnInit it is created after
            // them.
            layoutCtrl.OnReset();

            // open
            openZone.OnReset();

            // close
            closeZone.OnReset();

            // collect
            for (int i = 0; i < cCollectZoneCount; i++)
            {
                collectZones[i].OnReset();
            }

            // put
            for (int i = 0; i < cPutZoneCount; i++)
            {
                putZones[i].OnReset();
            }

            // userMgr
            userMgr.OnReset();
        }

        /// <summary>
        /// Takes no frame time, unlike OnUpdate; it only forwards OnLogicUpdate to each part in the
        /// shared order.
        /// </summary>
        public void LogicUpdate()
        {
            // open
            openZone.OnLogicUpdate();

            // close
            closeZone.OnLogicUpdate();

            // collect
            for (int i = 0; i < cCollectZoneCount; i++)
            {
                collectZones[i].OnLogicUpdate();
            }

            // put
            for (int i = 0; i < cPutZoneCount; i++)
            {
                putZones[i].OnLogicUpdate();
            }

            // userMgr
            userMgr.OnLogicUpdate();
        }

        public void AppearUpdate()
        {
            // open
            openZone.OnAppearUpdate();

            // close
            closeZone.OnAppearUpdate();

            // collect
            for (int i = 0; i < cCollectZoneCount; i++)
            {
                collectZones[i].OnAppearUpdate();
            }

            // put
            for (int i = 0; i < cPutZoneCount; i++)
            {
                putZones[i].OnAppearUpdate();
            }

            // userMgr
            userMgr.OnAppearUpdate();
        }
    }
}
