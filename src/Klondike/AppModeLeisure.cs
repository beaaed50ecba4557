/*
 * Leisure mode wiring: fills the base fields with a Leisure saver, data node and modify node. It
 * loads the saved game on entering unless data is already held, and saves on exit only for a game
 * that was not won and is marked modified.
 */
namespace Klondike
{
    public class AppModeLeisure : AppModeNode
    {
        private AppSaverLeisure imp_saver;
        private AppDataLeisure imp_data;
        private AppModifyLeisure imp_modify;

        public AppModeLeisure() {
        }

        public override void OnInit() {
            base.OnInit();

            imp_saver = new AppSaverLeisure();
            imp_saver.OnInit();

            _saver = imp_saver;

            imp_data = new AppDataLeisure();
            imp_data.OnInit();

            _data = imp_data;

            imp_modify = new AppModifyLeisure();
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

            // _hasData becomes the load result, so a missing or invalid file leaves it false.
            _hasData = imp_saver.LoadFromFile(cmdContainer.GetCmdList(), imp_data);
        }

        public override void OnExitGame(bool isWin) {
            // A won game is not saved here, and the existing save file is left as it is.
            if (isWin) {
                return;
            }

            if (!imp_modify.isModify) {
				return;
			}

            imp_saver.SaveToFile(cmdContainer.GetCmdList(), imp_data);
            imp_modify.Clear();
        }
    }
}
