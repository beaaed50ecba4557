/*
 * Keeps a small set of beginner flags and counters in a fixed-size binary file. AppBeginnerData
 * holds five uint values and 26 reserved words. Its setters change a value only when it differs,
 * then ask AppBeginnerMgr to mark the data changed and save at once. The Inst getter of
 * AppBeginnerMgr builds the manager on first use when AppMgr.Inst exists, then loads the file
 * through AppBeginnerSaver or falls back to defaults. AppBeginnerSaver owns a single buffer used
 * for both reading and writing: a 4-byte marker at offset 0, then the data block.
 */
using UnityEngine;
using System.IO; // for File save

public class AppBeginnerData
{
	/// <summary>
	/// The reserved words are read and written with the named fields, so the record length always
	/// equals GetBinSize.
	/// </summary>
	private	const int cReserveCount = 26;
	
	private uint		_isUsedHint;		// 购买提示, 是否已经使用过提示了
	private uint		_isUsedCall;		// 是否 使用过 Call
	
	private uint		_isFirstCall;		// 是否 初次使用了 一个 Call
	
	private uint		_isFirstTipsUseCall;// 初次使用 一个 call 时 需要 触发 提示引导
	
	private uint		_winOnUseCall;		// 在使用Call的时候赢得的游戏数量

	private	uint[]		_reserves = new uint[cReserveCount];
	
	public uint isUsedHint
	{
		get{
			return _isUsedHint;
		}
	}
	
	public uint	isUsedCall
	{
		get{
			return _isUsedCall;
		}
	}
	
	public uint isFirstCall
	{
		get{
			return _isFirstCall;
		}
	}
	
	public uint	isFirstTipsUseCall
	{
		get{
			return _isFirstTipsUseCall;
		}
	}
	
	public uint	winOnUseCall
	{
		get{
			return _winOnUseCall;
		}
	}
	
	private static AppBeginnerData _inst = null;
	
	public static AppBeginnerData Inst
	{
		get {
			if (_inst == null)
			{
				// Before this object's OnInit, Inst falls back to the manager's data, which may
				// create and load the manager on the spot.
				return AppBeginnerMgr.Inst.data;
			}
			return _inst;
		}
	}
	
	public static int GetBinSize()
	{
		// Five named fields plus 26 reserves, 4 bytes each: (5 + 26) * 4 = 124 bytes.
		return (5 + cReserveCount) * 4;
	}
	
	public int	Serialize(byte[] bin, int start)
	{
		int idx = start;
		// Each write returns the offset for the next field. The field order here must match
		// DeSerialize exactly, or saved values land in the wrong fields.
		idx = Klondike.AppSaverNode.WriteByteByInt(bin, idx, _isUsedHint);
		idx = Klondike.AppSaverNode.WriteByteByInt(bin, idx, _isUsedCall);
		
		idx = Klondike.AppSaverNode.WriteByteByInt(bin, idx, _isFirstCall);
		idx = Klondike.AppSaverNode.WriteByteByInt(bin, idx, _isFirstTipsUseCall);
		idx = Klondike.AppSaverNode.WriteByteByInt(bin, idx, _winOnUseCall);
		
		// reserves
		for (int i = 0; i < cReserveCount; i++)
		{
			idx = Klondike.AppSaverNode.WriteByteByInt(bin, idx, _reserves[i]);
		}
		return idx;
	}
	
	public int DeSerialize(byte[] bin, int start)
	{
		int idx = start;
		idx = Klondike.AppSaverNode.ReadByteToInt(bin, idx, out _isUsedHint);
		idx = Klondike.AppSaverNode.ReadByteToInt(bin, idx, out _isUsedCall);
		
		idx = Klondike.AppSaverNode.ReadByteToInt(bin, idx, out _isFirstCall);
		idx	= Klondike.AppSaverNode.ReadByteToInt(bin, idx, out _isFirstTipsUseCall);
		idx = Klondike.AppSaverNode.ReadByteToInt(bin, idx, out _winOnUseCall);
		
		// reserves
		for (int i = 0; i < cReserveCount; i++)
		{
			idx = Klondike.AppSaverNode.ReadByteToInt(bin, idx, out _reserves[i]);
		}
		return idx;
	}
	
	public void SetDefaultValue()
	{
		_isUsedHint = 0;
		_isUsedCall = 0;
		_isFirstCall = 0;
		_isFirstTipsUseCall = 0;
		_winOnUseCall = 0;
		
		for (int i = 0; i < cReserveCount; i++)
		{
			_reserves[i] = 0;
		}
	}
	
	public void OnInit()
	{
		_inst = this;
	}
	
	public void OnRelease()
	{
		_inst = null;
	}
	
	/// <summary>
	/// SetChanged comes first because Save does nothing unless the changed flag is set.
	/// </summary>
	private void OnChanged()
	{
		AppBeginnerMgr.Inst.SetChanged();
		AppBeginnerMgr.Inst.Save();
	}
	
	public void OnDebugClean()
	{
		SetDefaultValue();
		
		OnChanged();
	}
	
	public void SetUsedHint()
	{
		// The flag only goes one way. Once it is 1, repeated calls return without saving again.
		if (_isUsedHint == 1)
		{
			return;
		}
		_isUsedHint = 1;
		OnChanged();
	}
	
	public void SetUsedCall()
	{
		if (_isUsedCall == 1)
		{
			return;
		}
		_isUsedCall = 1;
		OnChanged();
	}
	
