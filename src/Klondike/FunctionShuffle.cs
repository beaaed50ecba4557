/*
 * Shuffles a card list deterministically from a seed given as two 32-bit halves: the halves are
 * split into four 16-bit seeds, one per PseudoRandom, and the list gets four Fisher–Yates passes
 * in the order pr1, pr3, pr2, pr4. The same seeds and the same input order give the same result.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
	public class FunctionShuffle
	{
		static private FunctionShuffle _inst = null;
		static public FunctionShuffle Inst {
			get {
				return _inst;
			}
		}

		private PseudoRandom pr1;
		private PseudoRandom pr2;
		private PseudoRandom pr3;
		private PseudoRandom pr4;

		public FunctionShuffle()
		{
		}

		public void OnInit()
		{
			_inst = this;
			pr1 = new PseudoRandom ();
			pr1.OnInit ();
			pr2 = new PseudoRandom ();
			pr2.OnInit ();
			pr3 = new PseudoRandom ();
			pr3.OnInit ();
			pr4 = new PseudoRandom ();
			pr4.OnInit ();
		}

		public void OnRelease()
		{
			pr1.OnRelease ();
			pr2.OnRelease ();
			pr3.OnRelease ();
			pr4.OnRelease ();
			_inst = null;
		}

		public void OnReset()
		{
		}

		private void ChangeListItem(List<PockerCardLogic> list, int src, int dst)
		{
			PockerCardLogic temp = list [src];
			list [src] = list [dst];
			list [dst] = temp;
		}

		private void Shuffle_FisherYates(List<PockerCardLogic> targetList, PseudoRandom ran)
		{
			for (int i = targetList.Count - 1; i > 0; --i) {
				int rand = ran.GetRandValue ();
				// GetRandValue lies in 0..32767, so j lies in 0..i; e.g. i = 4 and rand = 13 give
				// j = 3.
				int j = rand % (i + 1);
				ChangeListItem (targetList, i, j);
			}
		}

		public void Shuffle(List<PockerCardLogic> targetList, uint seedLow, uint seedHigh)
		{
			// Example: seedLow 0x00020001 gives seed1 = 1 and seed2 = 2.
			int seed1 = (int)seedLow & 0xffff;
			int seed2 = (int)(seedLow >> 16) & 0xffff;
			int seed3 = (int)seedHigh & 0xffff;
			int seed4 = (int)(seedHigh >> 16) & 0xffff;
			pr1.SetRandSeed (seed1);
			pr2.SetRandSeed (seed2);
			pr3.SetRandSeed (seed3);
			pr4.SetRandSeed (seed4);
			Shuffle_FisherYates (targetList, pr1);
			Shuffle_FisherYates (targetList, pr3);
			Shuffle_FisherYates (targetList, pr2);
			Shuffle_FisherYates (targetList, pr4);
		}
	}
}
