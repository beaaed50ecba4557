using UnityEngine;

namespace Klondike
{
    //game data -- begin
    public class AppDataLeisure
    {
        public enum OpDirection
        {
            Undo = 0,
            Redo = 1,
            Invalid = 2,
        }
        public class ParamLeisureNewGame : AppDataNode.ParamNewGame
        {
        }

        public class NodeValidMgr
        {
            public AppDataNode.ZoneMove maxValidNodeUndo;
            public AppDataNode.ZoneMove maxValidNodeRedo;

            public NodeValidMgr()
            { }

            /// <summary>
            /// Re-reads the newest undo and redo nodes; null at either slot disables that button.
            /// </summary>
            public void Check()
            {
                maxValidNodeUndo = AppKlondikeModeMgr.Inst.current.modifyNode.At((int)AppDataClassics.ModifyNode.ModiStatus.Undo);
                maxValidNodeRedo = AppKlondikeModeMgr.Inst.current.modifyNode.At((int)AppDataClassics.ModifyNode.ModiStatus.Redo);
            }

            public bool CanUndoExec()
            {
                return maxValidNodeUndo != null;
            }
            public bool CanRedoExec()
            {
                return maxValidNodeRedo != null;
            }
        }

        public NodeValidMgr nodeValidMgr;
        public AppDataLeisure()
        { }
        /// <summary>
        /// Disposes the old manager before replacing it, so only one is live.
        /// </summary>
        public void ResetNodeValidMgr()
        {
            KSupportFtn.ClassDispose(ref this.nodeValidMgr);
            this.nodeValidMgr = new NodeValidMgr();
        }

        /// <summary>
        /// Anything other than the undo or redo button gives Invalid.
        /// </summary>
        public static OpDirection DetectOpDirection(OpFun.Operation op)
        {
            OpDirection opStatus = OpDirection.Invalid;

            if (Klondike.OpFun.Operation.TypeUndoButton == op.type) {
                opStatus = OpDirection.Undo;
            }
            if (Klondike.OpFun.Operation.TypeRedoButton == op.type) {
                opStatus = OpDirection.Redo;
            }
            return opStatus;
        }
    }
    //game data -- end

    //module include function in leisure mode
    public class ModeFunctionWinLeisure : ModeFunctionWin
    {
        public override void OnGameWin()
        {
            base.OnGameWin();
        }
    }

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

        /// <summary>
        /// Only draw-1 or draw-3 is allowed; any other value falls back to 1.
        /// </summary>
        public override void OnDirectStart()
        {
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
