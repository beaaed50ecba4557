/*
 * Top bar for the classic mode, showing score and game time and sending the back button to
 * PlayerOperMgr. Change notifications refresh a label only while KlondikeAppearMgr.needUpdate is
 * set. FlushAppearUpdate refreshes both labels regardless.
 */
using UnityEngine;

namespace Klondike
{
    public class ModeClassicsTopBarUI : MonoBehaviour, ModeTopBarInterface
    {
        public GameObject btnBack;

        public UILabel scoreValueLabel;

        public UILabel timeValueLabel;

        private void InitEvent()
        {
            UIEventListener.Get(btnBack).onClick = OnBtnBack;
        }

        void Start()
        {
            InitEvent();
        }

        void OnBtnBack(GameObject obj)
        {
            PlayerOperMgr.Inst.back.ExecuteOnClick();
        }

        void FlushScoreValueChanged()
        {
            scoreValueLabel.text = KlondikeScoreBoard.Inst.gameScore.ToString();
        }

        void FlushGameTimeChange()
        {
            // Read from the current mode data and formatted by StringOperation.SecondTimeToString.
            uint gtime = AppKlondikeModeMgr.Inst.current.data.gameTime;

            string timedesc = StringOperation.SecondTimeToString(gtime);

            timeValueLabel.text = timedesc;
        }

        public void FlushAppearUpdate()
        {
            FlushScoreValueChanged();

            FlushGameTimeChange();
        }

        public void OnScoreValueChanged()
        {
            // Skipped updates are not queued, so the label keeps its old value until a later
            // change or FlushAppearUpdate.
            if(!KlondikeAppearMgr.Inst.needUpdate)
            {
                return;
            }

            FlushScoreValueChanged();
        }

        public void OnGameTimeChange()
        {
            if (!KlondikeAppearMgr.Inst.needUpdate)
            {
                return;
            }

            FlushGameTimeChange();
        }
    }
}
