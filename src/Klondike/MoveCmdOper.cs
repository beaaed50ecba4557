/*
 * Encodes, applies and reverts moving cards between zones. The word holds the Move opcode, the
 * source id, the destination id and the card count. Applying it moves count cards and adds the
 * score from CalcMoveScore, and undo moves them back and subtracts that score.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Klondike
{
    public class MoveCmdOper : CmdOper
    {
        public MoveCmdOper() : base(CmdOper.Opcode.Move) { }

        List<PockerCardLogic> paramList = new List<PockerCardLogic>();

        public uint Encode(ZoneBase from, ZoneBase to, int count)
        {
            // Each value keeps only its low 8 bits, so zone ids and counts above 255 do not
            // survive encoding.
            uint cmd = JointCmd_4Byte((byte)opCode, (byte)from.zoneId, (byte)to.zoneId, (byte)count);
            return cmd;
        }

        /// <summary>
        /// The score is added before the cards land, so a win that the move sets off records it.
        /// Undo takes back exactly the points that the forward move gave.
        /// </summary>
        void LogicMovingPocker(ZoneBase src, ZoneBase dst, int count, int deltaScore)
        {
            //add socre
            KlondikeScoreBoard.Inst.AddScore(deltaScore);

            src.MovePockerTo(dst, count);
        }

        public void Execute(ZoneBase from, ZoneBase to, int count)
        {
            // CalcMoveScore takes the destination first and the source second.
            LogicMovingPocker(from, to, count, KlondikeScoreBoard.Inst.CalcMoveScore(to, from));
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

            // Swaps source and destination to move the same count back. It calls CalcMoveScore
            // with the same argument order as the forward move and negates the result.
            LogicMovingPocker(to, from, count, -KlondikeScoreBoard.Inst.CalcMoveScore(to, from));
        }

        bool Decode(uint cmd, out ZoneBase from, out ZoneBase to, out int count)
        {
            from = null;
            to = null;

            uint opCode = cmd >> 24;
            int zoneID1 = (int)(cmd >> 16) & 0xFF;
            int zoneID2 = (int)(cmd >> 8) & 0xFF;
            // The count is the low byte, 0..255.
            count = (int)(cmd >> 0) & 0xFF;

            // The attach bit is masked off, so an attached move word still decodes.
            opCode = (opCode & ~0x80u);
            if (opCode != (uint)CmdOper.Opcode.Move)
            {
                return false;
            }

            from = ZoneIDMgr.Inst.IDtoZone(zoneID1);
            to = ZoneIDMgr.Inst.IDtoZone(zoneID2);
            // If either id fails to resolve, decoding fails and the calling Execute or UnDo logs
            // an error and does nothing.
            if (from == null ||
                to == null)
            {
                return false;
            }
            return true;
        }
    }
}
