using UnityEngine;

namespace Klondike
{
    /// <summary>
    /// Fills the score and time labels on the win dialog, shows each record mark when that game set
    /// the record, and hides the win-streak and first-win markers.
    /// </summary>
    public class WinnerGameInfoUI : MonoBehaviour
    {
        public UILabel scoreLabel;

        public UILabel timeLabel;

        public UILabel winStreakCountLabel;

        public GameObject scoreBreakRecord;

        public GameObject timeBreakRecord;

        public GameObject winStreakObj;

        public GameObject firstWinObj;

        public void OnInitSetting()
        {
            // The score is cast to uint for display, so a negative score would wrap to a large
            // number.
            uint scoreCount = (uint)KlondikeScoreBoard.Inst.gameScore;

            // The time shown is the time recorded when the game finished, not the live game clock.
            uint timeCount = GameMode.Inst.action.gameFinished.usedGameTime;

            timeLabel.text = StringOperation.SecondTimeToString(timeCount);

            scoreLabel.text = scoreCount.ToString();

            scoreBreakRecord.SetActive(GameMode.Inst.action.gameFinished.recHighScore);
            timeBreakRecord.SetActive(GameMode.Inst.action.gameFinished.recBestTime);

            OnInitWinStreak();
        }

        void OnInitWinStreak()
        {
            firstWinObj.SetActive(false);
            winStreakObj.SetActive(false);
        }
    }
}
