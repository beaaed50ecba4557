/*
 * Kids game state reuses the Leisure state unchanged, including the user-zone mask.
 */
namespace Klondike {
	public class AppDataKids : AppDataLeisure {
		public class ParamKidsNewGame : AppDataLeisure.ParamLeisureNewGame {

		}
	}
}
