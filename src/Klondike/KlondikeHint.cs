/*
 * Finds, orders and shows hints. KlondikeHintMgr owns the node pool, the searcher, the HintResult
 * list and the appear manager; HintTips searches once after each change, then every call shows the
 * next hint in priority order and wraps around. HintResult collects pooled nodes from the
 * searchers, adds a call hint when the game is already known dead, and sorts them.
 * KlondikeHintAppearMgr keeps at most one visual running, stopping the current one before another
 * starts, and HintAppearMove drives looping ghost-card animations from source to destination.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
	/*
	 *	HintAppearMgr
	 */
	public class HintAppearBase
	{
		public HintAppearBase()
		{
		}

		public virtual void OnInit(KlondikeHintUI ui)
		{
		}

		public virtual void OnRelease()
		{
		}

		public virtual void Start(HintNode hint)
		{
		}

		public virtual void Stop()
		{
		}

		/// <summary>
		/// A negative return asks KlondikeHintAppearMgr to stop this visual; the base returns 0, so
		/// it runs until stopped from outside.
		/// </summary>
		public virtual int OnUpdate(float dt)
		{
			return 0;
		}
	}

	public class HintAppearCall : HintAppearBase
	{
		KlondikeHintCallUI hintCallUI;

		public HintAppearCall()
		{
		}

		public override void OnInit(KlondikeHintUI ui)
		{
			hintCallUI = ui.hintCallUI;
		}

		public override void OnRelease()
		{
		}

		/// <summary>
		/// The node is ignored, so ShowCall can pass null.
		/// </summary>
		public override void Start(HintNode hint)
		{
			hintCallUI.StartFx ();
		}

		public override void Stop()
		{
			hintCallUI.StopFx ();
		}
	}

	public class HintAppearCloseZone : HintAppearBase
	{
		KlondikeHintCloseUI hintCloseUI;

		public HintAppearCloseZone()
		{
		}

		public override void OnInit(KlondikeHintUI ui)
		{
			hintCloseUI = ui.hintCloseUI;
		}

		public override void OnRelease()
		{
		}

		public void OnLeftHandChange()
		{
			hintCloseUI.OnLeftHandChange ();
		}

		public override void Start(HintNode hint)
		{
			hintCloseUI.StartFx ();
		}

		public override void Stop()
		{
			hintCloseUI.StopFx ();
		}
	}

	public class HintAppearHint: HintAppearBase
	{
		KlondikeHintHintUI hintHintUI;
		private const float cShowTime = 2.5f;
		private float time;

		public HintAppearHint()
		{
		}

		public override void OnInit(KlondikeHintUI ui)
		{
			hintHintUI = ui.hintHintUI;
		}

		public override void OnRelease()
		{
		}

		public override int OnUpdate(float dt)
		{
			time -= dt;
			if (time < 0.0f) {
				return -1;
			}
			return 0;
		}

		public override void Start(HintNode hint)
		{
			// Shows for 2.5 s, or 10 s while AppBeginnerData reports no hint used yet; OnUpdate
			// counts down and returns -1 once time drops below zero.
			time = cShowTime;
			if (AppBeginnerData.Inst.isUsedHint == 0) {
				time += 7.5f;
			}
			hintHintUI.StartFx ();
		}

		public override void Stop()
		{
			hintHintUI.StopFx ();
		}
	}

	public class HintAppearMove : HintAppearBase
	{
		/// <summary>
		/// Ghost cards are preallocated, so a hint shows at most 15 moving cards.
		/// </summary>
		private const int cHintCardCount = 15;
		private int appearCount;
		private HintAppearMoveNode[] nodes = new HintAppearMoveNode[cHintCardCount];

		public HintAppearMove ()
		{
		}

		public override void OnInit(KlondikeHintUI ui)
		{
			for (int i = 0; i < cHintCardCount; ++i) {
				nodes [i] = new HintAppearMoveNode();
				nodes [i].OnInit (ui);
			}
			appearCount = 0;
		}

		public override void OnRelease()
		{
			for (int i = 0; i < cHintCardCount; ++i) {
				nodes [i].OnRelease ();
			}
		}

		private Vector3 GetZoneTopPosition(ZoneBase zone)
		{
			PockerCardLogic top = zone.GetTopPocker ();
			if (top != null) {
				return top.GetLogicPosition ();
			}
			return zone.GetPosition ();
		}

		public override void Start (HintNode hint)
		{
			int count = hint.moveList.Count;
			// Longer lists are logged and cut to the first 15 entries of moveList.
			if (count > cHintCardCount) {
				Debug.LogError ("KlondikeHintAppearMgr show error ! count to big : " + count);
				count = cHintCardCount;
			}
			appearCount = count;

			int srcPkCnt = hint.srcZone.GetPockerCount ();
			int dstPkCnt = hint.dstZone.GetPockerCount ();
			int layer = PockerLayerCfg.cHintLayerBase;
			for (int i = 0; i < appearCount; ++i) {
				// Example: srcPkCnt 7 and appearCount 3 give srcIdx 4, 5, 6 for i = 0, 1, 2, so
				// moveList[0] starts from allPockers[4] and moveList[2] from the top card
				// allPockers[6].
				int idx = appearCount - i - 1; // hint list中的卡牌排列是倒着的
				int srcIdx = srcPkCnt - idx - 1; // 当前zone中的排列
				// zone put type special
				Vector3 srcPos = hint.srcZone.allPockers [srcIdx].GetLogicPosition ();
				Vector3 dstPos = Vector3.zero;
				if (hint.dstZone.type == ZoneBase.ZoneType.Put) {
					ZonePut dst = (ZonePut)hint.dstZone;
					PockerCardLogic dstPk = dst.GetTopPocker ();
					if (dstPk != null) {
						dstPos = dstPk.GetLogicPosition ();
						// On a non-empty put zone the first ghost sits one frontSpace below the
						// top card, each later one another step lower.
						dstPos.y -= dst.frontSpace * (i + 1);
					} else {
						// On an empty put zone the first ghost sits at the zone position itself,
						// and each later one sits frontSpace lower.
						dstPos = dst.GetPosition (); 
						dstPos.y -= (dst.frontSpace * i);
					}
				} else {
					// Any other zone type sends every ghost to the zone position.
					dstPos = hint.dstZone.GetPosition ();
				}
				nodes [i].StartRunning (hint.moveList[i], srcPos, dstPos, layer);
				// Each ghost draws one layer above the previous one, starting at cHintLayerBase.
				layer++;
			}
		}

		public override void Stop ()
		{
			// Only the nodes started by the last Start are stopped.
			for (int i = 0; i < appearCount;++i) {
				nodes [i].Stop ();
			}
		}

		public override int OnUpdate (float dt)
		{
			for (int i = 0; i < appearCount; ++i) {
				nodes [i].OnUpdate (dt);
			}
			return 0;
		}
	}

	public class KlondikeHintAppearMgr
	{
		private KlondikeHintUI ui;

		HintAppearMove moveAppear;
		HintAppearCloseZone closeAppear;
		HintAppearCall callAppear;
		HintAppearHint hintAppear;
		/// <summary>
		/// The visual now running; null means none, which isShow reports.
		/// </summary>
		HintAppearBase current;

		public KlondikeHintAppearMgr ()
		{
		}

		public bool isShow {
			get {
				if (current == null) {
					return false;
				}
				return true;
			}
		}

		public void OnInit()
		{
			// Needs KlondikeGameUI.Inst to exist already.
			ui = KlondikeGameUI.Inst.hintUI;
			ui.OnInit ();
			moveAppear = new HintAppearMove();
			moveAppear.OnInit (ui);
			closeAppear = new HintAppearCloseZone ();
			closeAppear.OnInit (ui);
			callAppear = new HintAppearCall ();
			callAppear.OnInit (ui);
			hintAppear = new HintAppearHint ();
			hintAppear.OnInit (ui);
			current = null;
		}

		public void OnRelease()
		{
			hintAppear.OnRelease ();
			callAppear.OnRelease ();
			moveAppear.OnRelease ();
			closeAppear.OnRelease ();
			if (ui != null) {
				ui.OnRelease ();
			}
		}

		public void OnLeftHandChange()
		{
			closeAppear.OnLeftHandChange ();
		}

		public void OnUpdate(float dt)
		{
			if (current == null) {
				return;
			}
			// Only HintAppearHint returns a negative value here, ending itself after its timer.
			int ret = current.OnUpdate (dt);
			if (ret < 0) {
				Stop ();
			}
		}

		public void Stop()
		{
			if (current != null) {
				current.Stop ();
				current = null;
			}
		}

		public void ShowCall()
		{
			if (current != null) {
				Stop ();
			}
			current = callAppear; 
			current.Start (null);
		}

		public void ShowHint()
		{
			if (current != null) {
				Stop ();
			}
			current = hintAppear;
			current.Start (null);
		}

		public void Show(HintNode node)
		{
			if (current != null) {
				Stop ();
			}
			// HintMove, HintClose, HintCall and HintHint each map to one visual; other types are
			// logged.
			if (node.type == HintNode.HintType.HintMove) {
				current = moveAppear;
			} else if(node.type == HintNode.HintType.HintClose) {
				current = closeAppear;
			} else if(node.type == HintNode.HintType.HintCall) {
				current = callAppear;
			} else if(node.type == HintNode.HintType.HintHint) {
				current = hintAppear;
			} else {
				Debug.LogError ("Hint Appear Show Type: " + node.type.ToString ());
			}
			current.Start (node);
		}

	}

	/// <summary>
	/// One looping ghost card: it bobs at the source for 0.6 s, slides to the destination in 0.4 s,
	/// rests there 0.8 s, hides for 0.1 s, then reappears at the source, a 1.9 s cycle repeated
	/// until Stop.
	/// </summary>
	public class HintAppearMoveNode
	{
		private enum Phase
		{
			SrcWaitting,
			Moving,
			DstWaitting,
			Hide,
		}

		private PockerCardLogic pocker;
		private Vector3 srcPos;
		private Vector3 dstPos;
		private float distance;
		private Vector3 dir;
		private bool isRunning;
		private Phase phase;
		private float cacheTime;

		private const float cSrcWaittingTime = 0.6f;
		private const float cMovingTime = 0.4f;
		private const float cDstWaittingTime = 0.8f;
		private const float cHideTime = 0.1f;

		public float SrcWaittingTime {
			get {
				return cSrcWaittingTime;
			}
		}

		public float MovingTime {
			get {
				return cMovingTime;
			}
		}

		public float DstWaittingTime {
			get {
				return cDstWaittingTime;
			}
		}

		public float HideTime {
			get {
				return cHideTime;
			}
		}

		public HintAppearMoveNode()
		{
		}

		public void OnInit(KlondikeHintUI ui)
		{
			// Creates the ghost under the hint UI with the hint edge effect, hidden until
			// StartRunning copies the hinted card's data into it.
			pocker = PockerCreater.Inst.CreatePocker (ui.transform, PockerCardLogic.Suit.Spades, 1);
			pocker.cardUI.pockerEdgeFxUI.SetHint();
			pocker.Hide ();
			isRunning = false;
		}

		public void OnRelease()
		{
		}

		private void OnUpdate_SrcWaitting()
		{
			// When the wait ends the phase switches to Moving, but the lines below still run this
			// frame with cacheTime 0, so the card is placed at the curve's start offset.
			if (cacheTime >= SrcWaittingTime) {
				pocker.SetAppearPosition (srcPos);
				phase = Phase.Moving;
				cacheTime = 0.0f;
			}
			AnimationCurve curve = CurveConfigScript.Inst.jumpCurve;
			float rate = cacheTime / SrcWaittingTime;
			// Offsets z by -40 times jumpCurve at the elapsed fraction; e.g. 0.3 s in gives rate
			// 0.5.
			float offset = -40.0f * curve.Evaluate (rate);
			Vector3 pos = srcPos;
			pos.z = offset;
			pocker.SetAppearPosition (pos); 
		}

		public void OnUpdate(float dt)
		{
			if (!isRunning) {
				return;
			}
			// cacheTime counts time in the current phase and is zeroed at each switch; any excess
			// past a phase's length is dropped.
			cacheTime += dt;
			if (phase == Phase.SrcWaitting) {
				OnUpdate_SrcWaitting ();
			} else if (phase == Phase.Moving) {
				if (cacheTime >= MovingTime) {
					pocker.SetAppearPosition (dstPos);
					phase = Phase.DstWaitting;
					cacheTime = 0.0f;
				} else {
					float rate = cacheTime / MovingTime;
					// Linear slide: at cacheTime 0.2 s, rate 0.5 puts the card halfway along dir.
					Vector3 pos = srcPos + distance * rate * dir;
					pocker.SetAppearPosition (pos);
				}
			} else if (phase == Phase.DstWaitting) {
				if (cacheTime >= DstWaittingTime) {
					pocker.Hide ();
					phase = Phase.Hide;
					cacheTime = 0.0f;
				}
			} else {
				if (cacheTime >= HideTime) {
					pocker.Show ();
					pocker.SetAppearPosition (srcPos);
					phase = Phase.SrcWaitting;
					cacheTime = 0.0f;
				}
			}
		}

		public void StartRunning(PockerCardLogic card, Vector3 src, Vector3 dst, int layer)
		{
			pocker.CopyData (card);
			srcPos = src;
			dstPos = dst;
			// Direction and distance are cached once for the Moving phase.
			dir = (dst - src).normalized;
			distance = Vector3.Distance (src, dst);
			pocker.SetLogicPosition (src);
			pocker.SetLogicLayer (layer);
			pocker.Logic_Show ();
			// Pushes the logic position, layer and show state to the appearance at once.
			pocker.FlushAppearUpdate ();
			isRunning = true;
			phase = Phase.SrcWaitting;
			cacheTime = 0.0f;
		}

		public void Stop()
		{
			isRunning = false;
			pocker.Hide ();
		}
	}

	/*
	 *	HintResult
	 */
	public class HintResult
	{
		private bool _isActive = false;
		/// <summary>
		/// Pooled nodes found by the last search; after SetActive they are sorted by priority,
		/// highest first.
		/// </summary>
		private List<HintNode> activeList = new List<HintNode>();

		private System.Comparison<HintNode> compFunc;

		static private HintResult _inst = null;
		static public HintResult Inst {
			get {
				return _inst;
			}
		}

		public bool isActive {
			get {
				return _isActive;
			}
		}

		public HintResult ()
		{
		}

		public void OnInit()
		{
			_isActive = false;
			compFunc = new System.Comparison<HintNode> (CompHintNode);
			_inst = this;
		}

		public void OnRelease()
		{
			_inst = null;
		}

		public void Clean()
		{
			FreeActiveList ();
			_isActive = false;
		}

		public int GetActiveCount()
		{
			return activeList.Count;
		}

		public HintNode GetHintNode(int idx)
		{	
			return activeList [idx];
		}

		private void MaybeAddCallHint()
		{
			// Only when the dead-game checker has already found a dead game is a call hint added,
			// with priority 1000, placing it ahead of any hint with lower priority.
			if (!KlondikeGameResultMgr.Inst.deadGameChecker.isFindDead) {
				return;
			}
			HintNode newNode = PoolOfHintNode.Inst.GetNode ();
			if (newNode == null) {
				return;
			}
			newNode.type = HintNode.HintType.HintCall;
			newNode.priority = 1000;
			activeList.Add (newNode);
		}

		public void SetActive()
		{
			MaybeAddCallHint ();
			SortHintNode ();
			_isActive = true;
		}
		//---------------------------------------

		private void FreeActiveList()
		{
			int size = activeList.Count;
			// Every node goes back to the pool before the list is cleared, so none stays
			// allocated.
			for (int i = size - 1; i >= 0; --i){
				PoolOfHintNode.Inst.PutNode (activeList[i]);
			}
			activeList.Clear ();
		}

		private int CompHintNode(HintNode n1, HintNode n2)
		{
			// Higher priority sorts first; equal priorities with both destinations set are ordered
			// by ascending zoneId. Example: priorities 10 and 1000 put the 1000 node first; two
			// 50s on zones 3 and 1 put zone 1 first.
			int priorityDiff = n2.priority - n1.priority;
			if (priorityDiff == 0 && n1.dstZone != null && n2.dstZone != null)
				return n1.dstZone.zoneId - n2.dstZone.zoneId;
					// this is for consistant, you can change it if you have better idea
			return priorityDiff;
		}

		private void SortHintNode()
		{
			activeList.Sort (compFunc);
		}

		// --- on find something ---

		public void OnFindClose(ZoneBase src, ZoneBase dst)
		{
			int priority = 10;
			HintNode newNode = PoolOfHintNode.Inst.GetNode ();
			if (newNode == null)
				return;
			newNode.type = HintNode.HintType.HintClose;
			newNode.srcZone = src;
			newNode.dstZone = dst;
			newNode.priority = priority;
			activeList.Add (newNode);
		}

		public void OnFindCall()
		{
			// Call hints found here get priority 0, below the close hint's 10 and the dead-game
			// call hint's 1000.
			int priority = 0;
			HintNode newNode = PoolOfHintNode.Inst.GetNode ();
			if (newNode == null)
				return;
			newNode.type = HintNode.HintType.HintCall;
			newNode.srcZone = null;
			newNode.dstZone = null;
			newNode.priority = priority;
			activeList.Add (newNode);
		}

		public void OnFindMove(ZoneBase src, ZoneBase dst, List<PockerCardLogic> list, int score)
		{
			HintNode newNode = PoolOfHintNode.Inst.GetNode ();
			if (newNode == null)
				return;
			newNode.type = HintNode.HintType.HintMove;
			newNode.srcZone = src;
			newNode.dstZone = dst;
			newNode.priority = score;
			// Cards are copied into the node's own list, so the caller may reuse its list.
			for (int i = 0; i < list.Count; ++i) {
				newNode.moveList.Add (list [i]);
			}
			activeList.Add (newNode);
		}
	}

	/*
	 *	KlondikeHintMgr
	 */
	public class KlondikeHintMgr
	{
		private PoolOfHintNode nodePool;
		private HintSearcherMgr searcher;
		private HintResult result;
		KlondikeHintAppearMgr appearMgr;

		/// <summary>
		/// Next hint to show from the sorted result; it wraps to 0 after the last.
		/// </summary>
		private int currentIdx;
		static private KlondikeHintMgr _inst = null;
		static public KlondikeHintMgr Inst {
			get {
				return _inst;
			}
		}

		public KlondikeHintMgr()
		{
		}

		public void OnInit()
		{
			// The pool and result come first; HintResult takes nodes from PoolOfHintNode.Inst,
			// which is set in the pool's OnInit.
			nodePool = new PoolOfHintNode ();
			nodePool.OnInit ();
			result = new HintResult ();
			result.OnInit ();
			searcher = new HintSearcherMgr ();
			searcher.OnInit ();
			appearMgr = new KlondikeHintAppearMgr ();
			appearMgr.OnInit ();
			_inst = this;
		}

		public void OnRelease()
		{
			_inst = null;
			appearMgr.OnRelease ();
			searcher.OnRelease ();
			result.OnRelease ();
			nodePool.OnRelease ();
		}

		public void OnReset()
		{
			appearMgr.Stop ();
			result.Clean ();
		}

		public void OnLongTimeNoInput()
		{
			// Automatic hints only appear when no visual is already showing.
			if (appearMgr.isShow) {
				return;
			}
			DoAutoHint ();
		}

		public void OnLeftHandChange()
		{
			appearMgr.OnLeftHandChange ();
		}

		private void DoAutoHint()
		{
			appearMgr.ShowHint ();
		}

		public void HintTips()
		{
			// An inactive result (after a reset, after a game change or at start) triggers a fresh
			// search and restarts at the first hint.
			if (!result.isActive) {
				HintSearch();
				currentIdx = 0;
			}
			if (currentIdx < result.GetActiveCount()) {
				HintNode node = result.GetHintNode (currentIdx);
				OnShowHint (node);
			}
			// Example with 3 hints: successive calls show 0, 1, 2, 0. With none found, the index
			// just returns to 0 after the game-dead handler has run inside HintSearch.
			++currentIdx;
			if (currentIdx >= result.GetActiveCount ()) {
				currentIdx = 0;
			}
		}

		private void OnShowHint(HintNode node)
		{
			if (node == null) {
				return;
			}
			appearMgr.Show (node);
			KlondikeAudioMgr.Inst.PlayHint ();
		}

		private void HintSearch()
		{
			result.Clean ();
			searcher.DoSearch ();
			result.SetActive ();
			// No hints at all, not even a dead-game call hint, reports the game as dead.
			if (result.GetActiveCount() == 0) {
				KlondikeGameResultMgr.Inst.OnFindGameDead ();
                return;
			} 
		}

		public void OnGameChanged()
		{
			// Cleaning marks the result inactive, so the next HintTips searches again.
			appearMgr.Stop ();
			result.Clean ();
		}


		public void OnPlayerInvalidInput()
		{
			appearMgr.Stop ();
			// Keeps the found hints but restarts the cycle at the first one.
			currentIdx = 0;
		}

		public void OnHintCall()
		{
			appearMgr.ShowCall ();
		}

		public void OnPressDown()
		{
			appearMgr.Stop ();
		}

		public void OnUpdate(float dt)
		{
			appearMgr.OnUpdate (dt);
		}

		private void ShowPutZonePocker()
		{
			for (int putIdx = 0; putIdx < KlondikeZoneMgr.cPutZoneCount; ++putIdx) {
				ZonePut putZone = KlondikeZoneMgr.Inst.putZones[putIdx];
				for (int pkIdx = 0; pkIdx < putZone.allPockers.Count; ++pkIdx) {
					PockerCardLogic pk = putZone.allPockers [pkIdx];
					if (pk.isBack) {
						pk.cardUI.FlushCard (false);
					}
				}
			}
		}

	}
}
