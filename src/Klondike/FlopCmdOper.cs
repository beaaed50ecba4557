/*
 * Encodes, applies and reverts turning over a card in a put zone. The word holds the attached Flop
 * opcode, the zone id and the card index. Applying it flips the card and adds 5 points, and undo
 * flips the card back and takes the 5 points away.
 */
using UnityEngine;

namespace Klondike
{
    public class FlopCmdOper : CmdOper
    {
        public FlopCmdOper() : base(CmdOper.Opcode.Flop) { }

        public uint Encode(ZoneBase zone, int index)
        {
            // Always encoded with the attach bit, so CmdMgr.Undo reverts it together with the
            // command pushed just before it.
            uint cmd = JointCmd_4Byte(GetAttachOpCode(opCode), (byte)zone.zoneId, (byte)index, 0);

            return cmd;
        }

        public void Execute(ZonePut zone, int index)
        {
            // The forward flop uses the waiting variant with false, and undo uses the immediate
            // variant with true.
            zone.FlopPockerWait(index, false);

            KlondikeScoreBoard.Inst.AddScore(5);
        }

        public override void Execute(uint cmd)
        {
            ZonePut zone;
            int index;
            if (!Decode(cmd, out zone, out index))
            {
                Debug.LogError("FlopCmdOper Execute decode Error");
                return;
            }

            Execute(zone, index);
        }

        public override void UnDo(uint cmd)
        {
            ZonePut zone;
            int index;
            if (!Decode(cmd, out zone, out index))
            {
                Debug.LogError("FlopCmdOper UnDo decode Error");
                return;
            }

            zone.FlopPockerNow(index, true);

            KlondikeScoreBoard.Inst.AddScore(-5);
        }

        bool Decode(uint cmd, out ZonePut zone, out int index)
        {
            zone = null;
            index = -1;

            uint opCode = cmd >> 24;
            int zoneID = (int)(cmd >> 16) & 0xFF;
            // The index comes from the third byte, so only values 0..255 survive encoding and
            // decoding.
            index = (int)(cmd >> 8) & 0xFF;

            opCode = (opCode & ~0x80u);
            if (opCode != (uint)CmdOper.Opcode.Flop)
            {
                return false;
            }
            // Decoding fails for an unknown zone id or for a zone that is not a put zone, so the
            // cast below only sees put zones.
            ZoneBase z = ZoneIDMgr.Inst.IDtoZone(zoneID);
            if (z == null)
            {
                return false;
            }

            if (z.type != ZoneBase.ZoneType.Put)
            {
                return false;
            }

            zone = (ZonePut)z;
            return true;
        }
    }
}
