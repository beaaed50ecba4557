/*
 * Holds game-wide Klondike state. KlondikeGlobalVar keeps the selected mode. AppKlondikeModeMgr
 * builds one AppModeNode per mode index at init and tracks the current one between OnEnterGame and
 * OnExitGame. Before their own OnInit, both Inst getters fall back to the fields of
 * AppKlondikeMgr.Inst. AppModeClassics plugs its saver, data and change tracker into the base
 * node's fields, loads saved progress on entry, and saves on exit only for a game that was not won
 * and has changes.
 */
namespace Klondike
{
	// 数据变量 管理
	public class KlondikeGlobalVar
	{
		public GameMode.Mode	gameMode = GameMode.Mode.Invalid;
		
		public static KlondikeGlobalVar Inst
		{
			get {
				if (_inst == null)
				{
					return AppKlondikeMgr.Inst.globalVar;
				}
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
		
		private static KlondikeGlobalVar _inst = null;
	}
	
	// 模式管理
	public class AppKlondikeModeMgr
	{
		private AppModeNode		_current;
		
		private AppModeNode[]	modes = new AppModeNode[GameMode.cModeCount];

		public static AppKlondikeModeMgr Inst
		{
			get {
				if (_inst == null)
				{
					return AppKlondikeMgr.Inst.modeMgr;
				}
				
				return _inst;
			}
		}
		
		public AppModeNode current
		{
			get {
				return _current;
			}
		}
		
		public void OnInit()
		{
			_inst = this;
			
			// 根据 类型 创建 游戏对象
			for (int i = 0; i < modes.Length; i++)
			{
				// Create may give null for an index, and those slots are skipped here and in
				// OnRelease.
				modes[i] = AppModeNode.Create(i);
				
				if (modes[i] != null)
				{
					modes[i].OnInit();
				}
			}
			_current = null;
		}
		
		public void OnRelease()
		{
			// Exits any current game as not won, so a mode with unsaved changes writes them before
			// release.
			OnExitGame(false);
			
			for (int i = 0; i < modes.Length; i++)
			{
				if (modes[i] != null)
				{
					modes[i].OnRelease();
				}
			}
			
			_current = null;
			_inst = null;
		}
		
		// 进入游戏
		public void OnEnterGame(GameMode.Mode mode)
		{
			// The mode value is used directly as the array index, so it must be below
			// GameMode.cModeCount.
			_current = modes[(int)mode];
			_current.OnEnterGame();
		}
		
		public void OnExitGame(bool isWin)
		{
			if (_current != null)
			{
				_current.OnExitGame(isWin);
				// Clearing _current makes a second exit call do nothing.
				_current = null;
			}
		}
		
		private static AppKlondikeModeMgr _inst = null;
	}

	// Classics 模式
	public class AppModeClassics : AppModeNode
	{
		private AppSaverClassics		imp_saver;
		private AppDataClassics			imp_data;
		// 内存 上, 发生 改变吗 ?
		private AppModifyClassics		imp_modify;
		
		public override void OnInit()
		{
			base.OnInit();
			
			imp_saver = new AppSaverClassics();
			imp_saver.OnInit();
			_saver = imp_saver;
			
			imp_data = new AppDataClassics();
			imp_data.OnInit();
			_data = imp_data;
			
			imp_modify = new AppModifyClassics();
			imp_modify.OnInit();
			_modifyNode = imp_modify;
		}
		
		public override void OnRelease()
		{
			imp_modify.OnRelease();
			
			imp_data.OnRelease();
			
			imp_saver.OnRelease();
			
			base.OnRelease();
		}
		
		public override void OnEnterGame()
		{			
			// Once a load succeeds, later entries keep the in-memory data. After a failed load,
			// the next entry tries again.
			if (_hasData)
			{
				return;
			}
			
			_hasData = imp_saver.LoadFromFile(cmdContainer.GetCmdList(), imp_data);
		}

		public override void OnExitGame(bool isWin)
		{
			// A won game is neither saved nor has its change flag cleared here.
			if (isWin)
			{
				return;
			}
			
			if (!imp_modify.isModify)
			{
				return;
			} 
			
			imp_saver.SaveToFile(cmdContainer.GetCmdList(), imp_data);
			
			// Cleared after saving, so the next exit with no new changes skips the write.
			imp_modify.Clear();
		}
	}
}
