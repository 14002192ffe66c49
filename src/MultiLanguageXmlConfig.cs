/*
 * Keeps a path-keyed dictionary of MultiLanguageItem entries, loaded from and saved to XML shaped
 * as root/items/ab_item with path, md5, size and islatepart attributes. The string constructor
 * parses that shape and the parameterless one starts empty. SaveXml writes the current entries
 * back in the same shape, so a saved file can be passed to the first constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using MU.Tool;



public class MultiLanguageXmlConfig
{
    public Dictionary<string, MultiLanguageItem> V_MultiLanguageDic;


    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="xmlContent"></param>
    public MultiLanguageXmlConfig(string xmlContent)
    {
        V_MultiLanguageDic = new Dictionary<string, MultiLanguageItem>();

        try
        {
            XmlDocument doc = new XmlDocument();
            // Setting XmlResolver to null stops the parser from fetching external DTDs or entities
            // referenced in the content.
            doc.XmlResolver = null;

            doc.LoadXml(xmlContent);
            XmlNodeList listItems = doc.SelectNodes("root/items/ab_item");
            for (int i = 0; i < listItems.Count; i++)
            {
                MultiLanguageItem itemIns = new MultiLanguageItem();
                // A missing attribute makes the indexer return null and the .Value access throw. A
                // non-numeric size or islatepart throws in Convert. Either way the empty catch
                // ends the loop, keeping only entries added before that node.
                itemIns.path = listItems[i].Attributes["path"].Value;
                itemIns.md5 = listItems[i].Attributes["md5"].Value;
                itemIns.size = Convert.ToInt64(listItems[i].Attributes["size"].Value);
                itemIns.islatepart = Convert.ToInt32(listItems[i].Attributes["islatepart"].Value);


                // Duplicate paths keep the first entry; later ones are dropped.
                if (!V_MultiLanguageDic.ContainsKey(itemIns.path))
                {
                    V_MultiLanguageDic.Add(itemIns.path, itemIns);
                }
            }
        }
        catch (Exception)
        {

        }
    }

    public MultiLanguageXmlConfig()
    {
        V_MultiLanguageDic = new Dictionary<string, MultiLanguageItem>();
    }

    /// <summary>
    /// 存盘
    /// </summary>
    /// <param name="path"></param>
    public void SaveXml(string path)
    {

        PathHelper.GetInstance().F_CheckFilePath(path);
        if (PathHelper.GetInstance().F_CheckFileExists(path))
        {
            File.Delete(path);
        }

        XmlDocument xmlDoc = new XmlDocument();

        XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
        XmlElement root = xmlDoc.CreateElement("root");
        xmlDoc.AppendChild(root);

        XmlAttribute xmlAttribute = null;

        XmlElement items = xmlDoc.CreateElement("items");

       

        // Entries are written in the dictionary's enumeration order, one ab_item each, with size
        // and islatepart as decimal text.
        foreach (MultiLanguageItem itemIns in V_MultiLanguageDic.Values)
        {
            XmlElement item = xmlDoc.CreateElement("ab_item");

            xmlAttribute = xmlDoc.CreateAttribute("path");
            xmlAttribute.Value = itemIns.path;
            item.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDoc.CreateAttribute("md5");
            xmlAttribute.Value = itemIns.md5;
            item.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDoc.CreateAttribute("size");
            xmlAttribute.Value = itemIns.size.ToString();
            item.Attributes.Append(xmlAttribute);

            xmlAttribute = xmlDoc.CreateAttribute("islatepart");
            xmlAttribute.Value = itemIns.islatepart.ToString();
            item.Attributes.Append(xmlAttribute);

            items.AppendChild(item);

        }

        root.AppendChild(items);

        PathHelper.GetInstance().F_CheckFilePath(path);
        xmlDoc.Save(path);
    }
}
