/*
 * Central entry point for game commands. Each Execute method encodes its command into a 32-bit
 * word, pushes it onto the mode's command stack and then applies it through the matching operator.
 * ExecuteCmd replays an existing word without pushing it, and Undo pops words and reverts them.
 * OnInit must run before the other calls, since it creates the container and the operators and
 * publishes Inst.
 */
using UnityEngine;


namespace Klondike
{
    public class CmdMgr
    {
        //opCode =========
        MoveCmdOper moveOper;
        FlopCmdOper flopOper;
        CallCmdOper callOper;

        public CmdContainer container;

        public static CmdMgr Inst
        {
            get { return _inst; }
        }

        /// <summary>
        /// Each operator is created once here and reused for every command of its type.
        /// </summary>
        void CmdOperInit()
        {
            moveOper = new MoveCmdOper();
            moveOper.OnInit();
            flopOper = new FlopCmdOper();
            flopOper.OnInit();
            callOper = new CallCmdOper();
            callOper.OnInit();
        }

        void CmdOperRelease()
        {
            callOper.OnRelease();
            flopOper.OnRelease();
            moveOper.OnRelease();
        }

        void CmdOperReset()
        {
            flopOper.OnReset();
            moveOper.OnReset();
        }

        public void OnInit()
        {
            container = new CmdContainer();
            container.OnInit();
            CmdOperInit();
            _inst = this;
        }

        public void OnRelease()
        {
            _inst = null;

            CmdOperRelease();
            container.OnRelease();
        }

        public void OnReset()
        {

            CmdOperReset();
        }

        public void ExecuteMove(ZoneBase from, ZoneBase to, int count)
        {
            uint cmd = moveOper.Encode(from, to, count);
            // The word is pushed before the move is applied, so it is already on the stack while
            // the move's side effects run.
            container.PushCmd(cmd);

            // The score is sampled around Execute to report the move's score change: 100 before
            // and 110 after passes 10 to the event.
            int curScore = KlondikeScoreBoard.Inst.gameScore;

            moveOper.Execute(from, to, count);

            int diffScore = KlondikeScoreBoard.Inst.gameScore - curScore;

            KlondikeEventMgr.Inst.OnEventPlayerExecuteMoveCmd(diffScore);
        }

        public void ExecuteFlop(ZonePut zone, int index)
        {
            uint cmd = flopOper.Encode(zone, index);
            // Flop words carry the attach bit, so Undo reverts this flop together with the command
            // pushed just before it.
            container.PushCmd(cmd);

            flopOper.Execute(zone, index);
        }

        public void ExecuteCall(ZoneUser zone)
        {
            uint cmd = callOper.Encode(zone);
            container.PushCmd(cmd);

            callOper.Execute(zone);
        }

        //用于播放和自动回答
        public void ExecuteCmd(uint cmd)
        {
            // Dispatches on the opcode with the attach bit masked off. Unlike ExecuteMove, it
            // neither pushes to the stack nor fires player events.
            CmdOper.Opcode code = CmdOper.GetOpcodeByCmd(cmd);
            if (code == CmdOper.Opcode.Move)
            {
                moveOper.Execute(cmd);
            }
            else if (code == CmdOper.Opcode.Flop)
            {
                flopOper.Execute(cmd);
            }
            else if (code == CmdOper.Opcode.Call)
            {
                callOper.Execute(cmd);
            }
            else
            {
                Debug.LogError("CmdMgr ExecuteCmd op: " + code);
            }
        }


        public void Undo()
        {
            if (container.IsEmpty())
            {
                return;
            }

            // An empty stack makes Undo do nothing; otherwise the top word is reverted first.
            uint cmd = container.PopCmd();

            // An attached word, such as any flop, is undone first, and then the word beneath it is
            // popped and undone too, so one Undo reverts the pair in reverse order.
            bool andAttach = CmdOper.IsAttachCmd(cmd);
            if (andAttach)
            {
                UndoCmd(cmd);
                cmd = container.PopCmd();
            }

            UndoCmd(cmd);

            // Events and sound fire once per Undo call, even when two words were reverted.
            KlondikeEventMgr.Inst.OnEventPlayerExecuteUnDo();

            KlondikeAudioMgr.Inst.PlayUndo();
        }

        void UndoCmd(uint cmd)
        {
            // Unknown opcodes are ignored silently here, whereas ExecuteCmd logs them.
            CmdOper.Opcode code = CmdOper.GetOpcodeByCmd(cmd);
            if (code == CmdOper.Opcode.Move)
            {
                moveOper.UnDo(cmd);
            }
            else if (code == CmdOper.Opcode.Flop)
            {
                flopOper.UnDo(cmd);
            }
            else if (code == CmdOper.Opcode.Call)
            {
                callOper.UnDo(cmd);
            }
        }

        static CmdMgr _inst = null;
    }
}
