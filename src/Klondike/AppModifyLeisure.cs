/*
 * Every hook, including the two user-zone hooks, marks the Leisure game modified until Clear
 * resets the flag.
 */
namespace Klondike
{
	public class AppModifyLeisure : AppModifyNode
	{
		public AppModifyLeisure() {
        }

		public override void OnTimeModify() {
			_isModify = true;
		}

		public override void OnCmdModify() {
			_isModify = true;
		}

		public override void OnNewGame() {
			_isModify = true;
		}

		public override void OnCallUserZone() {
			_isModify = true;
		}

		public override void OnUserZoneChanged() {
			_isModify = true;
		}
	}
}
