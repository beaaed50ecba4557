/*
 * Kids mode uses the Leisure modify rules unchanged.
 */
namespace Klondike
{
	public class AppModifyKids : AppModifyLeisure
	{
		public AppModifyKids() {
		}
	}
}
