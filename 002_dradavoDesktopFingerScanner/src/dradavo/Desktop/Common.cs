using System;
using System.Xml;

namespace dradavo.Desktop
{
    public class Common
    {

        public Common() { }

        // Sets the specified application setting in the specified XmlDocument
        public static XmlDocument SetConfigXmlValue(XmlDocument cfgXmlDoc, string theKey, string theValue)
        {
            // Select the appSettings section
            // The XPath "//appSettings" matches the first appSettings element anywhere in the
            // document.
            XmlNode settingsNode = cfgXmlDoc.SelectSingleNode("//appSettings");

            if (settingsNode == null)
            {
                // The document is never modified when the section is absent.
                throw new InvalidOperationException("appSettings section not found");
            }
            else
            {
                try
                {
                    // See if specified add element is present and if so update its value attribute
                    XmlElement addElem = null;
                    // Only the add elements of this section are searched.
                    foreach (XmlNode node in settingsNode.SelectNodes("add"))
                    {
                        XmlElement element = node as XmlElement;
                        // A null key is compared as an empty string, matching elements whose key
                        // attribute is empty or absent.
                        if (element != null && element.GetAttribute("key") == (theKey ?? string.Empty))
                        {
                            addElem = element;
                            break;
                        }
                    }
                    if (addElem != null)
                    {
                        addElem.SetAttribute("value", theValue);
                        // Return the updated document
                        return cfgXmlDoc;
                    }
                    else
                    {
                        // Without a match a new add element is appended to the appSettings section
                        // found above.
                        XmlElement newElement = cfgXmlDoc.CreateElement("add");
                        newElement.SetAttribute("key", theKey);
                        newElement.SetAttribute("value", theValue);
                        settingsNode.AppendChild(newElement);
                        return cfgXmlDoc;
                    }
                }
                catch
                {
                    // return unchanged
                    return cfgXmlDoc;
                }
            }
        }

        /// <summary>
        /// Strip single quote characters to eliminate
        /// quote error when running SQL update/insert 
        /// </summary>
        /// <param name="theString"></param>
        /// <returns></returns>
        public static string stripQuote(string theString)
        {
            // Doubles each single quote, e.g. O'Neil becomes O''Neil; a null input throws.
            return theString.Replace("'", "''");
        }
                
    }
}
