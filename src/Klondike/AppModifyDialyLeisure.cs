/*
 * Overrides no hook, so after OnInit its modified flag stays false.
 */
namespace Klondike
{
	public class AppModifyDialyLeisure : AppModifyNode
	{
        public AppModifyDialyLeisure() {
        }
    }
}
