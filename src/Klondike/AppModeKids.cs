/*
 * Kids mode wiring: puts a Kids saver, data node and modify node into the base fields. It loads
 * the save file once on entering a game and writes it on leaving a game that was not won and was
 * modified.
 */
namespace Klondike
{
    public class AppModeKids : AppModeNode
    {
        private AppSaverKids imp_saver;
        private AppDataKids imp_data;
        private AppModifyKids imp_modify;

        public AppModeKids() {
        }

        public override void OnInit() {
            base.OnInit();

            imp_saver = new AppSaverKids();
            imp_saver.OnInit();

            _saver = imp_saver;

            imp_data = new AppDataKids();
            imp_data.OnInit();

            _data = imp_data;

            imp_modify = new AppModifyKids();
            imp_modify.OnInit();

            _modifyNode = imp_modify;
        }

        public override void OnRelease() {
            imp_modify.OnRelease();
            imp_data.OnRelease();
            imp_saver.OnRelease();

            base.OnRelease();
        }

        public override void OnEnterGame() {
            if (_hasData) {
                return;
            }

            // Loads straight into the container's live list. A failed load leaves the list and
            // data cleared and _hasData false, so the next entry tries again.
            _hasData = imp_saver.LoadFromFile(cmdContainer.GetCmdList(), imp_data);
        }

        public override void OnExitGame(bool isWin) {
            if (isWin) {
                return;
            }

            // Nothing is written unless a hook marked the game modified; the flag is reset only
            // after the write.
            if (!imp_modify.isModify) {
                return;
            }

            imp_saver.SaveToFile(cmdContainer.GetCmdList(), imp_data);
            imp_modify.Clear();
        }
    }
}
