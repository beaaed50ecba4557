/*
 * Abstract language-selection API used by the settings selector, giving the supported languages
 * and the current language id.
 */
using System.Collections.Generic;

namespace MLan
{
    //
    //语言信息接口
    //游戏设置界面语言选择功能使用   
    public abstract class LanguageInfoOp
    {
        //信息Node
        public class InfoNode
        {
            public int languageId;          //语言Id
            public string title;            //哪些语言Title
        }

        public abstract List<InfoNode> GetSupportLanguageInfo();

        public int currentLanguage
        {
            get { return _currentLanguage; }
        }

        /// <summary>
        /// Only ChangeCurrentLanguage writes this here, and it stays 0 until the first call.
        /// </summary>
        protected int _currentLanguage;

        //改变当前语言
        public virtual void ChangeCurrentLanguage(int languageId)
        {
            _currentLanguage = languageId;
        }
    } 
}
