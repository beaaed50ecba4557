/*
 * Card layer constants. PockerCardUI.SetLayer turns a layer into sprite depth layer*3+2, so
 * cAppLayer_Happy 170 maps to depth 512.
 */
using UnityEngine;

namespace Klondike
{
    public class PockerLayerCfg
    {
        //背面
        public const int cBackLayerBase = 10;
        //正面
        public const int cFaceLayerBase = 65;
        //提示的面
        public const int cHintLayerBase = 150;
        //为了标识出当前被选中层级，它比正反面的层级都要高
        public const int cSelectLayerBase = 120;
        public const int cRotatePockerLayer = 150;

        /// <summary>
        /// One below cSelectLayerBase.
        /// </summary>
        public const int cMaxCloseOpenLayer = 119;

        public const int cAddLayerOnMoving = 30;

        //庆祝动画的牌, 高于其它所有层
        public const int cAppLayer_Happy = 170;
    }
}
