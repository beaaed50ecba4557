/*
 * Handles the settings button: plays the click sound and opens the settings screen, without
 * checking the input lock.
 */
namespace Klondike 
{
    public class PlayerOperSetting
    {
        public PlayerOperSetting()
        {
        }

        public void OnInit()
        {
        }

        public void OnRelease()
        {
        }

        public void ExecuteOnClick()
        {   
            KlondikeAudioMgr.Inst.PlayClick();
            GameSettingUI.Inst.Show();
        }
    }
}
