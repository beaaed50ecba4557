/*
 * Card sizes. PockerCardUI divides a width by cBasePockerWidth, so both sets give an edge scale of
 * 1.0.
 */
using UnityEngine;

namespace Klondike
{
    //纸牌图的大小
    public class PockerSizeCfg
    {
        //基准的长宽
        public const float cBasePockerWidth = 105.0f;
        public const float cBasePockerHeight = 150.0f;

        //短高的屏幕长宽，它的卡面较小的
        public const float cUseHeightPockerWidth = 105.0f;
        public const float cUseHeightPockerHeight = 135.0f;
    }
}
