/*
 * Shows saved play statistics for one game mode at a time and lets the player cycle through modes
 * with two arrow buttons. Start wires the buttons and draws the default Leisure mode. Each button
 * steps currMode with wrap-around and redraws through UpdateUI, which sets the localized title and
 * formats the counts, averages and times from AppStatisticsData.Inst.games at that mode's index.
 * DoResetCurrentData clears only the record of the mode being shown and saves it.
 */
using UnityEngine;

public class StatisticsGameUI : MonoBehaviour {

    public UILabel gameTypeLabel;

    public GameObject btnLeft;
    public GameObject btnRight;

    public UILabel gamesPlayed;
    public UILabel gamesWon;
    public UILabel gamesLost;

    public UILabel winPercentage;
    public UILabel highScore;
    public UILabel averageScore;
    public UILabel bestTime;
    public UILabel averageTime;

    public UILabel currentWinningStreak;
    public UILabel longestWinningStreak;
    public UILabel longestLosingStreak;

    public UILabel ticketPlayed;
    public UILabel ticketWon;

    /// <summary>
    /// Also used as the index into AppStatisticsData.Inst.games, so the enum values must follow
    /// that array's order.
    /// </summary>
    private Klondike.GameMode.Mode currMode = Klondike.GameMode.Mode.Leisure;

    // methods

    public void DoResetCurrentData()
    {
        // Resets whichever mode is on screen. It saves before redrawing so that UpdateUI reads the
        // cleared values.
        StatisticsData.GameData tmpGameData = 
            AppStatisticsData.Inst.games[(int)currMode];
        tmpGameData.ResetGameData();
        AppStatisticsMgr.Inst.Save();
        UpdateUI();
    }

    private string SecondToTimeString(uint sec)
    {
        // Zero means no time is recorded and shows "---". An hour part appears only from 3600 s
        // onward. Example: 4530 → min 75, sec 30 → hour 1, min 15 → "1:15:30".
        if (sec == 0)
        {
            return "---";
        }

        uint min = sec / 60;
        uint remainSec = sec % 60;
        string result = string.Empty;
        if (min < 60 )
        {
            result = string.Format("{0}:{1}", min, remainSec);
            return result;
        }

        uint hour = min / 60;
        min = min % 60;
        result = string.Format("{0}:{1}:{2}", hour, min, remainSec);
        return result;
    }

    private string GetWinPercentageString(StatisticsData.GameData gameData)
    {
        uint gamePlayed = gameData.gamesPlayed;
        uint gameWon = gameData.gamesWon;

        if (gamePlayed == 0)
        {
            return "---";
        }

        // Multiplying in float first keeps the fraction: 7 wins of 9 games gives 77.8, which the
        // {0:0} format shows as "78%".
        float fWin = 100.0f * gameWon;
        fWin = fWin / gamePlayed;

        string result = string.Format("{0:0}%", fWin);
        return result;
    }

    private string GetAverageScoreString(StatisticsData.GameData gameData)
    {
        uint gamePlayed = gameData.gamesPlayed;
        uint totalScore = gameData.totalScore;

        if (gamePlayed == 0)
        {
            return "---";
        }

        // The division runs on uint before the float conversion, so the average is truncated: a
        // total of 250 over 3 games gives 83.
        float fScore = totalScore / gamePlayed;

        return ((int)fScore).ToString();
    }

    private uint GetAverageTime(StatisticsData.GameData gameData)
    {
        uint gamePlayed = gameData.gamesPlayed;
        uint totalTime = gameData.totalTime;

        if (gamePlayed == 0)
        {
            return 0;
        }

        // The same truncating integer division applies here: 1000 s over 3 games gives 333 s. The
        // 0 returned when no games were played makes SecondToTimeString show "---".
        float fTime = totalTime / gamePlayed;
        uint result = (uint)fTime;
        return result;
    }
    
