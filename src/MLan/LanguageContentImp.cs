/*
 * Serves localized text by delegating to a StatementContent built from the statementXml asset of
 * MultiLanguageCtrlUI, while texture and sprite lookups always return an empty string.
 */
using UnityEngine;

namespace MLan
{
    //
    //MLanGuage 
    //内容文件相关操作
    public class LanguageContentImp : LanguageContentOp
    {
        StatementContent statementContent;

        /// <summary>
        /// Reached through the language-change callback; an id absent from the XML leaves the
        /// current language unchanged.
        /// </summary>
        public void OnLanguageChanged(int languageId)
        {
            statementContent.OnLanguageChanged(languageId);
        }

        public void SetDefaultLanguage( int languageId )
        {
            statementContent.SetDefaultLanguage(languageId);
        }

        public void OnInit(MultiLanguageCtrlUI ui)
        {
            // OnInit must run before any other member, because each of them dereferences the
            // statementContent created here.
            statementContent = new StatementContent();
            statementContent.OnInit(ui.statementXml);           
        }

        public void OnRelease()
        {
            statementContent.OnRelease();
        }

        public override string GetStatement(int statementId)
        {
            return statementContent.GetStatement(statementId);
        }

        public override string GetTexturePath(int textureId)
        {
            return string.Empty;
        }

        public override string GetSpriteAtlasPath(int spriteId)
        {
            return string.Empty;
        }

        public override string GetSpriteName(int spriteId)
        {
            return string.Empty;
        }
    }
}
