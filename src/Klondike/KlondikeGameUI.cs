/*
 * Root MonoBehaviour for a Klondike game screen. It holds the scene UI references, and on Start it
 * builds the game logic, which receives this object so it can reach them. Each frame it forwards
 * the frame time to the logic and turns a back-key press into a click on the back button. Teardown
 * on destroy runs in reverse of setup: logic first, then the common and mode UIs, and finally the
 * static instance is cleared.
 */
using UnityEngine;

/// <summary>
/// 支持游戏界面(逻辑对象，以及更新)
/// </summary>
namespace Klondike
{
    public class KlondikeGameUI : MonoBehaviour
    {
        public CommLayoutUI layoutUI;               // 设置UI界面的参数
        public ComUICtrl comUI;                     // 通用功能UI
        public GameModeCtrlUI gameModeCtrlUI;       // 模式切换表现UI
        public RotateMovingMgrUI rotateMovingMgr;   // 从zone启动动画的底层支撑

        public ZoneUIClose closeZone;               // 关闭堆UI
        public ZoneUICollect[] collectZones;        // 收集堆UI
        public ZoneUIUser[] userZones;              // 业务操作堆UI

        public KlondikeHintUI hintUI;               // 提示表现UI
        public SkinContainerUI skinContainerUI;     // 皮肤管理UI
        public AutoSolveUI autoSolveUI;             // 自动求解UI
        public HappyUI happyUI;                     // 游戏完成的愉快表现UI

        private static KlondikeGameUI _inst = null;
        public static KlondikeGameUI Inst { get { return _inst; } }

        // main business
        KlondikeGameLogic gameLogic;

        private void OnInitUI()
        {
            comUI.OnInit();
            gameModeCtrlUI.OnInit();
        }
        /// <summary>
        /// The instance is published before the logic is created, so code run from gameLogic.OnInit
        /// can already reach KlondikeGameUI.Inst.
        /// </summary>
        private void OnInit()
        {
            _inst = this;

            OnInitUI();

            gameLogic = new KlondikeGameLogic();
            gameLogic.OnInit(this);
        }

        /// <summary>
        /// The null checks let release go ahead when these inspector references are unassigned.
        /// </summary>
        private void OnReleaseUI()
        {
            if (comUI != null)
            {
                comUI.OnRelease();
            }
            if (gameModeCtrlUI != null)
            {
                gameModeCtrlUI.OnRelease();
            }
        }
        private void OnRelease()
        {
            gameLogic.OnRelease();

            OnReleaseUI();

            _inst = null;
        }

        // 调节生命周期
        void Awake()
        {
        }
        void OnDestroy()
        {
            OnRelease();
        }
        // Use this for initialization
        void Start()
        {
            OnInit();
        }

        // Update is called once per frame
        void Update()
        {
            gameLogic.OnUpdate(Time.deltaTime);

            if (KeyCodeChecker.HasBackKey())
            {
                PlayerOperMgr.Inst.back.ExecuteOnClick();
            }
        }

        // public 
        public void FlushAppearUpdate()
        {
            GameModeUIEvents.Inst.UIOnFlushAppearUpdate();
        }
    }
}
