/*
 * Base dirty flag for a game mode: the hooks do nothing here, and subclasses choose which of them
 * set the flag. OnInit and Clear reset it, and the modes call Clear after a save.
 */
namespace Klondike {
	public class AppModifyNode {
		protected bool _isModify;

		public bool isModify {
			get { return _isModify; }
		}

		public virtual void OnInit() {
			_isModify = false;
		}

		public virtual void OnRelease() {
		}

		public virtual void Clear() {
			_isModify = false;
		}

		public virtual void OnTimeModify() {
		}

		public virtual void OnCmdModify() {
		}

		public virtual void OnNewGame() {
		}

		public virtual void OnCallUserZone() {}
		public virtual void OnUserZoneChanged() {}
	}
}
