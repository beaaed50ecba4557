/*
 * Runs a set of per-zone hint searchers whose findings reach HintResult; SearchBase gives
 * searchers the close-hint report and a dock test.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
	/*
	 *	HintSearcherMgr
	 */
	public class HintSearcherMgr
	{
		private SearchPutZone putSearcher;
		private SearchCollectZone collectSearcher;
		private SearchOpenZone openSearcher;
		private SearchCloseZone closeSearcher;
		private SearchUserZone userSearcher;

		public HintSearcherMgr()
		{
		}

		public void OnInit()
		{
			putSearcher = new SearchPutZone ();
			putSearcher.OnInit ();
			collectSearcher = new SearchCollectZone ();
			collectSearcher.OnInit ();
			openSearcher = new SearchOpenZone ();
			openSearcher.OnInit ();
			closeSearcher = new SearchCloseZone ();
			closeSearcher.OnInit ();
			userSearcher = new SearchUserZone ();
			userSearcher.OnInit ();
		}

		public void OnRelease()
		{
			putSearcher.OnRelease ();
			collectSearcher.OnRelease ();
			openSearcher.OnRelease ();
			closeSearcher.OnRelease ();
			userSearcher.OnRelease ();
		}

		/// <summary>
		/// The open, put, close and user searchers run in that order; the order in which they add
		/// hints is later replaced by HintResult's priority sort.
		/// </summary>
		public void DoSearch()
		{
			openSearcher.DoSearch ();
			putSearcher.DoSearch ();
			closeSearcher.DoSearch ();
			userSearcher.DoSearch ();
		}
	}

	public class SearchBase
	{
		public SearchBase()
		{
		}

		public virtual void OnInit()
		{
		}

		public virtual void OnRelease()
		{
		}

		public virtual void DoSearch()
		{
		}

		/// <summary>
		/// Adds a HintClose node with priority 10 through the shared HintResult.
		/// </summary>
		protected void OnFindHintClose(ZoneBase src, ZoneBase dst)
		{
			HintResult.Inst.OnFindClose (src, dst);
		}

		/// <summary>
		/// A zone never docks onto itself: the same zoneId returns false before CanDock is asked,
		/// and the reason CanDock reports is discarded.
		/// </summary>
		protected bool CheckDock(ZoneBase srcZone, ZoneBase dstZone, List<PockerCardLogic> list)
		{
			CantDockReason reason = CantDockReason.NoReason;
			if (srcZone.zoneId == dstZone.zoneId) {
				return false;
			}
			return dstZone.CanDock (srcZone, list, out reason);
		}

	}
}
