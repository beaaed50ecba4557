/*
 * Top bar for the daily mode. It shows score and game time under the same needUpdate rule as the
 * classic bar, but its back button asks for confirmation first. OnBtnBack shows a message box, and
 * unless it is cancelled the callback ends the game and returns to the daily scene.
 */
using UnityEngine;

namespace Klondike
{
    public class ModeDialyLeisureTopBarUI : MonoBehaviour, ModeTopBarInterface
    {
        public GameObject btnBack;

        public UILabel scoreValueLabel;

        public UILabel timeValueLabel;

        /// <summary>
        /// Built once in Start and passed to every message box, so no new delegate is made per
        /// click.
        /// </summary>
        private MessageBoxUI.OnMessageCallback callback;

        private void InitEvent()
        {
            UIEventListener.Get(btnBack).onClick = OnBtnBack;
        }

        void Start()
        {
            InitEvent();

            callback = OnMessageBoxCallback;
        }

        void OnMessageBoxCallback(MessageBoxUI.ReturnFlag flag)
        {
            // Only Cancle aborts; any other return flag leaves the game.
            if(flag == MessageBoxUI.ReturnFlag.Cancle)
            {
                return;
            }

            // Ends the game through GameMode's action before the scene switch.
            GameMode.Inst.action.OnActionGameFinished();

            AppSceneSwitchHelp.Inst.SwitchSceneDaily();
        }

        void OnBtnBack(GameObject obj)
        {
            KlondikeAudioMgr.Inst.PlayClick();

            // Localized confirmation text from statement 10060.
            string statement = MultiLanguageOp.Inst.languageContent.GetStatement(10060);

            MessageBoxUI.Inst.Show(statement, callback);
        }

        void FlushScoreValueChanged()
        {
            scoreValueLabel.text = KlondikeScoreBoard.Inst.gameScore.ToString();
        }

        void FlushGameTimeChange()
        {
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
            // Changes that arrive while needUpdate is false are dropped; FlushAppearUpdate brings
            // the labels up to date.
            if (!KlondikeAppearMgr.Inst.needUpdate)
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
