/*
 * Plays sound effects on a fixed set of AudioSources. AudioPlayerMgr wraps each source from
 * AudioPlayerUI in an AudioPlayer and moves players between a free list and a running list.
 * OnUpdate returns finished players to the free list, PlayClipOnIdle uses only a free player, and
 * PlayClip takes over the oldest running player when none is free. Volume is the setting value
 * times 0.001, reapplied on each settings change event. AudioSustainPlayer drives a separate
 * source and clears its playing flag once the clip ends.
 */
using UnityEngine;

namespace Klondike
{
	// 播放器 控制
	public class AudioPlayer
	{
		private AudioSource	source;
		private AudioClip	clip;
		
		public AudioPlayer()
		{
			
		}
		
		public void OnInit(AudioSource src)
		{
			source		= src;
		}
		
		public void OnRelease()
		{
		}
		
		public void OnUpdate(float dt)
		{
		}
		
		public bool IsFinished()
		{
			// A source that was never started also reports not playing, so an idle player counts
			// as finished.
			return !source.isPlaying;
		}
		
		public void Stop()
		{
			if (source.isPlaying)
			{
				source.Stop();
			}
			clip = null;
		}
		
		public void Play(AudioClip ac)
		{
			clip = ac;
			source.clip = ac;
			source.Play();
		}
		
		public void SetVolum(float volum)
		{
			source.volume = volum;
		}
	}	
	
	// 播放器管理器
	// 播放器音 播放 管理
	// 支持 同时 播放
	public class AudioPlayerMgr 
	{
		private AudioPlayer[]		players;
		
		private System.Collections.Generic.List<AudioPlayer> runningList = new System.Collections.Generic.List<AudioPlayer>();
		private System.Collections.Generic.List<AudioPlayer> freeList	  = new System.Collections.Generic.List<AudioPlayer>();
		
		private void OnEventAudioVolumChange(object obj)
		{
			OnAudioVolumChange();
		}
		
		private void OnAudioVolumChange()
		{
			uint val = AppSettingMgr.Inst.data.audioVolum;
			
			// For example, a setting of 1000 gives volume 1.0 and 500 gives 0.5.
			float fval = val * 0.001f;
			
			for (int i = 0; i < players.Length; i++)
			{
				players[i].SetVolum(fval);
			}
		}
		
		public void OnInit(AudioPlayerUI playerUI)
		{
			int count = playerUI.audioPlayers.Length;
			players = new AudioPlayer[count];
			for (int i = 0; i < count; i++)
			{
				players[i] = new AudioPlayer();
				players[i].OnInit(playerUI.audioPlayers[i]);
			}
			
			for (int i = 0; i < count; i++)
			{
				freeList.Add(players[i]);
			}
  
			// Volume is applied once now, then again on each change event.
			OnAudioVolumChange();
			AppEventMgr.Inst.mEventOp.RegisterEventProcess(AppEventMgr.msgSettingAudioVolumChange,  new AppEvent.EventProcess(OnEventAudioVolumChange));
		}
		
		public void OnRelease()
		{
			if (AppEventMgr.Inst != null)
			{
				AppEventMgr.Inst.mEventOp.UnRegisterEventProcess(AppEventMgr.msgSettingAudioVolumChange,  new AppEvent.EventProcess(OnEventAudioVolumChange));
			}
			
			for (int i = 0; i < players.Length; i++)
			{
				players[i].OnRelease();
			}
		}
		
		public void		OnReset()
		{
			
		}
		
		// 释放播放器
		public void OnUpdate(float dt)
		{
			int i = 0;
			while (i < runningList.Count)
			{
				AudioPlayer ap = runningList[i];
				ap.OnUpdate(dt);
				
				// After a removal the next player shifts into index i, so i is advanced only when
				// nothing was removed.
				if (ap.IsFinished())
				{
					runningList.Remove(ap);
					freeList.Add(ap);
				}
				else
				{
					i++;
				}
			}
		}
		
		
		private AudioPlayer GetPlayer()
		{
			AudioPlayer ap = null;
			
			if (freeList.Count > 0)
			{
				// Takes from the front of the free list and appends to the running list, so the
				// running list stays ordered from oldest start to newest.
				ap = freeList[0];
				freeList.Remove(ap);
				runningList.Add(ap);
				return ap;
			}
			return null;
		}
		
		// 强行 获取播放器
		private AudioPlayer GetPlayerPreempt()
		{
			AudioPlayer ap = null;
			
			ap = GetPlayer();
			if (ap != null)
			{
				return ap;
			}
			
			// With no free player, the oldest running one is stopped and moved to the end,
			// becoming the newest. With zero AudioSources both lists are empty and this index
			// throws.
			ap = runningList[0];
			ap.Stop();
			// to end
			runningList.Remove(ap);
			runningList.Add(ap);
			return ap;
		}
		
		// 空闲时才能播放
		public void	PlayClipOnIdle(AudioClip clip)
		{
			AudioPlayer ap = GetPlayer();
			if (ap == null)
			{
				return;
			}
			ap.Play(clip);
		}
		
		// 播放, 强行播放
		public void	PlayClip(AudioClip clip)
		{
			AudioPlayer ap = GetPlayerPreempt();
			ap.Play(clip);
		}
		
		// 停止
		public void	Stop()
		{
			int i = 0;
			while (i < runningList.Count)
			{
				AudioPlayer ap = runningList[i];
				ap.Stop();
				// Each pass removes index 0, so the loop ends when the running list is empty.
				runningList.Remove(ap);
				freeList.Add(ap);
			}
		}
	};
	
	// 持续 播放器
	public class AudioSustainPlayer
	{
		private AudioPlayer		audioPlayer;
		private bool			isPlaying;
		
		public void OnInit(AudioPlayerUI playerUI)
		{
			audioPlayer = new AudioPlayer();
			audioPlayer.OnInit(playerUI.sustainPlayer);
			isPlaying = false;
		}
		
		public void OnRelease()
		{
			audioPlayer.OnRelease();
		}
		
		public void OnReset()
		{
			
		}
		
		public void OnUpdate(float dt)
		{
			if (!isPlaying)
			{
				return;
			}
			
			if (audioPlayer.IsFinished())
			{
				// StopClip resets isPlaying, so the finish check runs only while a clip is under
				// way.
				StopClip();
			}
		}
		
		public void PlayClip(AudioClip clip)
		{
			uint val = AppSettingMgr.Inst.data.audioVolum;
			
			// Volume is read from the settings on every play, since this player does not listen
			// for the change event.
			float fval = val * 0.001f;
			
			audioPlayer.SetVolum(fval);
			audioPlayer.Play(clip);
			isPlaying = true;
		}
		
		public void StopClip()
		{
			audioPlayer.Stop();
			isPlaying = false;
		}
	};

}
