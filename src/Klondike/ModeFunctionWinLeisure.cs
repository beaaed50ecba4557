/*
 * On a win, runs the base win handling and then deletes the current mode's save file.
 */
using UnityEngine;

namespace Klondike
{
    public class ModeFunctionWinLeisure : ModeFunctionWin
    {
        public override void OnGameWin()
        {
            base.OnGameWin();

            // delete save file
            AppKlondikeModeMgr.Inst.current.DeleteSaveFile();
        }
    }
}
