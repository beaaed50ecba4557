/*
 * Holds the tunable durations for card shake, flips, moves, open-zone transitions and the
 * four-phase move hint. The values are set in the Unity inspector and read through the static
 * Inst. Inst is assigned only in Start, so any reader that runs before this component starts sees
 * null.
 */
using UnityEngine;

/// <summary>
/// 可设置参数的UI
/// </summary>
namespace Klondike
{
    public class ConfigDebugSettingUI : MonoBehaviour
    {
        public static ConfigDebugSettingUI Inst;

        [Tooltip("左右振荡时间(用于无法操作)")]
        public float _shakeTime;
        [Tooltip("PutZone旋转翻牌时间(移出后触发的翻牌)")]
        public float _flopTime;
        [Tooltip("OpenZone移出后 水平移动时间")]
        public float _openZoneAppearTime;
        [Tooltip("OpenZone移入(从CloseZone) 1 张牌的表现时间")]
        public float _openZoneWithCloseTime_1;
        [Tooltip("OpenZone移入(从CloseZone) 2 张牌的表现时间")]
        public float _openZoneWithCloseTime_2;
        [Tooltip("OpenZone移入(从CloseZone) 3 张牌的表现时间")]
        public float _openZoneWithCloseTime_3;
        [Tooltip("翻回多张牌的时间")]
        public float _openToCloseMorePockerTime;
        [Tooltip("扑克牌移动表现需要的时间")]
        public float _moveTotalTime;
        [Tooltip("扑克牌移回(无法操作，复位)需要的时间")]
        public float _moveBackTime;

        [Tooltip("<提示 移动> phase 1: 在原位置等待时间")]
        public float hintSrcWaittingTime;
        [Tooltip("<提示 移动> phase 2: 移动过程时间")]
        public float hintMovingTime;
        [Tooltip("<提示 移动> phase 3: 在目的位置等待时间")]
        public float hintDstWaittingTime;
        [Tooltip("<提示 移动> phase 4: 隐藏时间")]
        public float hintHideTime;

        /// <summary>
        /// Registers this component as the shared instance; a second instance that starts later
        /// replaces the first.
        /// </summary>
        void Start()
        {
            Inst = this;
        }
    }
}
