/*
 * Single entry point for game sound. OnInit builds an AudioPlayerMgr and an AudioSustainPlayer
 * over the sources in the given KlondikeAudioUI and publishes the manager through Inst. OnUpdate
 * must run every frame to recycle finished players. Each Play method hands one clip from
 * AudioContainerUI to the player manager's PlayClip, which preempts when all players are busy. The
 * card-action methods first call CanPlayInGame and stay silent unless KlondikeAppearMgr exists and
 * reports needUpdate. The dialog, click, test and Sys methods play regardless.
 */
using UnityEngine;

public class KlondikeAudioMgr
{
	public Klondike.KlondikeAudioUI 		audioUI;

	private static KlondikeAudioMgr _inst = null;
	
	private Klondike.AudioPlayerMgr			playerMgr;
	
	public Klondike.AudioSustainPlayer		sustainPlayer;
	
	public static KlondikeAudioMgr Inst
	{
		get {
			return _inst;
		}
	}
	
	public void OnInit(Klondike.KlondikeAudioUI ui)
	{
		audioUI = ui;
		
		playerMgr	= new Klondike.AudioPlayerMgr();
		playerMgr.OnInit(audioUI.playerUI);
		
		sustainPlayer = new Klondike.AudioSustainPlayer();
		sustainPlayer.OnInit(audioUI.playerUI);
		
		// Inst is set last, so it stays null until both players are ready.
		_inst = this;
	}
	
	public void OnRelease()
	{
		// Inst is cleared first, so callers that check Inst stop using the manager during
		// teardown.
		_inst = null;
		sustainPlayer.OnRelease();
		playerMgr.OnRelease();
		audioUI = null;
	}
	
	public void OnReset()
	{
		playerMgr.OnReset();
		sustainPlayer.OnReset();
	}
	
	public void OnUpdate(float dt)
	{
		// Without this call finished players never return to the free list, and every later
		// PlayClip cuts off a running sound.
		playerMgr.OnUpdate(dt);
		sustainPlayer.OnUpdate(dt);
	}
	
	private bool CanPlayInGame()
	{
		if (Klondike.KlondikeAppearMgr.Inst == null)
		{
			return false;
		}
		
		if (!Klondike.KlondikeAppearMgr.Inst.needUpdate)
		{
			return false;
		}
		
		return true;
	}
	
	// 停止 所有 播放
	public void Stop()
	{
		// Stops only the pooled players. The sustain player keeps going.
		playerMgr.Stop();
	}

	public void PlayLicensing()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.licensing);
	}
	
	// Select
	public void PlaySelect()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.select);
	}
	
	public void PlayTestSoundEffect()
	{
		// Plays the select clip with no CanPlayInGame check.
		playerMgr.PlayClip(audioUI.containerUI.select);
	}
	
	// Move
	public void PlayMove()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		
		playerMgr.PlayClip(audioUI.containerUI.move);
	}
	
	// 无法操作时 声音
	public void PlayShake()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.shake);
	}
	
	// 翻牌
	public void PlayFlop()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.flop);
	}

	// open
	public void PlayOpen()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.open);
	}
	
	// close
	public void PlayClose()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.close);
	}
	
	// hint
	public void PlayHint()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.hint);
	}
	
	// undo
	public void PlayUndo()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.undo);
	}
	
	// collect
	public void PlayCollect()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.collect);
	}
	
	// call
	public void PlayCall()
	{
		if (!CanPlayInGame())
		{
			return;
		}
		playerMgr.PlayClip(audioUI.containerUI.call);
	}
	
	public void PlayDialog()
	{
		playerMgr.PlayClip(audioUI.containerUI.dialog);
	}
	
	public void PlayClick()
	{
		playerMgr.PlayClip(audioUI.containerUI.click);
	}
	
	// coins
	public void SysPlayCoins()
	{
		playerMgr.PlayClip(audioUI.containerUI.coins);
	}
	
	// error
	public void SysPlayError()
	{
		playerMgr.PlayClip(audioUI.containerUI.sys_error);
	}
	
	// ding
	public void SysPlayDing()
	{
		playerMgr.PlayClip(audioUI.containerUI.sys_ding);
	}
	
	// 获取道具
	public void SysPlayAcquire()
	{
		playerMgr.PlayClip(audioUI.containerUI.sys_acquire);
	}
	
	// 敲门
	public void SysPlayKickDoor()
	{
		playerMgr.PlayClip(audioUI.containerUI.door_kick);
	}
	
	// 开门
	public void SysPlayOpenDoor()
	{
		playerMgr.PlayClip(audioUI.containerUI.door_open);
	}
	
	// 胜利
	public void SysPlayGameWin()
	{
		playerMgr.PlayClip(audioUI.containerUI.sys_win);
	}
	
	
	// 欢迎
	public void SysPlayWelcome()
	{
		playerMgr.PlayClip(audioUI.containerUI.sys_welcome);
	}
}
