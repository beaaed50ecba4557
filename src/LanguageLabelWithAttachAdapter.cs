/*
 * Works like LanguageLabelAdapter but appends postString to the looked-up statement; a missing
 * statement is not logged and leaves only postString on the label.
 */
using UnityEngine;

public class LanguageLabelWithAttachAdapter : MonoBehaviour
{
    public int statementId;
    public string postString;

    // Use this for initialization
    void Start()
    {
        InitStatement();
    }

    void InitStatement()
    {
        UILabel label = gameObject.GetComponent<UILabel>();
        if (label == null)
        {
            Debug.LogError("配置的 LanguageLabelAdapter 找不到对应的 UILable. statementId: " + statementId);
            return;
        }

        label.text = MultiLanguageOp.Inst.languageContent.GetStatement(statementId) + postString;
    }
}
