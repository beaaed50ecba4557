using System.Xml;
using System.Xml.XPath;

using UnityEngine;

namespace MLan
{
    public class LanguageXmlUtils
    {
        //拿node里面的内部Value
        public static string GetXmlNodeAttribute(XmlNode xmlNode, string attr)
        {
            // A missing attribute gives string.Empty, the same as an empty attribute; a comment or
            // text node has no attributes at all.
            if (xmlNode.Attributes == null || xmlNode.Attributes[attr] == null)
            {
                return string.Empty;
            }

            return xmlNode.Attributes[attr].Value;
        }
    } 
}
