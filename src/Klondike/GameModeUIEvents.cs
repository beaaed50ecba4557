/*
 * Routes game events to the UI components of the current play mode. OnInit caches, for every mode
 * index, the interface components found on the GameModeCtrlUI objects. It then stores the chosen
 * mode and initialises only that mode's new-game, winner and dead handlers before publishing Inst;
 * the top and bottom bars get no lifecycle calls. Later calls index the arrays with currentMode,
 * which OnRelease sets to -1 after clearing Inst.
 */
using UnityEngine;

namespace Klondike
{
    //游戏模式UI管理
    public class GameModeUIEvents
    {
        private static GameModeUIEvents _inst = null;

        /// <summary>
        /// Index into every per-mode array below; valid from OnInit until OnRelease.
        /// </summary>
        private int currentMode;
        //每种玩法不同的UI节点
        private ModeTopBarInterface[] topOps = new ModeTopBarInterface[GameMode.cModeCount];
        private ModeBottomBarInterface[] bottomOps = new ModeBottomBarInterface[GameMode.cModeCount];
        private ModeNewGameInterface[] newGameOps = new ModeNewGameInterface[GameMode.cModeCount];
        private ModeWinnerInterface[] winnerOps = new ModeWinnerInterface[GameMode.cModeCount];
        private ModeDeadInterface[] deadOps = new ModeDeadInterface[GameMode.cModeCount];

        public GameModeUIEvents()
        {
        }
        public static GameModeUIEvents Inst
        {
            get
            {
                return _inst;
            }
        }
        //静态UI结构
        private void OpsInit(GameModeCtrlUI modeCtrlUI)
        {
            // A mode whose GameModeCtrlUI slot is null keeps a null entry, and the Init, Release
            // and Reset helpers skip null entries.
            for (int ii = 0; ii < GameMode.cModeCount; ++ii) {
                if (modeCtrlUI.topBars[ii] != null) {
                    topOps[ii] = modeCtrlUI.topBars[ii].GetComponent<ModeTopBarInterface>();
                }
                if (modeCtrlUI.bottomBars[ii] != null) {
                    bottomOps[ii] = modeCtrlUI.bottomBars[ii].GetComponent<ModeBottomBarInterface>();
                }
                if (modeCtrlUI.newGameObjs[ii] != null) {
                    newGameOps[ii] = modeCtrlUI.newGameObjs[ii].GetComponent<ModeNewGameInterface>();
                }
                if (modeCtrlUI.winnerObjs[ii] != null) {
                    winnerOps[ii] = modeCtrlUI.winnerObjs[ii].GetComponent<ModeWinnerInterface>();
                }
                if (modeCtrlUI.deadObjs[ii] != null) {
                    deadOps[ii] = modeCtrlUI.deadObjs[ii].GetComponent<ModeDeadInterface>();
                }
            }
        }
        private void InitCurrent()
        {
            if (newGameOps[currentMode] != null) {
                newGameOps[currentMode].OnInit();
            }
            if (winnerOps[currentMode] != null) {
                winnerOps[currentMode].OnInit();
            }
            if (deadOps[currentMode] != null) {
                deadOps[currentMode].OnInit();
            }
        }
        private void ReleaseCurrent()
        {
            if (winnerOps[currentMode] != null) {
                winnerOps[currentMode].OnRelease();
            }
            if (newGameOps[currentMode] != null) {
                newGameOps[currentMode].OnRelease();
            }
            if (deadOps[currentMode] != null) {
                deadOps[currentMode].OnRelease();
            }
        }
        private void ResetCurrent()
        {
            if (newGameOps[currentMode] != null) {
                newGameOps[currentMode].OnReset();
            }
            if (winnerOps[currentMode] != null) {
                winnerOps[currentMode].OnReset();
            }
            if (deadOps[currentMode] != null) {
                deadOps[currentMode].OnReset();
            }
        }
        public void OnInit(GameModeCtrlUI modeCtrlUI, int mode)
        {
            currentMode = mode;
            OpsInit(modeCtrlUI);
            InitCurrent();

            // Inst is published only after the handlers are initialised, so code reaching it sees
            // a ready object.
            _inst = this;
        }
        public void OnRelease()
        {
            _inst = null;

            ReleaseCurrent();

            currentMode = -1;
        }
        public void OnReset()
        {
            ResetCurrent();
        }
        public void UIOnScoreChanged()
        {
            // No null check here: the current mode must have a top bar, and for
            // UIOnFlushAppearUpdate a bottom bar as well.
            topOps[currentMode].OnScoreValueChanged();
        }
        public void UIOnTimeChanged()
        {
            topOps[currentMode].OnGameTimeChange();
        }
        /// <summary>
        /// A full refresh that ignores KlondikeAppearMgr.needUpdate, unlike the leisure top bar's
        /// score and time handlers.
        /// </summary>
        public void UIOnFlushAppearUpdate()
        {
            topOps[currentMode].FlushAppearUpdate();
            bottomOps[currentMode].FlushAppearUpdate();
        }
        public ModeNewGameInterface GetNewGameUI()
        {
            // Returns null when the current mode has no such object; the same holds for
            // GetWinnerUI and GetDeadUI.
            return newGameOps[currentMode];
        }
        public ModeWinnerInterface GetWinnerUI()
        {
            return winnerOps[currentMode];
        }
        public ModeDeadInterface GetDeadUI()
        {
            return deadOps[currentMode];
        }
    }

    /// <summary>
    /// Score, time and full-refresh callbacks that each mode's top bar implements.
    /// </summary>
    public interface ModeTopBarInterface
    {
        void OnScoreValueChanged();
        void OnGameTimeChange();
        void FlushAppearUpdate();
    }

    public interface ModeBottomBarInterface
    {
        void FlushAppearUpdate();
    }

    /// <summary>
    /// ShowUI takes the mode's new-game parameters; the leisure mode casts them to its own subtype.
    /// </summary>
    public interface ModeNewGameInterface
    {
        void OnInit();
        void OnRelease();
        void OnReset();
        void ShowUI(AppDataNode.ParamNewGame param);
    }

    /// <summary>
    /// Winner screen contract, with the same lifecycle as the new-game and dead UIs.
    /// </summary>
    public interface ModeWinnerInterface
    {
        void OnInit();
        void OnRelease();
        void OnReset();
        void ShowUI();
    }

    /// <summary>
    /// Shown by DeadGameProcess when a call cannot help with a dead game.
    /// </summary>
    public interface ModeDeadInterface
    {
        void OnInit();
        void OnRelease();
        void OnReset();
        void ShowUI();
    }
}
