/*
 * Provides the hint record HintNode and a fixed pool of 32 of them, which are handed out and
 * returned instead of being allocated per search.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
	public class HintNode
	{
		public enum HintType
		{
			Nothing,
			HintMove,
			HintClose,
			HintCall,
			HintHint,
		}

		public HintType type = HintType.Nothing;
		public ZoneBase srcZone;
		public ZoneBase dstZone;
		public List<PockerCardLogic> moveList = new List<PockerCardLogic>();
		public int priority = 0;

		public HintNode()
		{
		}

		public void Clean()
		{
			priority = 0;
			type = HintType.Nothing;
			srcZone = null;
			dstZone = null;
			moveList.Clear ();
		}

		public void OnAllocInit()
		{
			Clean ();
		}
	}

	public class PoolOfHintNode
	{
		private List<HintNode> freeList = new List<HintNode>();
		private const int cMaxNode = 32;
		static private PoolOfHintNode _inst = null;
		static public PoolOfHintNode Inst {
			get {
				return _inst;
			}
		}

		public PoolOfHintNode()
		{
		}

		public void OnInit()
		{
			freeList.Clear ();
			for (int i = 0; i < cMaxNode; ++i) {
				HintNode node = new HintNode ();
				freeList.Add (node);
			}
			_inst = this;
		}

		public void OnRelease()
		{
			_inst = null;
			freeList.Clear ();
		}

		public HintNode GetNode()
		{
			// When all 32 nodes are out this returns null, and callers drop that hint.
			if (freeList.Count == 0) {
				Debug.LogError ("PoolOfHintNode GetNode error");
				return null;
			}
			// Takes from the front; returned nodes are appended at the back.
			HintNode node = freeList [0];
			freeList.RemoveAt (0);
			node.OnAllocInit ();
			return node;
		}

		public void PutNode(HintNode node)
		{
			// Returning a node already in the free list is logged and ignored, so it is never
			// listed twice.
			if (freeList.Contains (node)) {
				Debug.LogError ("PoolOfHintNode PutNode error");
				return;
			}
			node.Clean ();
			freeList.Add (node);
		}
	}
}
