/*
 * Kids mode uses a shortened deck with ranks 1 to 10 per suit and is won when every collect zone
 * holds ten pockers. It deals with its own shorter strategy table and always starts with a draw
 * count of 1 and random seeds. GameModeKids assembles these with the leisure user-zone strategy
 * and the base end-of-game action, and releases them in reverse order.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Klondike
{
    //module include function in kids mode
    public class ModeFunctionPrepareCardKids : ModeFunctionPrepareCard
    {
        public override bool IsGameWin()
        {
            for (int i = 0; i < KlondikeZoneMgr.cCollectZoneCount; ++i) {
                // Ten pockers in a collect zone count as complete, matching the ten ranks dealt
                // per suit.
                if (KlondikeZoneMgr.Inst.collectZones[i].GetPockerCount() < 10) {
                    return false;
                }
            }
            return true;
        }
        public override void OnPockerInit(Transform parent, List<PockerCardLogic> targetList)
        {
            targetList.Clear();
            for (int i = 0; i < PockerCardLogic.cSuitCount; ++i) {
                // Only ranks 1 to 10 are created, so the deck holds 10 × cSuitCount pockers.
                for (int j = 0; j < 10; ++j) {
                    PockerCardLogic pocker = PockerCreater.Inst.CreatePocker(parent, (PockerCardLogic.Suit)i, j + 1);

                    targetList.Add(pocker);
                }
            }
        }
        /// <summary>
        /// This is the standard table without the six true entries that follow Strategy(0, false),
        /// so it has 22 entries instead of 28.
        /// </summary>
        FunctionLicensing.Strategy[] kid_strategys = new FunctionLicensing.Strategy[]{
                                     new FunctionLicensing.Strategy(0, false),
                                     new FunctionLicensing.Strategy(1, false),
                                     new FunctionLicensing.Strategy(2, true), new FunctionLicensing.Strategy(3, true), new FunctionLicensing.Strategy(4, true), new FunctionLicensing.Strategy(5, true), new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(2, false),
                                     new FunctionLicensing.Strategy(3, true), new FunctionLicensing.Strategy(4, true), new FunctionLicensing.Strategy(5, true), new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(3, false),
                                     new FunctionLicensing.Strategy(4, true), new FunctionLicensing.Strategy(5, true), new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(4, false),
                                     new FunctionLicensing.Strategy(5, true), new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(5, false),
                                     new FunctionLicensing.Strategy(6, true),
                                     new FunctionLicensing.Strategy(6, false)
        };

        public override FunctionLicensing.Strategy[] GetLicensingStrategys()
        {
            return kid_strategys;
        }
    }

    public class ModeFunctionWinKids : ModeFunctionWin
    {
        public override void OnGameWin()
        {
            base.OnGameWin();
            // As in classics, the save file is removed once the win has been handled.
            AppKlondikeModeMgr.Inst.current.DeleteSaveFile();
        }
    }

    public class ModeFunctionNewGameKids : ModeFunctionNewGame
    {
        public override void OnInit()
        {
            param = new AppDataKids.ParamKidsNewGame();
        }

        public override void OnRelease()
        { }

        public override void OnStartNewGame()
        {
            // The draw count is fixed at 1 and the seeds are random; no new-game UI is shown in
            // this mode.
            this.param.flopCount = 1;

            GameMode.Inst.newGameOp.DoNewGame(param);
        }

        public override void OnDirectStart()
        {
            this.OnStartNewGame();
        }
    }

    public class GameModeKids : GameMode
    {
        public override void OnInit()
        {
            base.OnInit();

            this.imp_newGame = new ModeFunctionNewGameKids();
            this.imp_newGame.OnInit();
            this._newGameOp = this.imp_newGame;

            this.imp_userZone = new ModeFunctionUserZoneLeisure();
            this.imp_userZone.OnInit();
            this._userZoneOp = this.imp_userZone;

            this.imp_win = new ModeFunctionWinKids();
            this.imp_win.OnInit();
            this._winnerOp = this.imp_win;

            // The kids deck strategy is kept in its own field and also exposed through
            // prepareCard.
            this.imp_prepare = new ModeFunctionPrepareCardKids();
            this.imp_prepare.OnInit();
            this._prepareCard = this.imp_prepare;

            this._action = new ModeActionBase();
            this._action.OnInit();
        }

        public override void OnRelease()
        {
            // Released in the reverse order of creation; base.OnRelease clears GameMode.Inst last.
            this._action.OnRelease();
            this._action = null;

            this.imp_prepare.OnRelease();
            this._prepareCard = null;

            this.imp_win.OnRelease();
            this._winnerOp = null;

            this.imp_userZone.OnRelease();
            this._userZoneOp = null;

            this.imp_newGame.OnRelease();
            this._newGameOp = null;

            base.OnRelease();
        }

        private ModeFunctionNewGameKids imp_newGame;
        private ModeFunctionUserZoneLeisure imp_userZone;
        private ModeFunctionPrepareCardKids imp_prepare;
        private ModeFunctionWinKids imp_win;

        public GameModeKids()
        { }
    }
}
