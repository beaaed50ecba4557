/*
 * Unity component that owns the multi-language module: Awake builds and initializes a
 * MultiLanguageImp from the assets and support table set on this object, and OnDestroy releases
 * it, which also clears MultiLanguageOp.Inst.
 */
using UnityEngine;
using MLan;

/// <summary>
/// MultiLanguage对外UI接口文件
/// </summary>
public class MultiLanguageCtrlUI : MonoBehaviour
{
    public TextAsset statementXml;
    public TextAsset textureXml;
    public TextAsset spriteXml;
    
    /// <summary>
    /// One flag per SystemLanguage index, where true marks that language as selectable; the field
    /// is hidden from the default inspector but still serialized.
    /// </summary>
    [HideInInspector]
    public bool[] supportLanguageTable = new bool[MultiLanguageOp.cSupportLanguageCount];

    //1. Resource 
    //2. StateMent 
    private MultiLanguageImp multiLanguageImp;

    //当前组件要自主初始化
    public void OnInit()
    {
        multiLanguageImp = new MultiLanguageImp();
        multiLanguageImp.OnInit(this);
    }

    //当前组件要自主初始化
    public void OnRelease()
    {
        multiLanguageImp.OnRelease();
    }

    void Awake()
    {
       OnInit();
    }

    void OnDestroy()
    {
        OnRelease();
    }

    // Debug: 打印支持的语言
    void DebugPrintSupportLanguages()
    {
        for( int i=0;i< supportLanguageTable.Length;++i)
        {
            if(supportLanguageTable[i])
            {
                SystemLanguage language = (SystemLanguage)i;
                Debug.Log("support: " + language.ToString() );
            }
        }
    }
}