    private void UpdateGameInfo(StatisticsData.GameData gameData)
    {
        gamesPlayed.text = gameData.gamesPlayed.ToString();
        gamesWon.text = gameData.gamesWon.ToString();
        // Not stored; it is derived as played minus won.
        gamesLost.text = (gameData.gamesPlayed - gameData.gamesWon).ToString();

        winPercentage.text = GetWinPercentageString(gameData);

        highScore.text = gameData.highScore.ToString();
        averageScore.text = GetAverageScoreString(gameData);
        bestTime.text = SecondToTimeString(gameData.bestTime);
        averageTime.text = SecondToTimeString(GetAverageTime(gameData));
        

        currentWinningStreak.text = gameData.currentWinningStreak.ToString();
        longestWinningStreak.text = gameData.longestWinningStreak.ToString();
        longestLosingStreak.text = gameData.longestLosingStreak.ToString();

        UpdateTicketInfo(gameData);
    }

    /// <summary>
    /// Fills two labels, each with a ticket count and an average to two decimals. The first uses
    /// tickets over all games, the second tickets over won games. The average is 0 when its divisor
    /// is zero. Example: 5 tickets over 4 games gives "5 , 1.25".
    /// </summary>
    private void UpdateTicketInfo(StatisticsData.GameData gameData)
    {
        
        uint useTicket = gameData.useTicketPlayed;
        uint gamesPlayed = gameData.gamesPlayed;
        float ticketAvg = 0;

        if (gamesPlayed > 0)
        {
            ticketAvg = (1.0f * useTicket) / gamesPlayed;
        }

        string sValue = string.Format("{0} , {1:N2}", useTicket, ticketAvg);
        ticketPlayed.text = sValue;


        useTicket = gameData.useTicketWon;
        gamesPlayed = gameData.gamesWon;
        ticketAvg = 0;

        if (gamesPlayed > 0)
        {
            ticketAvg = (1.0f * useTicket) / gamesPlayed;
        }

        sValue = string.Format("{0} ,  {1:N2}", useTicket, ticketAvg);
        ticketWon.text = sValue;
    }



    // system callback

    // Use this for initialization
    void Start () {

        // Assigning with = replaces any earlier onClick handler on these buttons.
        UIEventListener.Get(btnLeft).onClick = OnBtnLeft;
        UIEventListener.Get(btnRight).onClick = OnBtnRight;

        UpdateUI();
    }

    // callback

    void OnBtnLeft(GameObject obj)
    {

        int gameModeValue = (int)currMode;

        gameModeValue--;

        // Stepping below the first enum value wraps to DialyLeisure.
        if (gameModeValue < 0)
        {
            gameModeValue = (int)Klondike.GameMode.Mode.DialyLeisure;
        }

        currMode = (Klondike.GameMode.Mode)gameModeValue;

        UpdateUI();

        KlondikeAudioMgr.Inst.PlayClick();
    }

    void OnBtnRight(GameObject obj)
    {
        int gameModeValue = (int)currMode;
        gameModeValue++;
        // Wraps past the last mode to Classics, the counterpart of the left-button wrap.
        if (gameModeValue >= Klondike.GameMode.cModeCount)
        {
            gameModeValue = (int)Klondike.GameMode.Mode.Classics;
        }

        currMode = (Klondike.GameMode.Mode)gameModeValue;

        UpdateUI();

        KlondikeAudioMgr.Inst.PlayClick();
    }


    // own method

    private void UpdateUI()
    {
        UpdateTitle();
        UpdateGameInfo(AppStatisticsData.Inst.games[(int)currMode]);
    }

    /// <summary>
    /// The numbers are keys into the language table. Any mode other than the four tested here
    /// leaves the title empty.
    /// </summary>
    void UpdateTitle()
    {
        string title = string.Empty;
        if (currMode == Klondike.GameMode.Mode.Classics)
        {
            title = MultiLanguageOp.Inst.languageContent.GetStatement(10007);
        }
        else if (currMode == Klondike.GameMode.Mode.Leisure)
        {
            title = MultiLanguageOp.Inst.languageContent.GetStatement(10005);
        }
        else if (currMode == Klondike.GameMode.Mode.Kids)
        {
            title = MultiLanguageOp.Inst.languageContent.GetStatement(10008);
        }
        else if (currMode == Klondike.GameMode.Mode.DialyLeisure)
        {
            title = MultiLanguageOp.Inst.languageContent.GetStatement(10006);
        }

        gameTypeLabel.text = title;
    }
}
