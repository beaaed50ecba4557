/*
 * Encodes and checks the command that calls a user zone. Encode packs the Call opcode and the zone
 * id. Execute only checks that the target is an inactive user zone, and UnDo decodes the same word
 * and deactivates the zone.
 */
using UnityEngine;

namespace Klondike
{
    public class CallCmdOper : CmdOper
    {
        public CallCmdOper() : base(CmdOper.Opcode.Call) { }

        public uint Encode(ZoneBase zone)
        {
            // Only the zone id byte is filled in, and the attach bit is left clear, so Undo
            // reverts a call on its own.
            uint cmd = JointCmd_4Byte((byte)opCode, (byte)zone.zoneId, 0, 0);

            return cmd;
        }

        public void Execute(ZoneUser userZone)
        {
            if (userZone == null)
            {
                return;
            }

            if (userZone.type != ZoneBase.ZoneType.User)
            {
                return;
            }

            // An already active zone is logged as an error and left as it is.
            if (userZone.isActive)
            {
                Debug.LogError("CallCmdOper Execute Call, but is already Active!");
                return;
            }
        }

        public override void Execute(uint cmd)
        {
            ZoneUser userZone;
            if (!Decode(cmd, out userZone))
            {
                Debug.LogError("CallCmdOper Execute Error ! decode error MoveCmd");
                return;
            }

            Execute(userZone);
        }


        public override void UnDo(uint cmd)
        {
            ZoneUser userZone;
            if (!Decode(cmd, out userZone))
            {
                Debug.LogError("CallCmdOper UnDo Error ! decode error MoveCmd");
                return;
            }

            if (userZone == null)
            {
                return;
            }

            userZone.SetActive(false);
        }

        bool Decode(uint cmd, out ZoneUser userZone)
        {
            userZone = null;

            uint opCode = cmd >> 24;
            int zoneID1 = (int)(cmd >> 16) & 0xFF;

            // Clears the attach bit so that an attached Call word still decodes.
            opCode = (opCode & ~0x80u);
            if (opCode != (uint)CmdOper.Opcode.Call)
            {
                return false;
            }
            ZoneBase zone = ZoneIDMgr.Inst.IDtoZone(zoneID1);

            // The cast passes a null zone through as null, which UnDo checks, but it throws
            // InvalidCastException if the id belongs to a zone of another type.
            userZone = (ZoneUser)zone;
            return true;
        }
    }
}
