/*
 * Singleton that keeps the list of every card created for the game. OnInit fills it through the
 * mode's prepareCard before publishing Inst, and FlushAppearUpdate syncs each card's UI with its
 * logic.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
	public class PockerContainer
	{
		private static PockerContainer _inst = null;
		private List<PockerCardLogic> pockerList = new List<PockerCardLogic>();

		public PockerContainer () {}
		public static PockerContainer Inst
		{
			get{return _inst;}
		}
        public List<PockerCardLogic> allPockers
        {
            // Returns the live list, so callers see and can change the container's own contents.
            get { return pockerList; }
        }

        public void OnInit(KlondikeGameUI gameUi)
		{
            LoadPoker(gameUi);
			_inst = this;
		}
		public void OnRelease()
		{
			_inst = null;
		}
		public void OnReset()
		{
		}
        public void LoadPoker(KlondikeGameUI gameUi)
        {
            GameMode.Inst.prepareCard.OnPockerInit(gameUi.transform, pockerList);
        }
        public void CopyAllPocker(List<PockerCardLogic> targetList)
        {
            // Clears targetList first and copies only references, so both lists share the same
            // card objects.
            targetList.Clear();
            for (int ii = 0; ii < pockerList.Count; ++ii) {
                targetList.Add(pockerList[ii]);
            }
        }
        public void FlushAppearUpdate()
        {
            for (int ii = 0; ii < pockerList.Count; ++ii) {
                pockerList[ii].FlushAppearUpdate();
            }
        }
	}
}
