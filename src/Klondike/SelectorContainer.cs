/*
 * Holds the player's current card selection and resolves it when input ends, exposed as a static
 * instance between OnInit and OnRelease. SetSelect records a slice of a zone's cards with their
 * logic positions, highlights them, lifts them onto selection layers and asks SelectorDockDetect
 * which zones can and cannot take them. A click moves the cards to the best auto-move zone or
 * shakes them. A press-up moves them to the first valid zone the lead card overlaps, warns about
 * an invalid zone under the pointer, and otherwise animates them back. Both paths end by clearing
 * the selection.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Klondike
{
	public class SelectorContainer
	{
		private static SelectorContainer _inst = null;

		public SelectorDockDetect dockDetect;
		public ZoneBase selectZone;
		public List<PockerCardLogic> selectPockerList = new List<PockerCardLogic>();
		/// <summary>
		/// Logic positions captured when selecting, in step with selectPockerList.
		/// </summary>
		public List<Vector3> oriPosList = new List<Vector3>();

        public SelectorContainer()
        {

        }

		public static SelectorContainer Inst
		{
			get
			{
				return _inst;
			}
		}
		public void OnInit()
		{
			dockDetect = new SelectorDockDetect();
			dockDetect.OnInit();
			Clean ();
			_inst = this;
		}

		public void OnRelease()
		{
			_inst = null;
			Clean ();
			dockDetect.OnRelease();
		}

		public void OnReset()
		{
			Clean ();
		}

		public void Clean()
		{
			selectPockerList.Clear();
			oriPosList.Clear();
			dockDetect.Clean();
		}

		public void SetSelect(ZoneBase zone, List<PockerCardLogic> list, int startIdx, int endIdx)
		{
			// Any earlier selection loses its edge highlight before the new one is built. A shake
			// on this zone, and any running card move that uses this zone as source or
			// destination, are stopped first.
			if(selectPockerList.Count != 0)
			{
				SetUnSelect();
			}

			if(zone.behaviorMgr.shake.isShaking)
			{
				zone.behaviorMgr.shake.Terminate();	
			}
			if(FunctionMovingPocker.Inst.isMoving)
			{
				if(zone == FunctionMovingPocker.Inst.dstZone || zone == FunctionMovingPocker.Inst.srcZone)
				{
					FunctionMovingPocker.Inst.Terminate();	
				}
			}

			oriPosList.Clear ();
			// Takes entries from startIdx up to but not including endIdx; e.g. 3 and 5 select two
			// cards. Appear layers then count up from cSelectLayerBase in that order.
			for (int i = startIdx; i < endIdx; i++)
			{				
				selectPockerList.Add (list [i]);
				oriPosList.Add (list [i].GetLogicPosition ());
			}
			for(int i = 0; i < selectPockerList.Count; i++)
			{
				selectPockerList [i].cardUI.pockerEdgeFxUI.SetSelected ();
				selectPockerList [i].SetAppearLayer (PockerLayerCfg.cSelectLayerBase + i);
			}

			selectZone = zone;
			dockDetect.DockDetect (zone, selectPockerList);
			KlondikeAudioMgr.Inst.PlaySelect ();
		}

		public void SetUnSelect()
		{
			for(int i = 0; i < selectPockerList.Count; i++)
			{
				selectPockerList [i].cardUI.pockerEdgeFxUI.SetDisable ();
			}
			selectZone = null;
			Clean ();
		}

		/// <summary>
		/// Treats the two as overlapping when a corner x and a corner y of the card both fall in
		/// the zone rect; BL is the corner with the smaller x and y.
		/// </summary>
		private bool IsCross(ZoneBase zone, PockerCardLogic card)
		{
			Vector3 srcBL;
			Vector3 srcTR;
			zone.GetZoneRect (out srcBL, out srcTR);
			Vector3 dstBL;
			Vector3 dstTR;
			card.GetPockerRect (out dstBL, out dstTR);
			if ((srcBL.x <= dstBL.x && dstBL.x <= srcTR.x) || (srcBL.x <= dstTR.x && dstTR.x <= srcTR.x))
			{
				if ((srcBL.y <= dstBL.y && dstBL.y <= srcTR.y) || (srcBL.y <= dstTR.y && dstTR.y <= srcTR.y))
				{
					return true;					
				}
			}
			return false;
		}

		/// <summary>
		/// Both failures only log; they make the caller skip the move search.
		/// </summary>
		private bool IsInputFinishNeedOperation()
		{
			if (selectPockerList.Count == 0)
			{
				Debug.LogError ("CheckInputFinish OnInputClick sel-list empty!!!!");
				return false;
			}
			if (selectZone == null)
			{
				Debug.LogError ("CheckInputFinish OnInputClick selectZone is null ");
				return false;
			}
			return true;
		}

		public void OnInputFinish_Click()
		{
			bool bHaveMoveTo = false;
			if(IsInputFinishNeedOperation())
			{
				// Picks the auto-move zone with the highest dock score, breaking ties by the
				// smaller zoneId. E.g. score 5 in zone 3 then score 5 in zone 1: the first sets
				// max to 5 with zone 3, and the tie then switches it to zone 1.
				int maxIdx = -1;
				int maxScore = -1000;
				int maxZoneId = 100;
				for(int i = 0; i < dockDetect.canDockList.Count; i++)
				{					
					if (dockDetect.canDockList [i].dockParam.canAutoMove)
					{
                        if (maxScore < dockDetect.canDockList[i].dockParam.score)
                        {
							maxIdx = i;
                            maxScore = dockDetect.canDockList[i].dockParam.score;
							maxZoneId = dockDetect.canDockList [i].zoneId;
                        }
						else if(maxScore == dockDetect.canDockList[i].dockParam.score)
						{							
							if(maxZoneId > dockDetect.canDockList [i].zoneId)
							{
								maxIdx = i;
								maxZoneId = dockDetect.canDockList [i].zoneId;
							}
						}
					}
				}
				if (maxIdx >= 0)
				{
					bHaveMoveTo = true;
					DoMoveTo (selectZone, dockDetect.canDockList [maxIdx]);
				}
			}
			// With no move, the source zone refreshes its card appearance, then the selected cards
			// shake.
			if(!bHaveMoveTo && selectZone != null)
			{
				selectZone.OnAppearUpdate ();
				DoShake (selectZone);
			}			
			SetUnSelect ();
			return;
		}

		public void OnInputFinish_PressUp(Vector3 pos)
		{
			bool bHaveMoveTo = false;
			if(IsInputFinishNeedOperation())
			{
				// Only the first selected card is tested for overlap. The first hit in canDockList
				// order wins, and DockDetect fills that list collect zones first, then put zones,
				// then user zones.
				for(int i = 0; i < dockDetect.canDockList.Count; i++)
				{					
					if(IsCross (dockDetect.canDockList [i], selectPockerList [0]))
					{
						DoMoveTo (selectZone, dockDetect.canDockList [i]);
						bHaveMoveTo = true;
						break;
					}
				}
				// Invalid zones are matched by the pointer position rather than card overlap, and
				// the first match shows its stored reason.
				for(int i = 0; i < dockDetect.InvalidDockList.Count; i++)
				{
					if(dockDetect.InvalidDockList [i].IsPositionInZone(pos))
					{
						CantDockWarning (dockDetect.InvalidDockList [i].dockParam.cantReason);
						break;
					}
				}
			}
			if (!bHaveMoveTo && selectZone != null)
			{
				// With no move, the cards are animated from the zone back into the same zone, and
				// the press counts as invalid input.
				FunctionMovingPocker.Inst.DoMoving (selectZone, selectZone, selectPockerList, false);
				PlayerInputMgr.Inst.OnPlayerInvalidInput ();
			}			
			SetUnSelect ();
		}

		private void DoMoveTo(ZoneBase from, ZoneBase to)
		{
			// The command gets the two zones and the size of the selection, not the card list.
			CmdMgr.Inst.ExecuteMove (from, to, selectPockerList.Count);
		}

		private void DoShake(ZoneBase zone)
		{
			if(zone.behaviorMgr.shake.isShaking)
			{
				zone.behaviorMgr.shake.Terminate();				
			}
			// Shake targets are the selected cards' transforms, with an amplitude of a ninth of
			// the card width; e.g. a width of 90 gives 10.
			zone.behaviorMgr.shake.objList.Clear ();
			for(int i = 0; i < selectPockerList.Count; i++)
			{
				zone.behaviorMgr.shake.objList.Add (selectPockerList[i].cardUI.transform);
			}
			zone.behaviorMgr.shake.shakeTime = KlondikeConfig.Inst.shakeTime;
			zone.behaviorMgr.shake.amplitude = KlondikeLayout.Inst.pockerWidth / 9f;
			zone.behaviorMgr.shake.DoShake ();
			PlayerInputMgr.Inst.OnPlayerInvalidInput ();
		}

		private void CantDockWarning(CantDockReason reason)
		{
			// No tip is shown for NoReason or when the wrong-operation tips setting is 0.
			if (reason == CantDockReason.NoReason)
				return;
			if (AppSettingMgr.Inst.data.wrongOperTips == 0)
			{
				return;
			}
			WarnningTipsUI.Inst.ShowTips (GetCantDockString (reason));
		}

		/// <summary>
		/// Maps each refusal reason to a language statement id; any other reason gives 0.
		/// </summary>
		int GetCantDockReasonId(CantDockReason reason)
		{
			if (reason == CantDockReason.Collect_OnlyOne)
			{
				return 10067;
			}
			if (reason == CantDockReason.Collect_EmptyOnlyA)
			{
				return 10068;
			}
			if (reason == CantDockReason.Collect_Serial)
			{
				return 10069;
			}
			if(reason == CantDockReason.Put_EmptyOnlyK)
			{
				return 10070;
			}
			if (reason == CantDockReason.Put_KidsEmptyOnly10)
			{
				return 10071;
			}
			if (reason == CantDockReason.Put_Serial)
			{
				return 10072;
			}
			if(reason == CantDockReason.Put_NoSuit)
			{
				return 10073;
			}
			if(reason == CantDockReason.User_AlreadyHas)
			{
				return 10074;
			}
			if(reason == CantDockReason.User_OnlyOne)
			{
				return 10075;
			}
			if(reason == CantDockReason.User_NoSuit_Spades)
			{
				return 10076;
			}
			if(reason == CantDockReason.User_NoSuit_Hearts)
			{
				return 10077;
			}
			if(reason == CantDockReason.User_NoSuit_Plum)
			{
				return 10078;
			}
			if(reason == CantDockReason.User_NoSuit_Square)
			{
				return 10079;
			}
			return 0;
		}

		string GetCantDockString(CantDockReason reason)
		{
			int stmtId = GetCantDockReasonId (reason);
			return MultiLanguageOp.Inst.languageContent.GetStatement (stmtId);
		}
	}
}
