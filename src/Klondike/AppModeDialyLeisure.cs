/*
 * DialyLeisure mode wiring: creates data and modify nodes and hands them to the base fields. Its
 * enter and exit hooks are empty, so it neither loads nor saves game files.
 */
namespace Klondike
{
    public class AppModeDialyLeisure : AppModeNode
    {
        private AppDataDialyLeisure imp_data;
        private AppModifyDialyLeisure imp_modify;

        public AppModeDialyLeisure() {
        }

        public override void OnInit() {
            base.OnInit();
            imp_data = new AppDataDialyLeisure();
            imp_data.OnInit();

            _data = imp_data;

            imp_modify = new AppModifyDialyLeisure();
            imp_modify.OnInit();

            _modifyNode = imp_modify;
        }

        /// <summary>
        /// Releases in reverse order of creation, and then the base clears the data.
        /// </summary>
        public override void OnRelease() {
            imp_modify.OnRelease();
            imp_data.OnRelease();

            base.OnRelease();
        }

        public override void OnEnterGame() {
        }

        public override void OnExitGame(bool isWin) {
        }
    }
}
