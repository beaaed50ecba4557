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
            // A missing attribute gives string.Empty, the same as an empty attribute.
            if (xmlNode.Attributes[attr] == null)
            {
                return string.Empty;
            }

            return xmlNode.Attributes[attr].Value;
        }
    } 
}
