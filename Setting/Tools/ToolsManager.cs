/*
 * Loads and saves a tree of external-tool definitions kept in Tools.config. Load turns each
 * top-level Item element into a Tool and hands its node to LoadTool, which recursively fills that
 * tool's Tools list from nested Item elements. Save rebuilds the same shape, with SaveTool writing
 * the nested levels. Every level uses the same nine child elements in the same order. Exceptions
 * are caught and logged at each level and are reported only as a false return.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace iNotepad.Setting.Tools
{
    public class ToolsManager
    {
        /// <summary>
        /// Fixed at construction to Tools.config in the executable's folder; Load and Save both use
        /// it.
        /// </summary>
        private string ConfigFilename;
        /// <summary>
        /// Holds the top-level tools only; each Tool has its own Tools list, which makes this the
        /// root of a tree that Save writes back as nested Item elements.
        /// </summary>
        public List<Tool> Tools;

        public ToolsManager()
        {
            ConfigFilename = Path.Combine(Application.StartupPath, "Tools.config");
            Tools = new List<Tool>();
        }

        #region Methods

        /// <summary>
        /// Returns false when the file is missing, has no root element, or a top-level item fails
        /// to parse; a failure inside a nested level is logged by LoadTool and does not change this
        /// result.
        /// </summary>
        public bool Load()
        {
            bool bResult = false;
            string filename = ConfigFilename;
            if (!File.Exists(filename))
                return bResult;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs or entities that the file references are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(filename);

                if (xmlDoc.DocumentElement == null)
                    return bResult;

                // Cleared only once the file has parsed, so a missing file or an empty root leaves
                // the current list untouched; an error at the third item leaves the first two in
                // the list.
                Tools.Clear();
                Tool AParent;
                // Only direct Item children of the root are read here; deeper levels come from
                // LoadTool.
                XmlNodeList nodes = xmlDoc.DocumentElement.SelectNodes("Item");
                foreach (XmlNode node in nodes)
                {
                    AParent = new Tool();
                    // A missing child element makes SelectSingleNode return null, and the
                    // resulting exception ends the whole load through the catch below.
                    AParent.Title = node.SelectSingleNode("Title").InnerText.Trim();
                    AParent.Command = node.SelectSingleNode("Command").InnerText.Trim();
                    AParent.StartPath = node.SelectSingleNode("StartPath").InnerText.Trim();
                    AParent.IconPath = node.SelectSingleNode("IconPath").InnerText.Trim();
                    // Parse ignores case here, and bool.Parse does too, so the text Save writes
                    // with ToString reads back.
                    AParent.Type = (CommandType)Enum.Parse(typeof(CommandType), node.SelectSingleNode("Type").InnerText.Trim(), true);
                    AParent.ActiveWindow = (ActiveFile)Enum.Parse(typeof(ActiveFile), node.SelectSingleNode("ActiveWindow").InnerText.Trim(), true);
                    AParent.ShowWindow = bool.Parse(node.SelectSingleNode("ShowWindow").InnerText.Trim());
                    AParent.CaptureOutput = bool.Parse(node.SelectSingleNode("CaptureOutput").InnerText.Trim());
                    AParent.PromptForModify = bool.Parse(node.SelectSingleNode("PromptForModify").InnerText.Trim());

                    // Added before its children are read, so a failure in a nested level still
                    // keeps this tool, along with the children read so far.
                    Tools.Add(AParent);
                    LoadTool(node, AParent);
                }

                bResult = true;
            }
            catch (Exception ex)
            {
                Common.LogManager.WriteLog(ex.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Returns true only after the file is written; an existing file without a root element
        /// returns false and is left unchanged.
        /// </summary>
        public bool Save()
        {
            bool bResult = false;
            string filename = ConfigFilename;

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                XmlElement xmlRoot = null;
                if (File.Exists(filename))
                {
                    // An existing file is reused: RemoveAll drops the root's children and
                    // attributes but keeps the root and anything outside it, such as a
                    // declaration.
                    xmlDoc.Load(filename);
                    if (xmlDoc.DocumentElement == null)
                        return bResult;

                    xmlRoot = xmlDoc.DocumentElement;
                    xmlRoot.RemoveAll();
                }
                else
                {
                    XmlNode xmlNewNode = xmlDoc.CreateNode(XmlNodeType.XmlDeclaration, String.Empty, String.Empty);
                    xmlDoc.AppendChild(xmlNewNode);

                    // A new file gets a declaration and an Items root; Load accepts any root name
                    // because it reads only the root's Item children.
                    xmlRoot = xmlDoc.CreateElement(String.Empty, "Items", String.Empty);
                    xmlDoc.AppendChild(xmlRoot);
                }

                XmlNode item, subitem;
                foreach(Tool Item in Tools)
                {
                    item = xmlDoc.CreateNode(XmlNodeType.Element, "Item", String.Empty);

                    subitem = xmlDoc.CreateNode(XmlNodeType.Element, "Title", String.Empty);
                    subitem.InnerText = Item.Title;
                    item.AppendChild(subitem);

                    subitem = xmlDoc.CreateNode(XmlNodeType.Element, "Command", String.Empty);
                    subitem.InnerText = Item.Command;
                    item.AppendChild(subitem);

                    subitem = xmlDoc.CreateNode(XmlNodeType.Element, "StartPath", String.Empty);
                    subitem.InnerText = Item.StartPath;
                    item.AppendChild(subitem);

                    subitem = xmlDoc.CreateNode(XmlNodeType.Element, "IconPath", String.Empty);
                    subitem.InnerText = Item.IconPath;
                    item.AppendChild(subitem);

                    subitem = xmlDoc.CreateNode(XmlNodeType.Element, "Type", String.Empty);
                    subitem.InnerText = Item.Type.ToString();
                    item.AppendChild(subitem);

                    subitem = xmlDoc.CreateNode(XmlNodeType.Element, "ActiveWindow", String.Empty);
                    subitem.InnerText = Item.ActiveWindow.ToString();
                    item.AppendChild(subitem);

                    subitem = xmlDoc.CreateNode(XmlNodeType.Element, "ShowWindow", String.Empty);
                    subitem.InnerText = Item.ShowWindow.ToString();
                    item.AppendChild(subitem);

                    subitem = xmlDoc.CreateNode(XmlNodeType.Element, "CaptureOutput", String.Empty);
                    subitem.InnerText = Item.CaptureOutput.ToString();
                    item.AppendChild(subitem);

                    subitem = xmlDoc.CreateNode(XmlNodeType.Element, "PromptForModify", String.Empty);
                    subitem.InnerText = Item.PromptForModify.ToString();
                    item.AppendChild(subitem);

                    xmlRoot.AppendChild(item);
                    // The result is ignored; errors in nested levels are logged there and do not
                    // stop this save.
                    SaveTool(item, Item);
                }

                // The file is written only after the whole tree is built, so an exception before
                // this point leaves it as it was.
                xmlDoc.Save(filename);
                bResult = true;
            }
            catch (Exception ex)
            {
                Common.LogManager.WriteLog(ex.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Returns false for a null node or a parse error; on error, the children added before it
        /// stay in ParentTool.Tools and the remaining siblings are skipped.
        /// </summary>
        private bool LoadTool(XmlNode ParentNode, Tool ParentTool)
        {
            bool bResult = false;

            if (ParentNode == null)
                return bResult;

            try
            {
                Tool Item;
                // SelectNodes with a relative name returns only direct children, so each call
                // handles exactly one level.
                XmlNodeList nodes = ParentNode.SelectNodes("Item");
                foreach (XmlNode node in nodes)
                {
                    Item = new Tool();
                    Item.Title = node.SelectSingleNode("Title").InnerText.Trim();
                    Item.Command = node.SelectSingleNode("Command").InnerText.Trim();
                    Item.StartPath = node.SelectSingleNode("StartPath").InnerText.Trim();
                    Item.IconPath = node.SelectSingleNode("IconPath").InnerText.Trim();
                    Item.Type = (CommandType)Enum.Parse(typeof(CommandType), node.SelectSingleNode("Type").InnerText.Trim(), true);
                    Item.ActiveWindow = (ActiveFile)Enum.Parse(typeof(ActiveFile), node.SelectSingleNode("ActiveWindow").InnerText.Trim(), true);
                    Item.ShowWindow = bool.Parse(node.SelectSingleNode("ShowWindow").InnerText.Trim());
                    Item.CaptureOutput = bool.Parse(node.SelectSingleNode("CaptureOutput").InnerText.Trim());
                    Item.PromptForModify = bool.Parse(node.SelectSingleNode("PromptForModify").InnerText.Trim());

                    ParentTool.Tools.Add(Item);
                    // For Items > A > B > C, Load reads A, LoadTool on A reads B, and this branch
                    // recurses once more to read C; a failure inside that deeper call is caught
                    // there, so this loop goes on with B's siblings.
                    if (node.SelectSingleNode("Item") != null)
                        LoadTool(node, Item);
                }

                bResult = true;
            }
            catch (Exception ex)
            {
                Common.LogManager.WriteLog(ex.Message);
            }

            return bResult;
        }

        /// <summary>
        /// Writes ParentTool's children, and theirs in turn, as Item elements under ParentNode,
        /// using the same field names and order as Save.
        /// </summary>
        private bool SaveTool(XmlNode ParentNode, Tool ParentTool)
        {
            bool bResult = false;
            // A null node or tool returns false before anything is written.
            if (ParentNode == null || ParentTool == null)
                return bResult;

            try
            {
                XmlNode item, subitem;
                foreach (Tool Item in ParentTool.Tools)
                {
                    // Nodes come from the parent's OwnerDocument because a node created by another
                    // document cannot be appended here.
                    item = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "Item", String.Empty);

                    subitem = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "Title", String.Empty);
                    subitem.InnerText = Item.Title;
                    item.AppendChild(subitem);

                    subitem = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "Command", String.Empty);
                    subitem.InnerText = Item.Command;
                    item.AppendChild(subitem);

                    subitem = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "StartPath", String.Empty);
                    subitem.InnerText = Item.StartPath;
                    item.AppendChild(subitem);

                    subitem = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "IconPath", String.Empty);
                    subitem.InnerText = Item.IconPath;
                    item.AppendChild(subitem);

                    subitem = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "Type", String.Empty);
                    subitem.InnerText = Item.Type.ToString();
                    item.AppendChild(subitem);

                    subitem = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "ActiveWindow", String.Empty);
                    subitem.InnerText = Item.ActiveWindow.ToString();
                    item.AppendChild(subitem);

                    subitem = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "ShowWindow", String.Empty);
                    subitem.InnerText = Item.ShowWindow.ToString();
                    item.AppendChild(subitem);

                    subitem = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "CaptureOutput", String.Empty);
                    subitem.InnerText = Item.CaptureOutput.ToString();
                    item.AppendChild(subitem);

                    subitem = ParentNode.OwnerDocument.CreateNode(XmlNodeType.Element, "PromptForModify", String.Empty);
                    subitem.InnerText = Item.PromptForModify.ToString();
                    item.AppendChild(subitem);

                    ParentNode.AppendChild(item);
                    // Recursion goes as deep as the nesting; a tool with an empty Tools list adds
                    // nothing further.
                    SaveTool(item, Item);
                }

                bResult = true;
            }
            catch (Exception ex)
            {
                Common.LogManager.WriteLog(ex.Message);
            }

            return bResult;
        }

        #endregion
    }
}
