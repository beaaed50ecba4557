/*
 * Loads localized statements from an XML asset with a languages root whose language children hold
 * entries with id and value attributes, and answers lookups by statement id. Each language becomes
 * a StatementContainer stored under its lan_id; after loading, one container is picked as current
 * and one as default by id. GetStatement tries the current container, then the default one, and
 * the empty string serves as the not-found signal throughout.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

using UnityEngine;

namespace MLan
{
    //
    //
    public class StatementContent
    {
        #region 语言集合
        private class StatementContainer
        {
            public int languageId;
            public string languageTitle;

            private Dictionary<int, string> statementMaps = new Dictionary<int, string>();

            public StatementContainer(int lan_id, string title)
            {
                statementMaps.Clear();
                languageId = lan_id;
                languageTitle = title;
            }

            public string GetStatement(int statementId)
            {
                if (statementMaps.ContainsKey(statementId))
                {
                    return statementMaps[statementId];
                }
                else
                {
                    return string.Empty;
                }
            }

            public void ParseFromXmlLanguageNode(XmlNode xmlNode)
            {
                // Child node names are not checked; comments and text nodes have no attributes and
                // drop out through the empty-attribute test.
                XmlNodeList nodeLists = xmlNode.ChildNodes;
                foreach (XmlNode node in nodeLists)
                {
                    ParseXmlStatementNode(node);
                }
            }

            /// <summary>
            /// Entries missing either attribute, with an empty value, or with an id that is not a
            /// non-negative integer are skipped, and for a repeated id the first value wins.
            /// Because empty values are never stored, an empty lookup result always means the id is
            /// absent.
            /// </summary>
            private void ParseXmlStatementNode(XmlNode node)
            {
                string resId = LanguageXmlUtils.GetXmlNodeAttribute(node, "id");
                string value = LanguageXmlUtils.GetXmlNodeAttribute(node, "value");
                if (resId == string.Empty || value == string.Empty)
                {
                    return;
                }

                int id = -1;
                if (!int.TryParse(resId, out id) || id < 0)
                {
                    return;
                }
                if (statementMaps.ContainsKey(id))
                {
                    return;
                }

                statementMaps[id] = value;
            }
        }
        #endregion

        StatementContainer currentContainer;
        StatementContainer defaultContainer;
        Dictionary<int, StatementContainer> languageMaps = new Dictionary<int, StatementContainer>();

        public string GetStatement(int statementId)
        {
            string ret = string.Empty;
            if ( currentContainer != null )
            {
                ret = currentContainer.GetStatement(statementId);
            }
            // Example: if the current language lacks id 12 but English has it, the English text is
            // returned; if neither has it, the result is empty.
            if( ret == string.Empty && defaultContainer != null )
            {
                ret = defaultContainer.GetStatement(statementId);
            }

            return ret;
        }

        public void SetDefaultLanguage( int defaultLanguageId )
        {
            // An unknown id only logs, and the previous default container, possibly none, stays in
            // place.
            if (!languageMaps.ContainsKey(defaultLanguageId))
            {
                Debug.LogError("StatementContent DefaultLanguage No Exits, defaultLanguageId: " + defaultLanguageId );                
                return;
            }

            defaultContainer = languageMaps[defaultLanguageId];
        }

        public void OnLanguageChanged(int languageId)
        {
            // Same rule as SetDefaultLanguage: an unknown id keeps the previous current container.
            if (!languageMaps.ContainsKey(languageId))
            {
                Debug.LogError("StatementContent languageId No Exits, languageId: " + languageId );
                return;
            }

            currentContainer = languageMaps[languageId];
        }

        public void OnInit(TextAsset asset)
        {
            languageMaps.Clear();
            ReadFromXml(asset);
        }

        public void OnRelease()
        {
            languageMaps.Clear();
        }

        ///
        ///private 
        ///
        private void ReadFromXml(TextAsset asset)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external resources such as DTDs or entities referenced by the text
            // are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(asset.text);
            // Malformed XML already throws in LoadXml; a root not named languages makes
            // SelectSingleNode return null, and this line then throws.
            XmlNodeList xmlNodeList = xmlDoc.SelectSingleNode("languages").ChildNodes;
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                ReadXmlLanguageNode(xmlNode);
            }   
        }

        private void ReadXmlLanguageNode(XmlNode xmlNode)
        {
            if (xmlNode.Name != "language")
            {
                return;
            }

            string resId = LanguageXmlUtils.GetXmlNodeAttribute(xmlNode, "lan_id");
            string title = LanguageXmlUtils.GetXmlNodeAttribute(xmlNode, "title");

            if (resId == string.Empty || title == string.Empty)
            {
                return;
            }

            int id = -1;
            if (!int.TryParse(resId, out id) || id < 0)
            {
                return;
            }
            // A repeated lan_id is logged, and the first language block is kept.
            if (languageMaps.ContainsKey(id))
            {
                Debug.LogError("Error on LanguageStatementMgr repeat LanID: " + id);
                return;
            }

            StatementContainer container = new StatementContainer(id, title);
            container.ParseFromXmlLanguageNode(xmlNode);
            languageMaps[id] = container;
        }
    } 
}
