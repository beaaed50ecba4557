/*
 * Wires the info and content parts together and publishes them through the static accessors of
 * MultiLanguageOp.
 */
using UnityEngine;

namespace MLan
{
    //
    //MLanGuage 实现
    public class MultiLanguageImp : MultiLanguageOp
    {
        LanguageInfoImp infoImp;
        LanguageContentImp contentImp;

        private void OnLanguageChanged( int languageId )
        {
            contentImp.OnLanguageChanged(languageId);
        }

        private void OnOpInit()
        {
            _languageInfo = infoImp;
            _languageContent = contentImp;

            _inst = this;
        }

        private void OnOpRelease()
        {
            _inst = null;
            _languageContent = null;
            _languageInfo = null;
        }

        public void OnInit(MultiLanguageCtrlUI ui)
        {
            // The content part is built first because infoImp.OnInit immediately selects the
            // system language, and its callback calls contentImp.OnLanguageChanged.
            contentImp = new LanguageContentImp();
            contentImp.OnInit(ui);

            infoImp = new LanguageInfoImp();
            // 只有 MultiLanguageCtrlUI 信息才是 配置class (编辑器class)
            infoImp.OnInit(ui, new LanguageInfoImp.LanguageChangedFunc(OnLanguageChanged));

            // English is the fallback for statements missing in the current language, so its
            // integer value must appear as a lan_id in the XML.
            contentImp.SetDefaultLanguage((int)SystemLanguage.English);

            // Inst stays null until both parts are ready.
            OnOpInit();
        }

        public void OnRelease()
        {
            OnOpRelease();

            infoImp.OnRelease();
            contentImp.OnRelease();
        }
    } 
}
