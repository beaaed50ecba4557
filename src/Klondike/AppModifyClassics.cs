/*
 * Marks the Classics game modified on a time change, a command or a new game; the user-zone hooks
 * stay the base no-ops.
 */
namespace Klondike
{
	public class AppModifyClassics : AppModifyNode
	{
        public AppModifyClassics() {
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
    }
}
