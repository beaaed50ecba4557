/*
 * Owns the auto-solve UI and its action. DoCheck shows the UI only when the open and close zones
 * are empty, every card in the put zones is face up and more than one card remains there; it calls
 * SetShow only when that answer changes. OnUpdate drives the action's countdown and DoAction
 * starts a solve chain. OnInit must receive the UI before anything else, because Inst and the
 * action are created there.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
    public class AutoSolveMgr
    {
        public static AutoSolveMgr Inst
        {
            get { return _inst; }
        }

        AutoSolveUI autoUI;

        bool _isShow;

        AutoSolveAction action;

        void Clear()
        {
            _isShow = false;
            if (autoUI != null)
            {
                autoUI.Hide();
            }
        }

        public void OnInit(AutoSolveUI ui)
        {
            _inst = this;
            action = new AutoSolveAction();
            action.OnInit();

            autoUI = ui;
            autoUI.OnInit();
            OnUISettingInit();

            // Starts hidden with _isShow false, so the first DoCheck that finds auto-solve
            // possible shows the UI.
            Clear();
        }

        public void OnRelease()
        {
            if (autoUI != null)
            {
                autoUI.OnRelease();
            }
            action.OnRelease();

            _inst = null;
        }

        public void OnReset()
        {
            Clear();
            action.OnReset();
        }

        public void OnUpdate(float dt)
        {
            action.OnUpdate(dt);
        }

        void OnUISettingInit()
        {
            //set line position
            Vector3 basePos = KlondikeZoneMgr.Inst.openZone.GetPosition();
            // Shifts the UI half a card slot left of the open zone; pockerWidth 100 and
            // pockerSpace 20 give 60 units.
            float halfUnitWidth = (KlondikeLayout.Inst.pockerWidth + KlondikeLayout.Inst.pockerSpace) / 2.0f;
            basePos.x -= halfUnitWidth;

            autoUI.transform.localPosition = basePos;
        }

        void SetShow(bool show)
        {
            _isShow = show;
            if (_isShow)
            {
                autoUI.Show();
            }
            else
            {
                autoUI.Hide();
            }
        }

        public void DoCheck()
        {
            bool isShow = CanShowAutoSolve();
            if (_isShow == isShow)
            {
                return;
            }

            SetShow(isShow);
        }

        bool CanShowAutoSolve()
        {
            if (KlondikeZoneMgr.Inst.openZone.GetPockerCount() > 0)
            {
                return false;
            }


            if (KlondikeZoneMgr.Inst.closeZone.GetPockerCount() > 0)
            {
                return false;
            }

            int count = 0;
            for (int i = 0; i < KlondikeZoneMgr.cPutZoneCount; i++)
            {
                List<PockerCardLogic> pockerList = KlondikeZoneMgr.Inst.putZones[i].allPockers;

                for (int j = 0; j < pockerList.Count; j++)
                {
                    if (pockerList[j].isBack)
                    {
                        return false;
                    }
                    count++;
                }
            }

            // With one or zero cards left in the put zones the UI stays hidden, for example a
            // single card gives count 1 and false.
            if (count <= 1)
            {
                return false;
            }

            return true;
        }

        //user action -------
        public void DoAction()
        {
            action.DoAction();
        }

        public void OnGameWin()
        {
            // Hides on win no matter what DoCheck last decided.
            SetShow(false);
        }

        static AutoSolveMgr _inst = null;
    }
}
