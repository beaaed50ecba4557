/*
 * Builds, drives and tears down every manager of one Klondike game session. OnInit creates each
 * manager in a fixed order, passing parts of the given KlondikeGameUI to those that need them,
 * publishes itself as the static instance and then moves the game state to Starting. OnUpdate
 * forwards the frame time to the managers that tick. OnReset resets every manager in creation
 * order and then raises a game-reset event. OnRelease clears the instance and releases the
 * managers in roughly the reverse order. Managers reach one another through static instances, so
 * the creation order decides which ones exist while each OnInit runs.
 */
using UnityEngine;

namespace Klondike
{
    public class KlondikeGameLogic
    {
        private static KlondikeGameLogic _inst = null;

        //refrence
        KlondikeGameResultMgr resultMgr;
        KlondikeHintMgr hintMgr;
        GameFunctionMgr functionMgr;
        KlondikeZoneMgr zoneMgr;
        KlondikeLayout layout;
        PockerContainer pockerContainer;
        PockerCreater pockerCreater;

        KlondikeGameState gameState;
        EvaluateStrategy evaluate;
        AutoSolveMgr autoSolve;
        HappyMgr happyMgr;

        SelectorContainer selectorContainer;
        CmdMgr cmdMgr;
        KlondikeScoreBoard scoreBoard;
        KlondikeAppearMgr appearMgr;
        KlondikeConfig config;
        PlayerInputMgr playerInputMgr;
        KlondikeTimeMgr timeMgr;
        KlondikePauseMgr pauseMgr;
        KlondikeEventMgr eventMgr;

        GameModeMgr gameModeMgr;
        KlondikeSkinMgr skinMgr;

        public KlondikeGameLogic()
        {
        }

        public static KlondikeGameLogic Inst
        {
            get
            {
                return _inst;
            }
        }
            
        /// <summary>
        /// Each manager is built and its OnInit runs before the next one is created, so a manager's
        /// OnInit can only rely on managers created above it.
        /// </summary>
        public void OnInit(KlondikeGameUI ui)
        {
            skinMgr = new KlondikeSkinMgr();
            skinMgr.OnInit(ui.skinContainerUI);

            gameModeMgr = new GameModeMgr();
            gameModeMgr.OnInit(ui.gameModeCtrlUI);

            eventMgr = new KlondikeEventMgr();
            eventMgr.OnInit();

            playerInputMgr = new PlayerInputMgr();
            playerInputMgr.OnInit();    

            config = new KlondikeConfig();
            config.OnInit();

            appearMgr = new KlondikeAppearMgr();
            appearMgr.OnInit();                             

            scoreBoard = new KlondikeScoreBoard();
            scoreBoard.OnInit();                                

            cmdMgr = new CmdMgr();
            cmdMgr.OnInit();

            selectorContainer = new SelectorContainer();
            selectorContainer.OnInit();

            gameState = new KlondikeGameState();
            gameState.OnInit();

            layout = new KlondikeLayout();    
            layout.OnInit(ui.layoutUI);

            zoneMgr = new KlondikeZoneMgr();
            zoneMgr.OnInit();
            // The zone layout is built from the whole UI, after both the zone manager and the
            // layout have been initialised.
            zoneMgr.ZoneLayoutInit(ui);


            pockerCreater = new PockerCreater();
            pockerCreater.OnInit();

            pockerContainer = new PockerContainer();
            pockerContainer.OnInit(ui);

            functionMgr = new GameFunctionMgr();
            functionMgr.OnInit();

            hintMgr = new KlondikeHintMgr();
            hintMgr.OnInit();

            resultMgr = new KlondikeGameResultMgr();
            resultMgr.OnInit();

            timeMgr = new KlondikeTimeMgr();
            timeMgr.OnInit();

            pauseMgr = new KlondikePauseMgr();
            pauseMgr.OnInit();

            evaluate = new EvaluateStrategy();
            evaluate.OnInit();

            autoSolve = new AutoSolveMgr();
            autoSolve.OnInit(ui.autoSolveUI);

            happyMgr = new HappyMgr();
            happyMgr.OnInit(ui.happyUI);

            // Inst stays null until every manager exists; it is set just before the game state
            // moves to Starting.
            _inst = this;

            OnGameLogicInit();
        }

        public void OnRelease()
        {
            // The instance is cleared first, so Inst already returns null while the managers
            // release.
            _inst = null;

            // The win flag is read before resultMgr is released, because gameModeMgr.OnRelease
            // needs it and runs near the end.
            bool isWin = resultMgr.isWin;

            happyMgr.OnRelease();
            autoSolve.OnRelease();
            evaluate.OnRelease();
            pauseMgr.OnRelease();
            timeMgr.OnRelease();
            resultMgr.OnRelease();
            hintMgr.OnRelease();
            functionMgr.OnRelease();
            pockerContainer.OnRelease(); 
            pockerCreater.OnRelease();
            zoneMgr.OnRelease();
            layout.OnRelease();
            gameState.OnRelease();
            selectorContainer.OnRelease();
            cmdMgr.OnRelease();
            scoreBoard.OnRelease();
            appearMgr.OnRelease();
            config.OnRelease();
            playerInputMgr.OnRelease();
            eventMgr.OnRelease();

            gameModeMgr.OnRelease(isWin);

            skinMgr.OnRelease();
        }

        /// <summary>
        /// Resets in the same order as creation, unlike OnRelease; the game-reset event is raised
        /// only after every manager has been reset.
        /// </summary>
        public void OnReset()
        {   
            skinMgr.OnReset();
            gameModeMgr.OnReset();
            eventMgr.OnReset();
            playerInputMgr.OnReset();
            config.OnReset();
            appearMgr.OnReset();
            scoreBoard.OnReset(); 
            cmdMgr.OnReset();
            selectorContainer.OnReset();
            gameState.OnReset();
            layout.OnReset();
            zoneMgr.OnReset();
    		pockerCreater.OnReset();
            pockerContainer.OnReset();
            functionMgr.OnReset();
            hintMgr.OnReset();
            resultMgr.OnReset();
            timeMgr.OnReset();
            pauseMgr.OnReset();
            evaluate.OnReset();

            autoSolve.OnReset();
            happyMgr.OnReset();

            AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgOnGameReset, null);
        }
            
        /// <summary>
        /// Only six managers tick each frame: hints, game state, zones, functions, timer and
        /// auto-solve, with hints updated before the game state.
        /// </summary>
        public void OnUpdate(float dt)
        {
            hintMgr.OnUpdate(dt); 

            gameState.OnUpdate(dt);
            zoneMgr.OnUpdate(dt);
            functionMgr.OnUpdate(dt);
            timeMgr.OnUpdate(dt);

            autoSolve.OnUpdate(dt);
        }

        /// <summary>
        /// Runs at the end of OnInit, when every manager and the static instance exist: it raises
        /// the call-changed event first, then enters the Starting state.
        /// </summary>
        private void OnGameLogicInit()
        {
            AppEventMgr.Inst.mEventOp.TriggerEvent(AppEventMgr.msgCallChanged, null);

            KlondikeGameState.Inst.GoTo(StateBase.GameState.Starting);
        }
    }
}
