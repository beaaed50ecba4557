/*
 * Components that hold the sound assets, filled in from the Unity inspector. AudioContainerUI has
 * one AudioClip per game or system event. AudioPlayerUI holds the pooled effect sources plus one
 * sustain source. KlondikeAudioUI joins the two and is what KlondikeAudioMgr.OnInit receives.
 */
using UnityEngine;

namespace Klondike
{
	// 容器
	public class AudioContainerUI : MonoBehaviour
	{
		[Tooltip("发牌")]
		public AudioClip licensing;
		
		[Tooltip("翻牌(close->open) 翻1张或者3张")]
		public AudioClip open;

		[Tooltip("回牌(open->close) 一叠牌回去")]
		public AudioClip close;		
		
		[Tooltip("Move牌")]
		public AudioClip move;
		
		[Tooltip("翻牌 (从背面翻到正面)")]
		public AudioClip flop;
		
		[Tooltip("选中牌")]
		public AudioClip select;
		
		[Tooltip("无法操作时")]
		public AudioClip shake;
		
		[Tooltip("提示音")]
		public AudioClip hint;
		
		[Tooltip("undo音")]
		public AudioClip undo;
		
		[Tooltip("call 召唤格子的声音")]
		public AudioClip call;
		
		[Tooltip("进入 收集区 后 播放的欢快音乐")]
		public AudioClip collect;
		
		[Tooltip("弹窗音")]
		public AudioClip dialog;
		
		[Tooltip("点击音")]
		public AudioClip click;
		
		[Tooltip("系统 金币声")]
		public AudioClip coins;
		
		[Tooltip("系统 错误声")]
		public AudioClip sys_error;
		
		[Tooltip("系统 Ding的声音")]
		public AudioClip sys_ding;
		
		[Tooltip("系统 获取物品")]
		public AudioClip sys_acquire;
		
		[Tooltip("敲门")]
		public AudioClip door_kick;
		
		[Tooltip("开门")]
		public AudioClip door_open;
		
		[Tooltip("胜利")]
		public AudioClip sys_win;
		
		[Tooltip("Happy")]
		public AudioClip sys_happy1;
		
		[Tooltip("welcome")]
		public AudioClip sys_welcome;
	};
	
	// 播放器容器
	public class AudioPlayerUI : MonoBehaviour
	{
		/// <summary>
		/// Each element becomes one pooled AudioPlayer. The array length is how many effects can
		/// sound at once before PlayClip starts cutting off the oldest.
		/// </summary>
		public AudioSource[] audioPlayers;
		/// <summary>
		/// Kept out of the pool and driven only by AudioSustainPlayer.
		/// </summary>
		public AudioSource sustainPlayer;
	};

	// 容器 & 播放器
	public class KlondikeAudioUI : MonoBehaviour 
	{
		public AudioContainerUI		containerUI;
		public AudioPlayerUI		playerUI;
	};

}
