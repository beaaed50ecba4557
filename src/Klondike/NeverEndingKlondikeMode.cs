/*
 * Connects a Klondike game session to its mode: GameModeMgr reads the chosen mode, builds the
 * matching GameMode and its UI events, and on release saves money and statistics. Each GameMode
 * subclass assembles strategy objects for starting a game, preparing the deck, detecting and
 * handling a win, user zones and end-of-game actions, and exposes them through GameMode.Inst. A
 * new game runs through ModeFunctionNewGame, which seeds and resets the game data, shuffles
 * through the prepare-card strategy and moves the state machine to Licensing. A win goes through
 * ModeFunctionWin into the Happy state and then ActionGameFinished, which updates the per-mode
 * statistics.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Klondike
{
    public class GameModeMgr
    {
        public static GameModeMgr Inst {
            get {
                return _inst;
            }
        }

        public GameMode.Mode currentMode {
            get {
                return _currentMode;
            }
        }

        /// <summary>
        /// The app-level mode manager is told about the mode first. Then the mode object is built
        /// and initialised, which sets GameMode.Inst, then the UI events are set up, and
        /// GameModeMgr.Inst is published last. GameMode.Create returns null for Invalid, so the
        /// global mode must be one of the four real modes.
        /// </summary>
        public void OnInit(GameModeCtrlUI ui)
        {
            _currentMode = KlondikeGlobalVar.Inst.gameMode;

            AppKlondikeModeMgr.Inst.OnEnterGame(_currentMode);
            gameMode = GameMode.Create(_currentMode);
            this.gameMode.OnInit();
            
            this.modeUIEvents = new GameModeUIEvents();
            this.modeUIEvents.OnInit(ui, (int)_currentMode);
            ui.OnModeActive((int)_currentMode);

            GameModeMgr._inst = this;
        }

        public void OnRelease(bool isWin)
        {
            // Inst becomes null before the parts are released, so anything that reads Inst during
            // teardown sees null.
            GameModeMgr._inst = null;

            this.modeUIEvents.OnRelease();

            this.gameMode.OnRelease();

            // These app managers may be absent, so each one is null-checked before the exit is
            // reported and data is saved.
            if (AppKlondikeMgr.Inst != null && AppKlondikeMgr.Inst.modeMgr != null) {
                AppKlondikeMgr.Inst.modeMgr.OnExitGame(isWin);
            }

            if (AppMoneyMgr.Inst != null) {
                AppMoneyMgr.Inst.Save();
            }
            if (AppStatisticsMgr.Inst != null) {
                AppStatisticsMgr.Inst.Save();
            }

            // Marks no mode as active until the next OnInit.
            _currentMode = GameMode.Mode.Invalid;
        }

        public void OnReset()
        {
            // UI events are reset before the mode; GameMode.OnReset resets only its end-of-game
            // action.
            this.modeUIEvents.OnReset();
            this.gameMode.OnReset();
        }

        public GameModeMgr()
        { }

        private static GameModeMgr _inst = null;

        //current game mode
        private GameMode gameMode;
        private GameModeUIEvents modeUIEvents;
        private GameMode.Mode _currentMode;
    }

    /// <summary>
    /// Records the result of a finished game into the per-mode statistics. It also keeps flags for
    /// the result screen: whether a new high score or best time was set, the extended win streak
    /// and the time used.
    /// </summary>
    public class ActionGameFinished
    {
        public bool recHighScore { get { return _recHighScore; } }
        public bool recBestTime { get { return _recBestTime; } }
        public uint currentWinStreak { get { return _currentWinStreak; } }
        public uint usedGameTime { get { return _usedGameTime; } }
        public void OnInit()
        {}
        public void OnRelease()
        { }
        public void OnReset()
        {
            _recHighScore = false;
            _recBestTime = false;
            _currentWinStreak = 0;
        }

        public void Process()
        {
            ProcessGameData();
        }

        /// <summary>
        /// Counts only wins in which at least one user zone was active; losses and games with a
        /// zero count are ignored.
        /// </summary>
        private void OnProcessBeginer(bool win, uint call)
        {
            if (!win) {
                return;
            }
            if (call == 0) {
                return;
            }
            uint winCount = AppBeginnerData.Inst.winOnUseCall;
            winCount++;
            AppBeginnerData.Inst.SetWinOnUseCall(winCount);
        }

        private void ProcessGameData()
        {
            // Every input comes from another singleton, so all of them must still be live when the
            // game finishes.
            int modeID = (int)GameModeMgr.Inst.currentMode;
            bool isWin = KlondikeGameResultMgr.Inst.isWin;
            uint gameScore = (uint)KlondikeScoreBoard.Inst.gameScore;
            uint gameTime = AppKlondikeModeMgr.Inst.current.data.gameTime;
            uint userZoneCnt = (uint)ZoneUserMgr.Inst.GetActiveUserZoneCount();

            OnProcessBeginer(isWin, userZoneCnt);

            _usedGameTime = gameTime;

            StatisticsData.GameData data = AppStatisticsData.Inst.games[modeID];
            data.AddGamesPlayed();
            data.AddTotalScore(gameScore);
            data.AddTotalTime(gameTime);
            data.AddUseTicketPlayed(userZoneCnt);
            if (isWin) {
                data.AddGamesWon();
                data.AddUseTicketWon(userZoneCnt);

                // A stored zero counts as no record, so a win sets the record when none exists;
                // for time, a lower value is better.
                if (0 == data.highScore || gameScore > data.highScore) {
                    data.SetHighScore(gameScore);
                    _recHighScore = true;
                }
                if (0 == data.bestTime || gameTime < data.bestTime) {
                    data.SetBestTime(gameTime);
                    _recBestTime = true;
                }

                data.SetCurrentLosingStreak(0);
                // A win either extends an existing streak (for example, 2 becomes 3 and
                // _currentWinStreak is set to 3) or starts a new one at 1. When a new streak
                // starts, _currentWinStreak keeps its earlier value.
                if (data.currentWinningStreak > 0) {
                    uint w = data.currentWinningStreak + 1;
                    data.SetCurrentWinningStreak(w);
                    _currentWinStreak = w;
                } else {
                    data.SetCurrentWinningStreak(1);
                }

                if (data.currentWinningStreak > data.longestWinningStreak) {
                    data.SetLongestWinningStreak(data.currentWinningStreak);
                }
            } else {
                // A loss ends the winning streak, then extends or starts the losing streak in the
                // same way, and updates the longest losing streak if it is exceeded.
                data.SetCurrentWinningStreak(0);
                if (data.currentLosingStreak > 0) {
                    uint l = data.currentLosingStreak + 1;
                    data.SetCurrentLosingStreak(l);
                } else {
                    data.SetCurrentLosingStreak(1);
                }
                if (data.currentLosingStreak > data.longestLosingStreak) {
                    data.SetLongestLosingStreak(data.currentLosingStreak);
                }
            }
        }

        private bool _recHighScore;
        private bool _recBestTime;
        private uint _currentWinStreak;
        private uint _usedGameTime;
    }

    /// <summary>
    /// Hooks that a mode calls at game events; the base class acts only on game finish, by running
    /// ActionGameFinished, and its other hooks are empty virtual methods.
    /// </summary>
    public class ModeActionBase
    {
        protected ActionGameFinished _gameFinished;

        public ActionGameFinished gameFinished { get { return _gameFinished; } }
        /// <summary>
        /// Creates the finish handler, which OnRelease, OnReset and OnActionGameFinished all use,
        /// so this must run first.
        /// </summary>
        public virtual void OnInit()
        {
            _gameFinished = new ActionGameFinished();
            _gameFinished.OnInit();
        }

        public virtual void OnRelease()
        {
            _gameFinished.OnRelease();
        }

        public virtual void OnReset()
        {
            _gameFinished.OnReset();
        }

        public virtual void OnActionGameEnter()
        {
        }

        public virtual void OnActionGameExit()
        {
        }

        public virtual void OnActionGameFinished()
        {
            _gameFinished.Process();
        }
        
        public virtual void OnActionUseTicket()
        {
        }

        public virtual void OnActionGetTicketByWatchAds()
        {
        }
    }

    /// <summary>
    /// Base class for starting a game in a mode: subclasses create param in OnInit and choose
    /// between showing the new-game UI and starting directly. The shared code seeds, resets and
    /// deals.
    /// </summary>
    public abstract class ModeFunctionNewGame
    {
        public abstract void OnInit();
        public abstract void OnRelease();
        public abstract void OnStartNewGame();
        public abstract void OnDirectStart();

        /// <summary>
        /// Loads the parameters into the current mode's data and clears the command container and
        /// the modify node for the new game.
        /// </summary>
        public virtual void OnNewGameInit(AppDataNode.ParamNewGame param)
        {
            AppKlondikeModeMgr.Inst.current.data.OnNewGameInit(param);

            AppKlondikeModeMgr.Inst.current.cmdContainer.Clear();
            AppKlondikeModeMgr.Inst.current.modifyNode.OnNewGame();
        }

        public virtual void ShowNewGameUI()
        {
            ModeNewGameInterface newGameUI = GameModeUIEvents.Inst.GetNewGameUI();
            newGameUI.ShowUI(this.param);
        }
        protected AppDataNode.ParamNewGame param;

        /// <summary>
        /// The order matters: data and logic are reset, the deck is shuffled with the seeds just
        /// stored, and the close zone is refreshed if appearance updates are pending. Only then
        /// does the state machine enter Licensing.
        /// </summary>
        protected void OnNewGameSetting(AppDataNode.ParamNewGame param)
        {
            this.OnNewGameInit(param);
            KlondikeGameLogic.Inst.OnReset();

            KlondikeAppearMgr.Inst.EnableUpdate();
            GameMode.Inst.prepareCard.OnPrepareCard();

            if (KlondikeAppearMgr.Inst.needUpdate) {
                KlondikeZoneMgr.Inst.closeZone.OnLogicUpdate();
                KlondikeZoneMgr.Inst.closeZone.OnAppearUpdate();
            }

            KlondikeGameState.Inst.GoTo(StateBase.GameState.Licensing);
        }

        public virtual void DoNewGame(AppDataNode.ParamNewGame param)
        {
            // The integer form of Random.Range excludes the upper bound, so each half is between 0
            // and 65534.
            uint low = (uint)Random.Range(0, 65535);
            uint low0 = (uint)Random.Range(0, 65535);
            System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Milliseconds since 1970 local time, truncated to 32 bits by the casts.
            uint high = (uint)(long)(System.DateTime.Now - startTime).TotalMilliseconds;

            // Packs the two halves into one 32-bit seed; for example, low 1 and low0 2 give
            // 0x00010002, which is 65538.
            param.randLow = low << 16 | low0;
            param.randHigh = high;

            OnNewGameSetting(param);
        }
    }

    /// <summary>
    /// Default deck handling: builds a 13-rank deck per suit, shuffles it with the game's stored
    /// seeds, checks the win condition and supplies the dealing strategy table.
    /// </summary>
    public class ModeFunctionPrepareCard
    {
        /// <summary>
        /// Dealing order in seven groups: group k starts with Strategy(k−1, false), followed by
        /// Strategy(j, true) for each j from k to 6, giving 7 + 6 + … + 1 = 28 entries.
        /// </summary>
        private FunctionLicensing.Strategy[] strategys = new FunctionLicensing.Strategy[]{
                                     new FunctionLicensing.Strategy(0, false),//1
                                     new FunctionLicensing.Strategy(1, true), new FunctionLicensing.Strategy(2, true), new FunctionLicensing.Strategy(3, true), new FunctionLicensing.Strategy(4, true), new FunctionLicensing.Strategy(5, true), new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(1, false),//2
                                     new FunctionLicensing.Strategy(2, true), new FunctionLicensing.Strategy(3, true), new FunctionLicensing.Strategy(4, true), new FunctionLicensing.Strategy(5, true), new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(2, false),//3
                                     new FunctionLicensing.Strategy(3, true), new FunctionLicensing.Strategy(4, true), new FunctionLicensing.Strategy(5, true), new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(3, false),//4
                                     new FunctionLicensing.Strategy(4, true), new FunctionLicensing.Strategy(5, true), new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(4, false),//5
                                     new FunctionLicensing.Strategy(5, true), new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(5, false),//6
                                     new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(6, false)//7
        };
        public virtual void OnInit()
        {
        }
        public virtual void OnRelease()
        {
        }
        public virtual void OnPrepareCard()
        {
            // Cards are gathered into the close zone first, and then its allPockers list is
            // shuffled with the seeds stored for the current game.
            KlondikeZoneMgr.Inst.closeZone.GetAllCards();
            FunctionShuffle.Inst.Shuffle(KlondikeZoneMgr.Inst.closeZone.allPockers,
                    AppKlondikeModeMgr.Inst.current.data.shuffleRandSeedLow,
                    AppKlondikeModeMgr.Inst.current.data.shuffleRandSeedHigh);
        }
        public virtual bool IsGameWin()
        {
            // The game is won only when every collect zone holds at least 13 pockers; a single
            // short zone returns false.
            for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; ++i) {
                if (KlondikeZoneMgr.Inst.collectZones[i].GetPockerCount() < 13) {
                    return false;
                }
            }
            return true;
        }

        public virtual void OnPockerInit(Transform parent, List<PockerCardLogic> targetList)
        {
            targetList.Clear();
            // The list is cleared, then ranks 1 to 13 are created for each suit, giving 13 ×
            // cSuitCount entries.
            for (int i = 0; i < PockerCardLogic.cSuitCount; ++i) {
                for (int j = 0; j < 13; ++j) {
                    PockerCardLogic pocker = PockerCreater.Inst.CreatePocker(parent, (PockerCardLogic.Suit)i, j + 1);
                    targetList.Add(pocker);
                }
            }
        }

        public virtual FunctionLicensing.Strategy[] GetLicensingStrategys()
        {
            return strategys;
        }
    }

    public abstract class ModeFunctionUserZone
    {
        public abstract void OnInit();
        public abstract void OnRelease();
        public abstract void OnUserZoneInit();
        public abstract void OnUserZoneStateChange();
    }

    public class ModeFunctionWin
    {
        public virtual void OnInit()
        { }

        public virtual void OnRelease()
        { }
        /// <summary>
        /// Enters the Happy state before statistics are processed; subclasses add their
        /// mode-specific steps before or after this call.
        /// </summary>
        public virtual void OnGameWin()
        {
            KlondikeGameState.Inst.GoTo(StateBase.GameState.Happy);
            GameMode.Inst.action.OnActionGameFinished();
        }
    }

    //classics -- begin
    public class ModeFunctionNewGameClassics : ModeFunctionNewGame
    {
        public override void OnInit()
        {
            param = new AppDataClassics.ParamClassicsNewGame();
        }

        public override void OnRelease()
        { }

        public override void OnStartNewGame()
        {
            GameMode.Inst.newGameOp.ShowNewGameUI();
        }

        public override void OnDirectStart()
        {
            // Any draw count other than 1 or 3 falls back to 1; for example, 2 becomes 1.
            if (param.flopCount != 1 && param.flopCount != 3) {
                param.flopCount = 1;
            }
            // Goes through GameMode.Inst.newGameOp, which in classics mode is this same object.
            GameMode.Inst.newGameOp.DoNewGame(param);
        }
    }

    public class ModeFunctionWinClassics : ModeFunctionWin
    {
        public override void OnGameWin()
        {
            base.OnGameWin();
            // The save file is deleted only after the shared win handling has run.
            AppKlondikeModeMgr.Inst.current.DeleteSaveFile();
        }
    }
    //classics -- end

    //dialy : leisure + data
    public class ModeFunctionNewGameDialyLeisure : ModeFunctionNewGame
    {
        public override void OnInit()
        {
            param = new AppDataDialyLeisure.ParamDialyLeisureNewGame();
        }

        public override void OnRelease()
        { }

        public override void OnStartNewGame()
        {
            // The daily draw count and seeds replace the random seeding in DoNewGame, so the deal
            // depends on the daily info.
            param.flopCount = Dialy.AppDialyInfoLeisure.Inst.flopCount;
            param.randLow = Dialy.AppDialyInfoLeisure.Inst.ranSeeds[0];
            param.randHigh = Dialy.AppDialyInfoLeisure.Inst.ranSeeds[1];

            this.OnNewGameSetting(param);
        }

        public override void OnDirectStart()
        {
            this.OnStartNewGame();
        }
    }

    public class ModeFunctionWinDialyLeisure : ModeFunctionWin
    {
        public override void OnGameWin()
        {
            // The day is marked as finished before the shared win handling runs.
            Dialy.AppDialySaver.Inst.OnFinishedDay(Dialy.AppDialyInfoLeisure.Inst.year, Dialy.AppDialyInfoLeisure.Inst.month, Dialy.AppDialyInfoLeisure.Inst.day);
            base.OnGameWin();
        }
    }
    //dialy : leisure + data

    public class GameMode
    {
        /// <summary>
        /// The enum value indexes the statistics and the UI; cModeCount counts the four modes from
        /// 0 to 3 and leaves out Invalid.
        /// </summary>
        public enum Mode {
            Invalid = -1,
            Classics = 0,
            Leisure = 1,
            Kids = 2,
            DialyLeisure =3,
        }

        public const int cModeCount = 4;

        public ModeFunctionNewGame newGameOp { get { return _newGameOp; } }
        public ModeFunctionUserZone userZoneOp { get { return _userZoneOp; } }
        public ModeFunctionWin winnerOp { get { return _winnerOp; } }
        public ModeFunctionPrepareCard prepareCard { get { return _prepareCard; } }

        public ModeActionBase action { get { return _action; } }

        public static GameMode Inst {
            get {
                return _inst;
            }
        }

        /// <summary>
        /// Returns null for Invalid or any value not listed here.
        /// </summary>
        public static GameMode Create(GameMode.Mode mode)
        {
            GameMode mo = null;
            if (Mode.Classics == mode) {
                mo = new GameModeClassics();
            } else if (Mode.Leisure == mode) {
                mo = new GameModeLeisure();
            } else if (Mode.DialyLeisure == mode) {
                mo = new GameModeDialyLeisure();
            } else if (Mode.Kids == mode) {
                mo = new GameModeKids();
            }
            return mo;
        }

        public virtual void OnInit()
        {
            _inst = this;
        }

        public virtual void OnRelease()
        {
            _inst = null;
        }

        public virtual void OnReset()
        {
            // Only the end-of-game action is reset; the strategy objects keep their state.
            _action.OnReset();
        }

        protected GameMode()
        {}

        protected ModeFunctionNewGame _newGameOp;
        protected ModeFunctionUserZone _userZoneOp;
        protected ModeFunctionWin _winnerOp;
        protected ModeFunctionPrepareCard _prepareCard;

        protected ModeActionBase _action;
        private static GameMode _inst = null;
    }

    public class GameModeClassics : GameMode
    {
        public override void OnInit()
        {
            base.OnInit();

            this.imp_newGame = new ModeFunctionNewGameClassics();
            this.imp_newGame.OnInit();
            this._newGameOp = this.imp_newGame;

            this.imp_win = new ModeFunctionWinClassics();
            this.imp_win.OnInit();
            this._winnerOp = this.imp_win;

            this._prepareCard = new ModeFunctionPrepareCard();
            this._prepareCard.OnInit();

            this._action = new ModeActionBase();
            this._action.OnInit();
        }

        /// <summary>
        /// Releases parts in the reverse order of creation, and base.OnRelease clears GameMode.Inst
        /// last.
        /// </summary>
        public override void OnRelease()
        {
            this._action.OnRelease();
            this._action = null;

            this._prepareCard.OnRelease();
            this._prepareCard = null;

            this.imp_win.OnRelease();
            this._winnerOp = null;

            this.imp_newGame.OnRelease();
            this._newGameOp = null;

            base.OnRelease();
        }

        private ModeFunctionNewGameClassics imp_newGame;
        private ModeFunctionWinClassics imp_win;

        public GameModeClassics()
        { }
    }

    /// <summary>
    /// Daily mode combines daily seeds and a daily win handler with the leisure user-zone strategy
    /// and the standard deck.
    /// </summary>
    public class GameModeDialyLeisure : GameMode
    {
        public override void OnInit()
        {
            base.OnInit();

            this.imp_newGame = new ModeFunctionNewGameDialyLeisure();
            this.imp_newGame.OnInit();
            this._newGameOp = this.imp_newGame;

            this.imp_userZone = new ModeFunctionUserZoneLeisure();
            this.imp_userZone.OnInit();
            this._userZoneOp = this.imp_userZone;

            this.imp_winner = new ModeFunctionWinDialyLeisure();
            this.imp_winner.OnInit();
            this._winnerOp = this.imp_winner;

            this._prepareCard = new ModeFunctionPrepareCard();
            this._prepareCard.OnInit();

            this._action = new ModeActionBase();
            this._action.OnInit();
        }

        public override void OnRelease()
        {
            this._action.OnRelease();
            this._action = null;

            this._prepareCard.OnRelease();
            this._prepareCard = null;

            this.imp_winner.OnRelease();
            this._winnerOp = null;

            this.imp_userZone.OnRelease();
            this._userZoneOp = null;

            this.imp_newGame.OnRelease();
            this._newGameOp = null;

            base.OnRelease();
        }

        private ModeFunctionNewGameDialyLeisure imp_newGame;
        private ModeFunctionUserZoneLeisure imp_userZone;
        private ModeFunctionWinDialyLeisure imp_winner;

        public GameModeDialyLeisure()
        { }
    }

}
