/*
 * Animates a group of cards from where they are drawn to their logic positions after a move.
 * DoMoving records the source and destination zones, each card's starting appear position and a
 * duration, and lifts the cards' draw layer. OnUpdate then moves them linearly each frame until
 * the duration passes, when OnMovingFinish snaps them into place, refreshes the zones' visuals,
 * runs a pending flop and the collect effect, and clears the state. A new DoMoving while one is
 * running finishes the old one first.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
	public class FunctionMovingPocker
	{
		public List<PockerCardLogic> movingList = new List<PockerCardLogic> ();
		/// <summary>
		/// Start positions, index-aligned with movingList; CopyList fills both together.
		/// </summary>
		private List<Vector3> _oriPositionList = new List<Vector3> ();
		public ZoneBase srcZone;
		public ZoneBase dstZone;
		private bool _needFlop;

		private float moveTotalTime;
		private float _movingTime;
		private bool _isMoving;

		static private FunctionMovingPocker _inst = null;
		static public FunctionMovingPocker Inst {
			get {
				return _inst;
			}
		}

		public bool isMoving {
			get {
				return _isMoving;
			}
		}

		public FunctionMovingPocker ()
		{
		}

		/// <summary>
		/// Leaves _isMoving untouched; callers set it themselves.
		/// </summary>
		private void CleanVar()
		{
			movingList.Clear ();
			srcZone = null;
			dstZone = null;
			_needFlop = false;
			_movingTime = 0.0f;
			_oriPositionList.Clear ();
		}

		public void OnInit()
		{
			CleanVar ();
			_isMoving = false;
			_inst = this;
		}

		public void OnReset()
		{
			CleanVar ();
			_isMoving = false;
		}

		public void OnRelease()
		{
			_inst = null;
		}

		public void OnUpdate(float dt)
		{
			if (!_isMoving) {
				return;
			}
			_movingTime += dt;
			if (_movingTime >= moveTotalTime) {
				OnMovingFinish ();
				return;
			}
			float rate = _movingTime / moveTotalTime;

			for (int i = 0; i < movingList.Count; ++i) {
				OnUpdateMovingOnePocker (movingList [i], rate, _oriPositionList[i]);
			}
		}

		private void OnUpdateMovingOnePocker(PockerCardLogic pocker, float rate, Vector3 oriPos)
		{
			// The target is re-read from the card's logic position every frame. Example: halfway
			// through (rate 0.5), a card going from (0,0,0) toward (10,0,0) is drawn at (5,0,0).
			Vector3 dst = pocker.GetLogicPosition ();
			float dist = Vector3.Distance (dst, oriPos);
			Vector3 dir = (dst - oriPos).normalized;
			Vector3 pos = oriPos + dist * rate * dir;
			pocker.SetAppearPosition(pos);
		}

		private void CopyList(List<PockerCardLogic> list)
		{
			movingList.Clear ();
			_oriPositionList.Clear ();
			for (int i = 0; i < list.Count; ++i) {
				movingList.Add (list [i]);
				_oriPositionList.Add (list [i].GetAppearPosition ());
			}
		}

		private bool IsZoneNeedAppearUpdate(ZoneBase zone)
		{
			if (zone.type == ZoneBase.ZoneType.Collect || zone.type == ZoneBase.ZoneType.Put || zone.type == ZoneBase.ZoneType.User) {
				return true;
			}
			return false;
		}

		private void DoAfterMovingFinish()
		{
			if (_needFlop) {
				srcZone.behaviorMgr.flop.DoFlop ();
			}
			// The collect zone effect plays only when exactly one card landed on a collect zone.
			if (dstZone.type == ZoneBase.ZoneType.Collect && movingList.Count == 1) {
				ZoneCollect dst = (ZoneCollect)dstZone;
				dst.zoneUI.DoShowFx();
			}
		}

		private void OnMovingFinish()
		{
			if (!_isMoving) {
				Debug.LogError ("OnMovingFinish error _isMoving " + _isMoving);
			}
			for (int i = 0; i < movingList.Count; ++i) {
				movingList [i].SetAppearPosition (movingList [i].GetLogicPosition ());
			}
			if (IsZoneNeedAppearUpdate (srcZone)) {
				srcZone.OnAppearUpdate ();
			}
			if (srcZone != dstZone) {
				if (IsZoneNeedAppearUpdate (dstZone)) {
					dstZone.OnAppearUpdate ();
				}
			}
			// Must run before CleanVar, which nulls srcZone and dstZone and empties movingList.
			DoAfterMovingFinish ();
			CleanVar ();
			_isMoving = false;
		}

		private void BeforeMoving(ZoneBase src, ZoneBase dst)
		{
			if (src.behaviorMgr.shake.isShaking) {
				src.behaviorMgr.shake.Terminate ();
			}
			if (dst.behaviorMgr.shake.isShaking) {
				dst.behaviorMgr.shake.Terminate ();
			}
			if (src.behaviorMgr.flop.state == BehaviorFlop.FlopState.Floping) {
				Debug.LogError ("src zone " + src.zoneId + " flop_state: " + src.behaviorMgr.flop.state);
			}
		}

		public void DoMoving(ZoneBase src, ZoneBase dst, List<PockerCardLogic> list, bool srcFlop)
		{
			if (!KlondikeAppearMgr.Inst.needUpdate) {
				Debug.LogError ("Logic Execute Appear !!!!!");
			}
			if (_isMoving) {
				Terminate ();
			}
			CleanVar ();
			srcZone = src;
			dstZone = dst;
			_needFlop = srcFlop;
			CopyList (list);
			_isMoving = true;
			// Same source and destination means the cards return to their own zone, which uses
			// moveBackTime instead of moveTotalTime.
			if (src == dst) {
				moveTotalTime = KlondikeConfig.Inst.moveBackTime;
			} else {
				moveTotalTime = KlondikeConfig.Inst.moveTotalTime;
			}
			BeforeMoving (src, dst);
			// Raises each card's appear layer by cAddLayerOnMoving over its logic layer while it
			// travels.
			for (int i = 0; i < movingList.Count; ++i) {
				movingList [i].SetAppearLayer (movingList [i].GetLogicLayer () + PockerLayerCfg.cAddLayerOnMoving);
			}
			KlondikeAudioMgr.Inst.PlayMove ();
		}

		public void Terminate()
		{
			if (!_isMoving) {
				return;
			}
			OnMovingFinish ();
		}
	}
}
