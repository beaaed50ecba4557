/*
 * Leisure mode starts games the way classics does, either through the new-game UI or by a direct
 * start with a draw count of 1 or 3 and random seeds. It combines that with the leisure user-zone
 * and win strategies, the standard deck and the base end-of-game action.
 */
using UnityEngine;

namespace Klondike
{
    /*leisure*/
    public class ModeFunctionNewGameLeisure : ModeFunctionNewGame
    {
        public override void OnInit()
        {
            param = new AppDataLeisure.ParamLeisureNewGame();
        }

        public override void OnRelease()
        { }

        public override void OnStartNewGame()
        {
            GameMode.Inst.newGameOp.ShowNewGameUI();
        }

        public override void OnDirectStart()
        {
            // Any draw count other than 1 or 3 is reset to 1 before dealing.
            if (param.flopCount != 1 && param.flopCount != 3) {
                param.flopCount = 1;
            }
            GameMode.Inst.newGameOp.DoNewGame(param);
        }
    }

    public class GameModeLeisure : GameMode
    {
        public override void OnInit()
        {
            // base.OnInit runs first so that GameMode.Inst is set before any strategy is built;
            // OnRelease mirrors this creation order in reverse.
            base.OnInit();

            this.imp_newGame = new ModeFunctionNewGameLeisure();
            this.imp_newGame.OnInit();
            this._newGameOp = this.imp_newGame;

            this.imp_userZone = new ModeFunctionUserZoneLeisure();
            this.imp_userZone.OnInit();
            this._userZoneOp = this.imp_userZone;

            this.imp_win = new ModeFunctionWinLeisure();
            this.imp_win.OnInit();
            this._winnerOp = this.imp_win;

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

            this.imp_win.OnRelease();
            this._winnerOp = null;

            this.imp_userZone.OnRelease();
            this._userZoneOp = null;

            this.imp_newGame.OnRelease();
            this._newGameOp = null;

            base.OnRelease();
        }

        private ModeFunctionNewGameLeisure imp_newGame;
        private ModeFunctionUserZoneLeisure imp_userZone;
        private ModeFunctionWinLeisure imp_win;

        public GameModeLeisure()
        { }
    }
    /*leisure*/
}
