/*
 * Sets up the daily-challenge parts. AppDialyMgr creates the saver and the leisure info object in
 * OnInit and releases them in reverse order. Each of these classes publishes itself through a
 * static Inst that is null before OnInit and after OnRelease. AppDialyInfoLeisure only holds
 * fields for the current day's date, progress counts, flop count and a two-word seed.
 */
namespace Dialy
{
	public class AppDialyMgr
	{
		private AppDialyInfoLeisure		infoLeisure;
		private AppDialySaver			dialySaver;
		
		public static AppDialyMgr Inst
		{
			get {
				return _inst;
			}
		}
		
		public void OnInit()
		{
			_inst = this;
			
			dialySaver = new AppDialySaver();
			dialySaver.OnInit();
			
			infoLeisure = new AppDialyInfoLeisure();
			infoLeisure.OnInit();
		}

		public void OnRelease()
		{
			infoLeisure.OnRelease();
			dialySaver.OnRelease();
			_inst = null;
		}
		
		private static AppDialyMgr _inst = null;
	}
	
	public class AppDialyInfoLeisure
	{
		// year month day 
		public int 		year;
		public int		month;
		public int		day;
		
		public int		currentDay;
		
		// flag
		public bool		isReplay;
	
		public int		finishDayInMonth;
		public int		totalDayInMonth;
		
		public uint		flopCount;
		
		// 随机种子
		public uint[]	ranSeeds = new uint[2];		// 一共64位
		
		public static AppDialyInfoLeisure Inst
		{
			get {
				return _inst;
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
		
		private static AppDialyInfoLeisure _inst = null;
	}
}
