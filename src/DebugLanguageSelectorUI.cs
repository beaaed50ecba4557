/*
 * Fills an NGUI popup list with the languages enabled for the multi-language module and turns a
 * pick in that list into a ChangeCurrentLanguage call; list entries and language ids are matched
 * back to each other only by their title text.
 */
using UnityEngine;
using MLan;
using System.Collections.Generic;

public class DebugLanguageSelectorUI : MonoBehaviour
{
    // 必须拖
    public UIPopupList popupListLanguage;

    // Use this for initialization
    void Start()
    {
        // The popup must be assigned in the inspector, since Start dereferences it without a null
        // check.
        EventDelegate.Add(popupListLanguage.onChange, OnLanguageChanged);

        LoadSupportLanguage();
    }

    void LoadSupportLanguage()
    {
        popupListLanguage.Clear();
        int curLanguageId = MultiLanguageOp.Inst.languageInfo.currentLanguage;

        List<LanguageInfoOp.InfoNode> supportLists = MultiLanguageOp.Inst.languageInfo.GetSupportLanguageInfo();
        for( int i = 0; i < supportLists.Count; i += 1 )
        {
            string title = supportLists[i].title;
            popupListLanguage.AddItem(title);
            // If the current language is not in the supported list, this loop never sets the popup
            // value.
            if( supportLists[i].languageId == curLanguageId)
            {
                popupListLanguage.value = title;
            }
        }
    }

    void OnLanguageChanged()
    {        
        List<LanguageInfoOp.InfoNode> supportLists = MultiLanguageOp.Inst.languageInfo.GetSupportLanguageInfo();
        for (int i = 0; i < supportLists.Count; i += 1)
        {
            if (supportLists[i].title == popupListLanguage.value)
            {
                MultiLanguageOp.Inst.languageInfo.ChangeCurrentLanguage(supportLists[i].languageId);
                return;
            }
        }
    }
}
