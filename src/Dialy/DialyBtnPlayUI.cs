/*
 * Restyles the play button for the selected day. The hard label appears when
 * DialyPlayBuilder.IsUseFlop3 holds for that day. A finished day gets an orange button with replay
 * text and a visible info line, while an unfinished day gets a green button with the info line
 * hidden.
 */
using UnityEngine;

namespace Dialy
{
    public class DialyBtnPlayUI : MonoBehaviour
    {
        public UISprite sprite;
        public UILabel label;
        public UILabel hardLabel;
        public UILabel replayInfoLabel;
        // Use this for initialization
        void Start()
        {

        }

        public void OnSelectDayChanged()
        {
            if(DialyPlayBuilder.IsUseFlop3(ItemStateMgr.Inst.selectedDay))
            {
                hardLabel.gameObject.SetActive(true);
            }
            else
            {
                hardLabel.gameObject.SetActive(false);
            }


            if (ItemStateMgr.Inst.isSelectedDayFinished)
            {
                sprite.color = new Color(0.85f, 0.56f, 0.0f);
                // Texts come from the localized statement table by numeric id.
                label.text = MultiLanguageOp.Inst.languageContent.GetStatement(10099);

                replayInfoLabel.gameObject.SetActive(true);
                replayInfoLabel.text = MultiLanguageOp.Inst.languageContent.GetStatement(10100);
            }
            else
            {
                sprite.color = new Color(0.0f, 0.85f, 0.14f);
                label.text = MultiLanguageOp.Inst.languageContent.GetStatement(10098);

                replayInfoLabel.gameObject.SetActive(false);
            }
        }
    }
}
