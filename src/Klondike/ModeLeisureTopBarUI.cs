/*
 * Top bar of leisure mode, and of kids mode through inheritance. The back button calls
 * PlayerOperMgr's back operation, and the labels show the score board's score and the mode's game
 * time.
 */
using UnityEngine;

namespace Klondike
{
    //休闲模式玩法顶端活动的游戏UI
    public class ModeLeisureTopBarUI : MonoBehaviour, ModeTopBarInterface
    {
        public GameObject btnBack;
        //显示游戏分数值
        public UILabel scoreValueLabel;
        //显示游戏时间数值
        public UILabel timeValueLabel;

        private void InitEvent()
        {
            UIEventListener.Get(btnBack).onClick = OnBtnBack;
        }
        void Start()
        {
            InitEvent();
        }
        private void OnBtnBack(GameObject obj)
        {
            PlayerOperMgr.Inst.back.ExecuteOnClick();
        }
        private void FlushScoreValueChanged()
        {
            // Read from KlondikeScoreBoard rather than from the event, so any call shows the
            // current score.
            scoreValueLabel.text = KlondikeScoreBoard.Inst.gameScore.ToString();
        }
        private void FlushGameTimeChange()
        {
            uint gameTime = AppKlondikeModeMgr.Inst.current.data.gameTime;
            string gameTimeString = StringOperation.SecondTimeToString(gameTime);
            timeValueLabel.text = gameTimeString;
        }
        public void FlushAppearUpdate()
        {
            FlushScoreValueChanged();
            FlushGameTimeChange();
        }
        public void OnScoreValueChanged()
        {
            // While KlondikeAppearMgr.needUpdate is false these events are dropped;
            // FlushAppearUpdate writes both labels unconditionally and brings them up to date
            // later.
            if (!KlondikeAppearMgr.Inst.needUpdate) {
                return;
            }
            FlushScoreValueChanged();
        }
        public void OnGameTimeChange()
        {
            if (!KlondikeAppearMgr.Inst.needUpdate) {
                return;
            }
            FlushGameTimeChange();
        }
    }
}
