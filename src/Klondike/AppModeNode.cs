/*
 * Abstract base for a game mode: Create picks the subclass from a GameMode value. After
 * base.OnInit has made the command container, the subclass's OnInit fills the data and modify
 * fields and, in saving modes, the saver. Subclasses decide when to load and save in OnEnterGame
 * and OnExitGame; DeleteSaveFile resets the in-memory state and removes the file.
 */
namespace Klondike {
    public abstract class AppModeNode {
        public static AppModeNode Create(int mode) {
            if (mode == (int)GameMode.Mode.Classics) {
                return new AppModeClassics();
            }
            else if (mode == (int)GameMode.Mode.Leisure) {
                return new AppModeLeisure();
            }
            else if (mode == (int)GameMode.Mode.DialyLeisure) {
                return new AppModeDialyLeisure();
            }
            else if (mode == (int)GameMode.Mode.Kids) {
                return new AppModeKids();
            }

            // Any value that matches none of the listed modes gives null.
            return null;
        }

        protected AppSaverNode _saver;
        protected AppDataNode _data;
        protected AppCmdContainer _cmdContainer;
        protected AppModifyNode _modifyNode;

        /// <summary>
        /// Set by subclasses when a save file has been loaded into data and the command list;
        /// DeleteSaveFile resets it.
        /// </summary>
        protected bool _hasData;

        public AppDataNode data {
            get { return _data; }
        }

        public AppCmdContainer cmdContainer {
            get { return _cmdContainer; }
        }

        public AppModifyNode modifyNode {
            get { return _modifyNode; }
        }

        public bool hasData {
            get { return _hasData; }
        }

        public virtual void OnInit() {
            _hasData = false;

            _cmdContainer = new AppCmdContainer();
            _cmdContainer.OnInit();
        }

        public virtual void OnRelease() {
            _data.Clear();

            _cmdContainer.OnRelease();
        }

        public abstract void OnEnterGame();

        public abstract void OnExitGame(bool isWin);

        public void DeleteSaveFile() {
            _hasData = false;

            _modifyNode.Clear();
            _data.Clear();
            _cmdContainer.OnRelease();

            _saver.DeleteSaveFile();
        }
    }
}
