/*
 * Mouse handler for the playing state. Each frame it reads the primary button and runs a press,
 * move or release handler using board coordinates. A press offers the point to the zones in
 * priority order until one accepts it. Moves drag the selected cards by their offset from the
 * press point, and a release ends the selection as either a click or a drop. The score board sees
 * every event and keeps the press position, and frames without input feed the idle monitor that
 * asks for hints.
 */
using UnityEngine;


namespace Klondike
{
    public class PlayingInputMgr
    {
        /// <summary>
        /// Linear mapping from screen pixels to board coordinates, set in InitParam: board = base +
        /// pixel × rate on each axis.
        /// </summary>
        float widthRate;
        float heightRate;
        float base_x;
        float base_y;

//顯示分數相關
        InputScoreBoard scoreBoard = new InputScoreBoard();
        PlayingNoInputMonitor noInputMonitor = new PlayingNoInputMonitor();

        public PlayingInputMgr()
        {

        }

        void InitParam()
        {
            Vector3 anchor1 = KlondikeGameUI.Inst.layoutUI.anchorBottomLeftPoint.transform.localPosition;
            Vector3 anchor2 = KlondikeGameUI.Inst.layoutUI.anchorTopRightPoint.transform.localPosition;
            float p_width = anchor2.x - anchor1.x;
            float p_height = anchor2.y - anchor1.y;

            // For example, anchors at (-640,-360) and (640,360) on a 1920×1080 screen give
            // widthRate 1280/1920 ≈ 0.667, so a pointer at x 960 maps to -640 + 960 × 0.667 = 0.
            // The values are taken once per OnEnable and reflect the screen size at that moment.
            widthRate = p_width / Screen.width;
            heightRate = p_height / Screen.height;

            base_x = anchor1.x;
            base_y = anchor1.y;
        }

        public void OnEnable()
        {
            InitParam();
            scoreBoard.OnEnable();
            noInputMonitor.OnEnable();
        }

        public void OnDisable()
        {
            noInputMonitor.OnDisable();
            scoreBoard.OnDisable();
        }

        Vector3 GetInputPos3D()
        {
            Vector3 screenPos = Input.mousePosition;

            float pos_x = base_x + screenPos.x * widthRate;
            float pos_y = base_y + screenPos.y * heightRate;

            Vector3 logicPos = new Vector3(pos_x, pos_y, 0);
            return logicPos;
        }

        Vector3 GetInputPos_2D()
        {
            Vector3 screenPos = Input.mousePosition;

            Vector3 hitWorldPos = UICamera.mainCamera.ScreenToWorldPoint(screenPos);
            Vector3 logicPos = KlondikeGameUI.Inst.transform.InverseTransformPoint(hitWorldPos);

            Debug.Log("ori " + screenPos + " hit " + hitWorldPos + " pos " + logicPos);
            return logicPos;
        }

        void Clear()
        {
        }

        bool IsZoneCanPressDown(ZoneBase zone)
        {
            // A zone that is the source or destination of a card-move animation refuses presses
            // until the move ends.
            if(FunctionMovingPocker.Inst.isMoving)
            {
                if (zone == FunctionMovingPocker.Inst.srcZone || zone == FunctionMovingPocker.Inst.dstZone)
                    return false;
            }

            // A zone whose flip behaviour is not idle refuses presses as well.
            if (zone.behaviorMgr.flop.state != BehaviorFlop.FlopState.Idle)
            {
                return false;
            }
            return true;
        }

        bool IsOperPressDown(ZoneBase zone,Vector3 pos)
        {
            if (IsZoneCanPressDown(zone) == false)
            {
                return false;
            }
            return zone.IsHookInput_PressDown(pos);
        }