	public void SetFirstCall()
	{
		if (_isFirstCall == 1)
		{
			return;
		}
		_isFirstCall = 1;
		OnChanged();
	}
	
	public void SetFirstTipsUseCall()
	{
		if (_isFirstTipsUseCall == 1)
		{
			return;
		}
		_isFirstTipsUseCall = 1;
		OnChanged();
	}
	
	public void SetWinOnUseCall(uint count)
	{
		// An equal count returns without saving. Any other count, including a lower one, is stored
		// and written.
		if (count == _winOnUseCall)
		{
			return;
		}
		_winOnUseCall = count;
		OnChanged();
	}
	
}






// 新手管理
public class AppBeginnerMgr
{
	public AppBeginnerData data;
	
	private AppBeginnerSaver saver;
	
	public static AppBeginnerMgr Inst
	{
		get {
			// Returns null, without creating anything, while AppMgr.Inst is null. Otherwise it
			// creates the manager, initializes it (which reads the file) and registers it on
			// AppMgr.
			if (_inst == null)
			{
				if (AppMgr.Inst == null)
				{
					return null;
				}
				
				_inst = new AppBeginnerMgr();
				_inst.OnInit();
				
				AppMgr.Inst.beginMgr = _inst;
			}
			return _inst;
		}
	}
	
	private static AppBeginnerMgr _inst = null;
	
	private bool _isChanged;
	
	public void SetChanged()
	{
		_isChanged = true;
	}
	
	private void LoadData()
	{
		byte[] bs;
		int start;
		bool r = saver.Read(out bs, out start);
		if (r)
		{
			// The data block starts after the 4-byte marker.
			data.DeSerialize(bs, start);
		}
		else
		{
			// 用缺省值
			data.SetDefaultValue();
			// Defaults are marked changed, so the next Save writes a new file.
			SetChanged();
		}
	}
	
	public void OnInit()
	{
		_isChanged = false;
		
		data = new AppBeginnerData();
		data.OnInit();
		
		saver = new AppBeginnerSaver();
		saver.OnInit();
		
		LoadData();
	}
	
	public void OnRelease()
	{
		saver.OnRelease();
		data.OnRelease();
		_inst = null;
	}
	
	public void Save()
	{
		if (!_isChanged)
		{
			return;
		}
		
		DoSaveFile();
		
		// The flag is cleared only after the write has been attempted.
		_isChanged = false;
	}
	
	private void DoSaveFile()
	{		
		byte[] bs;
		int start;
		saver.GetWriteBuff(out bs, out start);
		
		// Serialize fills the shared buffer from offset 4. Write then puts the marker into bytes 0
		// to 3 and writes all of it.
		data.Serialize(bs, start);
		
		saver.Write();
	}
}





// 新手数据保存
public class AppBeginnerSaver
{
	private const uint cTitleValue = 0x10255C1F; // 标记
	
	private const int cHeadSize = 4; // 标记
	
	private string		strFilePath;
	
	private byte[]		bins;
	private int			binCount;
	
	public void OnInit()
	{
		strFilePath = Application.persistentDataPath + "/" + "begin.dat";
		// 124 data bytes plus the 4-byte marker gives a 128-byte buffer and file.
		binCount = AppBeginnerData.GetBinSize() + cHeadSize;
		bins = new byte[binCount];
	}
	
	public void OnRelease()
	{
		
	}

	//  从文件 读取 
	private bool _ReadFromFile(BinaryReader br)
	{
		int len = br.Read(bins, 0, bins.Length);
		// A read shorter than the buffer, such as from a truncated file, counts as no saved data,
		// and LoadData falls back to defaults.
		if (len != bins.Length)
		{
			return false;
		}
		return true;
	}
	
	// 检查标记
	private bool CheckTitle()
	{
		uint val;
		// The marker is read from bytes 0 to 3. A mismatch means the file is not treated as a
		// valid save.
		Klondike.AppSaverNode.ReadByteToInt(bins, 0, out val);
		if (val != cTitleValue)
		{
			return false;
		}
		return true;
	}
	
	private bool ReadFromFile()
	{
		if (!File.Exists(strFilePath))
		{
			return false;
		}
		
		FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
		BinaryReader br = new BinaryReader(fs);
		
		bool r = _ReadFromFile(br);
		
		fs.Close(); 
		br.Close();
		
		if (r)
		{
			r = CheckTitle();
		}
		return r;
	}
	
	public bool Read(out byte[] data, out int startIdx)
	{
		// The caller gets the saver's own buffer, which ReadFromFile then fills in place. On a
		// false result its contents must not be used.
		data = bins;
		startIdx = cHeadSize;
		return ReadFromFile();
	}
	
	public void	GetWriteBuff(out byte[] data, out int startIdx)
	{
		data = bins;
		startIdx = cHeadSize;
	}
	
	// 写文件
	public void Write()
	{
		// 保存标记
		int idx = 0;
		idx = Klondike.AppSaverNode.WriteByteByInt(bins, idx, cTitleValue);
		
		// FileMode.Create replaces any existing file with the full 128-byte buffer.
		FileStream fs = new FileStream(strFilePath, FileMode.Create, FileAccess.ReadWrite);
		
		BinaryWriter bw = new BinaryWriter(fs);
		bw.Write(bins);
		
		bw.Close();
		fs.Close();
	}
}
