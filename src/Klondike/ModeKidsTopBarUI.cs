using UnityEngine;

namespace Klondike
{
    //休闲玩法的顶端按扭点击响应-休闲模式与少儿模式相同
    public class ModeKidsTopBarUI : ModeLeisureTopBarUI
    {
    }
}
