/*
 * Base class for command operators that pack a move, flop or call into one uint. The first byte
 * holds the opcode with the attach flag in its top bit, and the other three bytes hold zone ids,
 * an index or a count. Subclasses encode with JointCmd_4Byte and decode by shifting, and the
 * static helpers read the opcode and the attach flag from any word.
 */
using UnityEngine;

namespace Klondike
{
    /**
     * 每个指令用四个字节表示
     *
     * uint32
     *
     * 第一个字节: P | CODE
     * 第二个字节: 区域ID
     * 第三个字节: 区域ID / 索引
     * 第四个字节: num
     */
    public class CmdOper
    {
        public enum Opcode
        {
            Move,
            Flop,
            Call,
        };

        Opcode _opCode;

        protected CmdOper(Opcode code)
        {
            _opCode = code;
        }

        public Opcode opCode
        {
            get { return _opCode; }
        }

        //attach cmd : P=1
        public byte GetAttachOpCode(Opcode code)
        {
            // Sets bit 7, so Flop (1) becomes 0x81.
            int value = (int)code;
            value |= 0x80;
            return (byte)value;
        }

        public static bool IsAttachCmd(uint cmd)
        {
            byte opCode = (byte)(cmd >> 24);

            if ((opCode & 0x80) != 0)
            {
                return true;
            }

            return false;
        }

        public static Opcode GetOpcodeByCmd(uint cmd)
        {
            byte opCode = (byte)(cmd >> 24);
            // Masks out the attach bit, so an attached flop still reads as Flop.
            return (Opcode)(opCode & 0x7F);
        }

        public virtual void OnInit()
        {

        }

        public virtual void OnRelease()
        {

        }

        public virtual void OnReset()
        {

        }

        public virtual void UnDo(uint cmd)
        {
            Debug.LogError("CmdOper->UnDo need override");
        }

        public virtual void Execute(uint cmd)
        {
            Debug.LogError("CmdOper->Execute need override");
        }

        protected uint JointCmd_4Byte(byte b1, byte b2, byte b3, byte b4)
        {
            // Packs the bytes most significant first: Move (0), zone 3, zone 5 and count 2 give
            // 0x00030502.
            return (uint)b1 << 24 | (uint)b2 << 16 | (uint)b3 << 8 | b4;
        }
    }
}
