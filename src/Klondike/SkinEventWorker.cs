/*
 * Links the card back and card face setting-change events to the skin manager. Either event
 * reloads the back atlas through KlondikeSkinMgr and then calls PockerContainer's
 * FlushAppearUpdate. OnInit registers both handlers and OnRelease removes them, returning early
 * when AppEventMgr.Inst is null.
 */
namespace Klondike
{
	public class SkinEventWorker
	{
		public SkinEventWorker ()
		{
			
		}

		public void OnInit()
		{
			AppEventMgr.Inst.mEventOp.RegisterEventProcess (AppEventMgr.msgSettingCardBackChange, OnEventCardBackChange);
            AppEventMgr.Inst.mEventOp.RegisterEventProcess (AppEventMgr.msgSettingCardFaceChange, OnEventCardFaceChange);
        }

		public void OnRelease()
		{
            if(AppEventMgr.Inst == null)
            {
                return;
            }
            AppEventMgr.Inst.mEventOp.UnRegisterEventProcess (AppEventMgr.msgSettingCardBackChange, OnEventCardBackChange);
			AppEventMgr.Inst.mEventOp.UnRegisterEventProcess (AppEventMgr.msgSettingCardFaceChange, OnEventCardFaceChange);			
		}
		
		private void OnEventCardBackChange(object obj)
		{
            KlondikeSkinMgr.Inst.OnReload();
            PockerContainer.Inst.FlushAppearUpdate();
        }

		private void OnEventCardFaceChange(object obj)
		{
            KlondikeSkinMgr.Inst.OnReload();
            PockerContainer.Inst.FlushAppearUpdate();
        }
	}
}
