/*
 * Lets the player choose a flop count of 1 or 3 on the classic new-game dialog. OnShow presets the
 * count stored in the current mode data, and the two buttons override it. SelectFlop keeps
 * pickFlopCount and the two pick markers in step, so exactly one marker is lit. The owning dialog
 * reads pickFlopCount when a game starts.
 */
using UnityEngine;

namespace Klondike
{
    public class ClassicsNewGameFlopCtrlUI : MonoBehaviour
    {
        public GameObject btnFlop1;

        public GameObject btnFlop3;

        public GameObject pick_Flop1;

        public GameObject pick_Flop3;

        /// <summary>
        /// Stays 0 until OnShow or a button click runs SelectFlop; after that it is only ever 1 or
        /// 3.
        /// </summary>
        private uint _pickFlopCount = 0;

        [HideInInspector]
        public uint pickFlopCount
        {
            get
            {
                return _pickFlopCount;
            }
        }

        void Start()
        {
            UIEventListener.Get(btnFlop1).onClick = OnBtnFlop1;
            UIEventListener.Get(btnFlop3).onClick = OnBtnFlop3;
        }

        void OnBtnFlop1(GameObject obj)
        {
            SelectFlop(1);

            KlondikeAudioMgr.Inst.PlayClick();
        }

        void OnBtnFlop3(GameObject obj)
        {
            SelectFlop(3);

            KlondikeAudioMgr.Inst.PlayClick();
        }

        /// <summary>
        /// Any value other than 3 is treated as 1, so a stored count of 0 or 2 lights the 1 marker
        /// and stores 1.
        /// </summary>
        void SelectFlop(int cnt)
        {
            if(cnt == 3)
            {
                _pickFlopCount = 3;

                pick_Flop1.SetActive(false);
                pick_Flop3.SetActive(true);
            }else
            {
                _pickFlopCount = 1;

                pick_Flop1.SetActive(true);
                pick_Flop3.SetActive(false);
            }
        }

        public void OnInit()
        {

        }

        public void OnRelease()
        {

        }

        public void OnShow()
        {
            // Read again on every show, so the dialog reflects the mode data rather than the last
            // pick.
            int flopCount = (int)AppKlondikeModeMgr.Inst.current.data.flopPockerCount;

            SelectFlop(flopCount);
        }

        public void OnClose()
        {

        }
    }
}
