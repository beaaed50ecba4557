/*
 * Static access point to the module; Inst and both properties are null until MultiLanguageImp
 * finishes OnInit and again after its OnRelease.
 */
using UnityEngine;
using MLan;

/// <summary>
/// 多语言模块开放给外部调用的接口
/// </summary>
public class MultiLanguageOp
{
    public const int cSupportLanguageCount = 42;

    protected static MultiLanguageOp _inst;
    public static MultiLanguageOp Inst { get { return _inst; } }
    //
    protected LanguageInfoOp _languageInfo;
    public LanguageInfoOp languageInfo { get { return _languageInfo; } }
    //
    protected LanguageContentOp _languageContent;
    public LanguageContentOp languageContent { get { return _languageContent; } }
}
