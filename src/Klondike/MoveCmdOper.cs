using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
    /// <summary>
    /// Records a move as source id, target id and card count. Count is one byte, so it wraps above
    /// 255.
    /// </summary>
    public class MoveCmdOper : CmdOper
    {
        public MoveCmdOper() : base(CmdOper.Opcode.Move) { }

        List<PockerCardLogic> paramList = new List<PockerCardLogic>();

        public uint Encode(ZoneBase from, ZoneBase to, int count)
        {
            uint cmd = 0;
            cmd = JointCmd_4Byte((byte)opCode, (byte)from.zoneId, (byte)to.zoneId, (byte)count);
            return cmd;
        }

        /// <summary>
        /// The score is computed after the cards land, from the destination and source. Undo calls
        /// this with the zones swapped, so it scores the reverse move as well.
        /// </summary>
        void LogicMovingPocker(ZoneBase src, ZoneBase dst, int count)
        {
            src.MovePockerTo(dst, count);

            //add socre
            int deltaScore = KlondikeScoreBoard.Inst.CalcMoveScore(dst, src);
            KlondikeScoreBoard.Inst.AddScore(deltaScore);
        }

        public void Execute(ZoneBase from, ZoneBase to, int count)
        {
            LogicMovingPocker(from, to, count);
        }

        public override void Execute(uint cmd)
        {
            ZoneBase from;
            ZoneBase to;
            int count;
            if (!Decode(cmd, out from, out to, out count))
            {
                Debug.LogError("MoveCmdOper Execute Error ! decode error MoveCmd");
                return;
            }

            Execute(from, to, count);
        }

        public override void UnDo(uint cmd)
        {
            ZoneBase from;
            ZoneBase to;
            int count;
            if (!Decode(cmd, out from, out to, out count))
            {
                Debug.LogError("MoveCmdOper UnDo Error ! decode error MoveCmd");
                return;
            }

            LogicMovingPocker(to, from, count);
        }

        /// <summary>
        /// Fails if either zone id does not map to a zone. The opcode is compared with the attach
        /// bit removed.
        /// </summary>
        bool Decode(uint cmd, out ZoneBase from, out ZoneBase to, out int count)
        {
            from = null;
            to = null;

            uint opCode = cmd >> 24;
            int zoneID1 = (int)(cmd >> 16) & 0xFF;
            int zoneID2 = (int)(cmd >> 8) & 0xFF;
            count = (int)(cmd >> 0) & 0xFF;

            opCode = (opCode & ~0x80u);
            if (opCode != (uint)CmdOper.Opcode.Move)
            {
                return false;
            }

            from = ZoneIDMgr.Inst.IDtoZone(zoneID1);
            to = ZoneIDMgr.Inst.IDtoZone(zoneID2);
            if (from == null ||
                to == null)
            {
                return false;
            }
            return true;
        }
    }
}
