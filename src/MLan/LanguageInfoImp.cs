/*
 * Builds the list of selectable languages from the boolean table on MultiLanguageCtrlUI and keeps
 * the current language id, starting from the device's system language. Each call to
 * ChangeCurrentLanguage stores the id in the base class and then forwards it to the callback
 * passed to OnInit, so the content side follows every selection. OnInit clears the list before
 * rebuilding it, so calling it again does not duplicate entries.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.Advertisements;

namespace MLan
{
    //
    //MLanGuage
    //LanguageInfoOP的实现
    public class LanguageInfoImp : LanguageInfoOp
    {
        public delegate void LanguageChangedFunc( int languageId );

        private List<InfoNode> supportLists = new List<InfoNode>();
        
        //SupportLanguageTable
        private void SupportTableInit(MultiLanguageCtrlUI ui)
        {
            for (int i=0;i< ui.supportLanguageTable.Length; ++i )
            {
                // Index i in the table is read as a SystemLanguage value: its integer becomes the
                // language id and its enum name becomes the title shown in the selector.
                if(ui.supportLanguageTable[i])
                {
                    InfoNode info = new InfoNode();
                    info.languageId = i;
                    info.title = ((SystemLanguage)i).ToString();
                    supportLists.Add(info);
                }
            }
        }

        private int GetSystemLanguage()
        {
            SystemLanguage systemlang = Application.systemLanguage;
            // Plain Chinese is turned into ChineseSimplified before the cast, so a device
            // reporting Chinese uses the simplified language id.
            if (systemlang == SystemLanguage.Chinese)
            {
                systemlang = SystemLanguage.ChineseSimplified;
            }
            return (int)systemlang;
        }

        private LanguageChangedFunc languageChangedCallback;

        public void OnInit(MultiLanguageCtrlUI ui, LanguageChangedFunc fn)
        {
            languageChangedCallback = fn;

            supportLists.Clear();
            SupportTableInit(ui);            

            ChangeCurrentLanguage(GetSystemLanguage());
        }

        public void OnRelease()
        {
            supportLists.Clear();
            languageChangedCallback = null;           
        }

        public override List<InfoNode> GetSupportLanguageInfo()
        {
            return supportLists;
        }

        public override void ChangeCurrentLanguage(int languageId)
        {
            base.ChangeCurrentLanguage(languageId);
            // Callback set languages
            if (languageChangedCallback != null)
            {
                languageChangedCallback(languageId);
            }
        }
    } 
}
