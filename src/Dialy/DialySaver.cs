/*
 * Records which days of one calendar year have been finished. AppDialySaver keeps a YearContainer
 * whose 12 × 32 byte table YearSaver reads from, and writes to, a file per year. Each day's byte
 * is 0 for not finished and 1 for finished. Load must be called for a year before OnFinishedDay or
 * GetDayFinishState, and both ignore any other year. Marking a day rewrites the whole table at
 * once.
 */
using UnityEngine;
using System.IO;

namespace Dialy
{
	public class AppDialySaver 
	{
		private YearContainer		yearContainer;

		public static AppDialySaver Inst
		{
			get {
				return _inst;
			}
		}
		
		public void OnInit()
		{
			yearContainer = new YearContainer();
			yearContainer.OnInit();
			
			_inst = this;
		}
		
		public void OnRelease()
		{
			_inst = null;
			yearContainer.OnRelease();
		}
		
		public void Load(int year)
		{
			// currYear starts at 0, so the first Load of any nonzero year reads its file. Loading
			// the year already held keeps the table in memory.
			if (year == yearContainer.currYear)
			{
				return;
			}
			
			yearContainer.ReadYear(year);
		}

		// finish game
		public void OnFinishedDay(int year, int month, int day)
		{
			if (year != yearContainer.currYear)
			{
				Debug.LogError("Error ! on finished day " + year + " container year : " + yearContainer.currYear);
				return;
			}
			
			byte dayInfo = yearContainer.GetDayInfo(month, day);
			// A day already marked returns without rewriting the file.
			if (dayInfo == 1)
			{
				return;
			}
			
			yearContainer.SetDayInfo(month, day, 1);
			yearContainer.Save();
		}
		
		public bool GetDayFinishState(int year, int month, int day)
		{
			// 年份 不一样 
			if (year != yearContainer.currYear)
			{
				return false;
			}
			
			byte dayInfo = yearContainer.GetDayInfo(month, day);
			// Any nonzero byte counts as finished. Days that were never written read as 0.
			if (dayInfo == 0)
			{
				return false;
			}
			
			return true;
		}
		
		private static AppDialySaver _inst = null;

	}
	
	// 年容器(1年的数据)
	public class YearContainer
	{
		public const int cMonthCount = 12;
		public const int cDayCount = 32;
		
		private int _currYear;
		
		private YearSaver saver;
		
		// 以月 为 索引, 指向 当月 数据
		// 384 字节
		private byte[] data = new byte[cMonthCount * cDayCount];
		
		public int currYear
		{
			get {
				return _currYear;
			}
		}
		
		private void CleanData()
		{
			for (int i = 0; i < data.Length; i++)
			{
				// 未完成
				data[i] = 0;
			}
		}
		
		public void OnInit()
		{
			saver = new YearSaver();
			saver.OnInit();
			
			CleanData();
		}
		
		public void OnRelease()
		{
			saver.OnRelease();
		}
		
		public void ReadYear(int year)
		{
			_currYear = year;
			// The table is cleared before reading, so a missing or short file leaves the remaining
			// days unfinished.
			CleanData();
			saver.Read(year, data);
		}
		
		public void Save()
		{
			saver.Write(_currYear, data);
		}

		public byte GetDayInfo(int month, int day)
		{
			// Month and day are 1-based. For example, month 3 day 5 gives (3 - 1) * 32 + 4 = 68.
			// Values outside 1–12 or 1–32 land on another day's slot or outside the 384-byte
			// array.
			int idx = (month - 1) * cDayCount + (day - 1);
			return data[idx];
		}
		
		public void SetDayInfo(int month, int day, byte val)
		{
			int idx = (month - 1) * cDayCount + (day - 1);
			data[idx] = val;
		}
		
	}
	
	// 保存器
	public class YearSaver
	{
		// 获取文件名称
		private string GetPath(int year)
		{
			// The file is named "d" followed by the year and ".dly", under
			// Application.persistentDataPath.
			string path = Application.persistentDataPath + "/" + string.Format("d{0}.dly", year);
			return path;
		}
		
		public void OnInit()
		{
		}

		public void OnRelease()
		{
			
		}
		
		// 从文件读取
		private bool ReadFromFile(BinaryReader br, byte[] dat)
		{
			// Returns true however many bytes were read. A shorter file fills only the leading
			// part of the table.
			int len = br.Read(dat, 0, dat.Length);
			return true;
		}
		
		public bool Read(int year, byte[] dat)
		{
			string path = GetPath(year);
			
			if (!File.Exists(path))
			{
				return false;
			}
			
			FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(fs);
			
			bool r = ReadFromFile(br, dat);
			
			fs.Close(); 
			br.Close();
			
			return r;
		}
		
		// 写文件
		public void Write(int year, byte[] dat)
		{
			string path = GetPath(year);
			
			FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
			
			BinaryWriter bw = new BinaryWriter(fs);
			// Writes all 384 bytes, and FileMode.Create replaces the previous file.
			bw.Write(dat);
			
			bw.Close();
			fs.Close();
		}
	}
}
