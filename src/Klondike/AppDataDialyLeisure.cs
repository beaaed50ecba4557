/*
 * Leisure game state with nothing added; its new-game parameter type adds no fields either.
 */
namespace Klondike
{
    public class AppDataDialyLeisure : AppDataLeisure
    {
        public class ParamDialyLeisureNewGame : AppDataLeisure.ParamLeisureNewGame {

        }
    }
}
