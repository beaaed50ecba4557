/*
 * Sets the UILabel on the same GameObject once, in Start, to the statement with statementId in the
 * current language.
 */
using UnityEngine;

public class LanguageLabelAdapter : MonoBehaviour
{
    public int statementId;

    // Use this for initialization
    void Start()
    {
        InitStatement();
    }

    void InitStatement()
    {
        UILabel label = gameObject.GetComponent<UILabel>();
        if( label == null )
        {
            Debug.LogError("配置的 LanguageLabelAdapter 找不到对应的 UILable. statementId: " + statementId);
            return;
        }
        
        label.text = MultiLanguageOp.Inst.languageContent.GetStatement(statementId);
        // An empty result means neither the current nor the default language has this id, and the
        // label is then left blank.
        if( string.IsNullOrEmpty(label.text) )
        {
            Debug.LogError("配置的 LanguageLabelAdapter 找不到对应的 statementId. statementId: " + statementId);
        }
    }
}
