/*
 * Abstract read-only API for localized content, handed to callers through
 * MultiLanguageOp.languageContent.
 */
namespace MLan
{
    //
    //语言内容接口
    public abstract class LanguageContentOp
    {
        public abstract string GetStatement(int statementId);

        public abstract string GetTexturePath(int textureId);

        public abstract string GetSpriteAtlasPath(int spriteId);

        public abstract string GetSpriteName(int spriteId);
    }
}