        void OnPressDown(Vector3 pos)
        {

            // The score board and the player input manager see every press, even one that no zone
            // accepts.
            scoreBoard.OnPressDown(pos);

            PlayerInputMgr.Inst.OnPressDown();

            Clear();
            // Dealing from the closed stock requires the open zone to accept presses and not be
            // animating. Those checks come before the position test, so a busy open zone blocks
            // dealing even when the press lands on the stock.
            if(IsZoneCanPressDown(KlondikeZoneMgr.Inst.openZone) && (!KlondikeZoneMgr.Inst.openZone.openAppearBeh.IsMoving()) && KlondikeZoneMgr.Inst.closeZone.IsPositionInZone(pos))
            {
                KlondikeZoneMgr.Inst.closeZone.DealingPocker();
                return;
            }

            // Zones are tried in this order: open pile, put columns, collect piles, user zones.
            // The first zone whose IsHookInput_PressDown accepts the point stops the search, so
            // overlapping zones resolve to the earlier one.
            if(!KlondikeZoneMgr.Inst.openZone.openAppearBeh.IsMoving())
                if (IsOperPressDown(KlondikeZoneMgr.Inst.openZone, pos))
                {
                    return;
                }
            for (int i = 0; i < KlondikeZoneMgr.cPutZoneCount; i++)
            {
                if (IsOperPressDown(KlondikeZoneMgr.Inst.putZones[i], pos))
                {
                    return;
                }
            }
            for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; i++)
            {
                if (IsOperPressDown(KlondikeZoneMgr.Inst.collectZones[i], pos))
                {
                    return;
                }
            }
            for (int i = 0; i < ZoneUserMgr.cMaxUserZone; i++)
            {
                if (IsOperPressDown(ZoneUserMgr.Inst.userZones[i], pos))
                {
                    return;
                }
            }
        }

        void OnZonePressUp(Vector3 pos)
        {
            // If the score board counts the press and release as a click, the selector acts on the
            // click; otherwise the release position is used as the drop point.
            if (scoreBoard.IsClick())
            {
                SelectorContainer.Inst.OnInputFinish_Click();
            }
            else
            {
                SelectorContainer.Inst.OnInputFinish_PressUp(pos);
            }
        }

        void OnZonePressMove(Vector3 pos)
        {
            // For example, a press at (100,50) with the pointer now at (130,40) gives an offset of
            // (30,-10), so each selected card is drawn 30 right and 10 down from where it was
            // picked up. The i-th original position belongs to the i-th selected card.
            Vector3 offset = pos - scoreBoard.GetPressDownPos();

            for (int i = 0; i < SelectorContainer.Inst.selectPockerList.Count; i++)
            {
                Vector3 dstPos = SelectorContainer.Inst.oriPosList[i] + offset;
                SelectorContainer.Inst.selectPockerList[i].SetAppearPosition(dstPos);
            }
        }

        void OnPressUp(Vector3 pos)
        {
            scoreBoard.OnPressUp(pos);


            if (SelectorContainer.Inst.selectZone != null)
            {
                OnZonePressUp(pos);
            }
            // The selection is cleared on every release, whether or not a zone had been selected.
            SelectorContainer.Inst.SetUnSelect();
        }

        void OnPressMove(Vector3 pos)
        {
            scoreBoard.OnPressMove(pos);

            if (SelectorContainer.Inst.selectZone != null)
            {
                OnZonePressMove(pos);
            }
        }

        public void OnUpdate(float dt)
        {
            int status = CheckInput();

            // Any handled input, and also a paused game, resets the idle timer. Only frames with
            // no button activity count toward a hint.
            if (status == 0)
            {
                noInputMonitor.Clean();
            }
            else
            {
                noInputMonitor.OnNoInput(dt);
            }
        }
        int CheckInput()
        {
            // While the game is paused no input is handled and 0 is returned, so paused time never
            // counts as idleness.
            if (KlondikeTimeMgr.Inst.isPause)
            {
                return 0;
            }
            // Only one handler runs per frame, in the order press, release, hold, so the frame of
            // a press never also moves cards.
            if(Input.GetMouseButtonDown(0))
            {
                OnPressDown(GetInputPos3D());
                return 0;
            } 

            if(Input.GetMouseButtonUp(0))
            {
                OnPressUp(GetInputPos3D());
                return 0;
            } 

            if(Input.GetMouseButton(0))
            {
                OnPressMove(GetInputPos3D());
                return 0;
            }
            return 1;
        }


    }

}
