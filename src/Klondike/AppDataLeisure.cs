/*
 * Extends the shared game state with a user-zone bit mask, restored from a Leisure header and
 * changed through SetUserZoneMask. Starting a new game leaves the mask as it was.
 */
using System;

namespace Klondike {
	public class AppDataLeisure : AppDataNode {
		public class ParamLeisureNewGame : AppDataNode.ParamNewGame {

		}

		private UInt32 _userZoneMask;

		public UInt32 userZoneMask {
			get { return _userZoneMask; }
		}

		public override void OnInit() {
			base.OnInit();
		}

		public override void OnRelease() {
			base.OnRelease();
		}

		public override void Clear() {
			base.Clear();
			_userZoneMask = 0;
		}

		public override void OnNewGameInit(AppDataNode.ParamNewGame param) {
			base.OnNewGameInit(param);

			// Throws InvalidCastException for parameters that are not a ParamLeisureNewGame or a
			// subclass of it.
			ParamLeisureNewGame lParam = (ParamLeisureNewGame)param;
		}

		public override void InitWithFileHdr(AppSaverNode.FileHdr hdr) {
			base.InitWithFileHdr(hdr);

			AppSaverLeisure.LeisureHdr lHdr =
				(AppSaverLeisure.LeisureHdr)hdr;

			_userZoneMask = lHdr.UserZoneMask;
		}

		public void SetUserZoneMask(UInt32 mask) {
			_userZoneMask = mask;
		}
	}
}
