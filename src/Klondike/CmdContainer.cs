/*
 * Thin wrapper that forwards command-stack calls to AppKlondikeModeMgr.Inst.current.cmdContainer,
 * so the history lives with the current mode; push and pop also report a change to that mode's
 * modifyNode.
 */
using UnityEngine;

namespace Klondike
{
    /**
     * 对于堆, 每次只看栈顶元素
     */
    public class CmdContainer
    {

        public void OnInit()
        {
        }

        public void OnRelease()
        {

        }

        public void PushCmd(uint cmd)
        {
            AppKlondikeModeMgr.Inst.current.cmdContainer.PushCmd(cmd);
            AppKlondikeModeMgr.Inst.current.modifyNode.OnCmdModify();
        }

        public bool IsEmpty()
        {
            return AppKlondikeModeMgr.Inst.current.cmdContainer.IsEmpty();
        }

        public uint PopCmd()
        {
            // The change is reported before the pop, whereas PushCmd reports it after pushing.
            AppKlondikeModeMgr.Inst.current.modifyNode.OnCmdModify();
            return AppKlondikeModeMgr.Inst.current.cmdContainer.PopCmd();
        }

        public bool GetTopCmd(int topIndex, out uint cmd)
        {
            return AppKlondikeModeMgr.Inst.current.cmdContainer.GetTopCmd(topIndex, out cmd);
        }
    }
}
