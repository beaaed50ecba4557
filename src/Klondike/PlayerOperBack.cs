/*
 * Handles the back button: plays the click sound and switches to the main scene, without checking
 * the input lock or the selection.
 */
namespace Klondike
{
    public class PlayerOperBack
    {
        public PlayerOperBack()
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
            AppSceneSwitchHelp.Inst.SwitchSceneMain();
        }
    }
}
