/*
 * Saves and restores configuration tables held in a tree of ThreeTreeNode items as one XML
 * document, and resets those tables to their defaults. The set keeps the device name, model code,
 * command size and root nodes given at construction. Each operation recurses either from those
 * roots or from a node collection passed in, acting only on nodes whose Item is a configuration
 * table. Writing emits a root element, SeriesCode and ModelCode, then each table's XML with
 * parents before children. Reading checks SeriesCode against DeviceName, skips ModelCode and then
 * hands the reader to the tables in the same order, so the read and write walks must visit nodes
 * identically.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using NorroRio.ProjectARC.Controls.ThreeStateTreeView;
using NorroRio.ProjectARC.Configure.ConfigDataSet;

namespace NorroRio.ProjectARC.Configure.ConfigDataSet
{
    public class ConfigDataSet
    {
        /// <summary>
        /// Root nodes, kept as the caller's sequence and enumerated afresh by each walk; the
        /// foreach loops cast every element to TreeNode.
        /// </summary>
        private IEnumerable<ThreeTreeNode> _nodes = null;
        public string ModelCode { get; private set; }
        public string DeviceName { get; private set; }

        public IEnumerable<ThreeTreeNode> Nodes
        {
            get { return this._nodes; }
        }
        /// <summary>
        /// Set to 2 by the three-argument constructor; no method here reads it.
        /// </summary>
        public int CommandSize { get; private set; }

         /// <summary>
         /// Chains to the four-argument constructor with a command size of 2.
         /// </summary>
         public ConfigDataSet(string modelCode, string deviceName, IEnumerable<ThreeTreeNode> nodes)
             : this(modelCode, deviceName, nodes, 2)
        {
           
        }

        public ConfigDataSet(string modelCode, string deviceName, IEnumerable<ThreeTreeNode> nodes, int commandSize)
        {
            this.ModelCode = modelCode;
            this._nodes = nodes;
            this.DeviceName = deviceName;
            this.CommandSize = commandSize;
        }

        /// <summary>
        /// Each root goes to InitializeNode, which recurses, so tables at any depth are reset, not
        /// only those on root nodes.
        /// </summary>
        public void UpdateDefaultValues()
        {
            foreach (TreeNode node in Nodes)
            {
                this.InitializeNode(node);
            }
        }

        /// <summary>
        /// Works post-order: a node's children are reset before its own table. A node that is not a
        /// ThreeTreeNode, or whose Item is not an IConfigDataTable, is skipped, but its children
        /// are still visited.
        /// </summary>
        private void InitializeNode(TreeNode node)
        {
            // 子ノードがあるなら、すべてを初期化
            if (0 < node.Nodes.Count)
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    this.InitializeNode(childNode);
                }
            }

            {
                ThreeTreeNode item = node as ThreeTreeNode;
                if (item != null)
                {
                    IConfigDataTable table = item.Item as IConfigDataTable;
                    if (table != null)
                    {
                        // 　デフォルト値を設定
                        table.InitiallizeTable();
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first table whose TableName equals tableName
        /// (case-sensitive), or null if none matches. A node's subtree is searched before its own
        /// table, so if root R and its child C are both named "A", C is returned. Items that are
        /// not ThreeTreeNode are skipped together with their subtrees.
        /// </summary>
        public IConfigDataTable FindTable(TreeNodeCollection nodes, string tableName)
        {
            IConfigDataTable returnTable = null;

            foreach (TreeNode item in nodes)
            {
                ThreeTreeNode node = item as ThreeTreeNode;

                if (node != null)
                {
                    if (0 < node.Nodes.Count)
                    {
                        // サブテーブルを検索
                        returnTable = this.FindTable(node.Nodes, tableName);

                        if (returnTable != null)
                        {
                            // Stops the loop so later siblings are not searched once a match turns
                            // up in this subtree.
                            break;
                        }
                    }

                    IConfigDataTable table = node.Item as IConfigDataTable;

                    if (table != null && table.TableName.Equals(tableName))
                    {
                        returnTable = table;
                        break;
                    }
                }
            }

            return returnTable;
        }

        /// <summary>
        /// Collects tables in pre-order: a node's own table first, then its descendants, with
        /// siblings left to right. Root R with children C1 and C2 yields R, C1, C2. Recursion uses
        /// item.Nodes, so children of nodes that are not ThreeTreeNode are still collected. An
        /// empty collection gives an empty list.
        /// </summary>
        public IEnumerable<IConfigDataTable> GetTables(TreeNodeCollection nodes)
        {
            var set = new List<IConfigDataTable>();

            foreach (TreeNode item in nodes)
            {
                ThreeTreeNode node = item as ThreeTreeNode;

                if (node != null && (node.Item != null))
                {
                    IConfigDataTable table = node.Item as IConfigDataTable;

                    if(table != null)
                    {
                        set.Add(table);
                    }
                }

                if (0 < item.Nodes.Count)
                {
                    set.AddRange(this.GetTables(item.Nodes));
                }
            }
            return set;
        }

        /// <summary>
        /// A missing file raises FileNotFoundException before any XML is opened.
        /// </summary>
        public void ReadParameter(string filepath)
        {
            FileInfo info = new FileInfo(filepath);

            if (info.Exists)
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // With CloseInput set, closing the reader also releases the file handle.
                settings.CloseInput = true;

                using (XmlReader reader = XmlReader.Create(info.FullName, settings))
                {
                    try
                    {
                        this.ReadStream(reader);
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
            }
            else
            {
                throw new FileNotFoundException();
            }
        }

        /// <summary>
        /// A null stream returns without reading or throwing.
        /// </summary>
        public void ReadParameter(Stream stream)
        {
            if (stream != null)
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // The caller keeps ownership: the stream stays open after reading, positioned past
                // what was consumed.
                settings.CloseInput = false;

                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    try
                    {
                        this.ReadStream(reader);
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
            }
        }

        private void ReadStream(XmlReader reader)
        {
            // The root element must carry the full type name of ConfigDataSet; ReadStartElement
            // throws XmlException if the next element differs.
            reader.ReadStartElement(typeof(ConfigDataSet).ToString());
            reader.ReadStartElement("SeriesCode");

            // SeriesCode holds the device name that WriteStream stored, compared case-sensitively
            // with DeviceName.
            string deviceName = reader.ReadString();

            reader.ReadEndElement();

            if (this.DeviceName == deviceName)
            {
                // The model code is read and discarded, so a file saved for another model of the
                // same device still loads.
                reader.ReadStartElement("ModelCode");
                reader.ReadString();
                reader.ReadEndElement();

                bool flag = true;

                if (flag)
                {
                    // Tables consume consecutive elements, so this walk must follow the same order
                    // as WriteStream.
                    foreach (TreeNode node in Nodes)
                    {
                        this.ReadTable(reader, node);
                    }
                }
                else
                {
                    reader.Close();
                    throw new Exception(NorroRio.ProjectARC.Configure.Properties.Resources.ConfigDataSet_NotMatchCode);
                }
            }
            else
            {
                reader.Close();
                // On a series mismatch, no table has been touched when the localized exception is
                // thrown.
                throw new Exception(NorroRio.ProjectARC.Configure.Properties.Resources.ConfigDataSet_NotMatchSeries);
            }

            reader.Close();
        }

        /// <summary>
        /// Same pre-order as WriteTable: the node's table reads its XML, then each child in turn. A
        /// node that is not a ThreeTreeNode is skipped with its whole subtree.
        /// </summary>
        private void ReadTable(XmlReader reader, TreeNode parentNode)
        {
            ThreeTreeNode parentItem = parentNode as ThreeTreeNode;

            if (parentItem != null)
            {
                ConfigDataTable table = parentItem.Item as ConfigDataTable;

                if (table != null)
                {
                    table.ReadXml(reader);
                }

                if ((parentItem.Nodes != null) && (0 < parentItem.Nodes.Count))
                {
                    foreach (TreeNode node in parentItem.Nodes)
                    {
                        this.ReadTable(reader, node);
                    }
                }
            }
        }

        public void WriteParameter(string filepath)
        {
            FileInfo info = new FileInfo(filepath);
            // Creates the missing directory; an existing file implies its directory already
            // exists.
            if (!info.Exists && !info.Directory.Exists)
            {
                info.Directory.Create();
            }

            XmlWriterSettings settings = new XmlWriterSettings();
            // Tab indentation and platform newlines only shape the layout; reading does not depend
            // on them.
            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.NewLineChars = Environment.NewLine;

            // FileMode.Create truncates an existing file, and FileShare.None keeps other handles
            // out while writing.
            using (FileStream stream = new FileStream(info.FullName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    try
                    {
                        this.WriteStream(writer);
                    }
                    finally
                    {
                        writer.Close();
                    }
                }
            }
        }

        private void WriteStream(XmlWriter writer)
        {
            // Uses the runtime type's full name, which for a plain ConfigDataSet is
            // "NorroRio.ProjectARC.Configure.ConfigDataSet.ConfigDataSet", the name ReadStream
            // expects.
            writer.WriteStartElement(this.GetType().ToString());

            // デバイスコード
            writer.WriteStartElement("SeriesCode");
            writer.WriteValue(DeviceName);
            writer.WriteEndElement();

            // 型コード
            writer.WriteStartElement("ModelCode");
            writer.WriteValue(ModelCode);
            writer.WriteEndElement();

            // ノード配下のテーブルを保存
            foreach (TreeNode node in Nodes)
            {
                this.WriteTable(writer, node);
            }

            writer.WriteEndElement();
            writer.Close();
        }

        /// <summary>コンフィグレーションテーブルを再帰的に出力</summary>
        private void WriteTable(XmlWriter writer, TreeNode parentNode)
        {
            // A ConfigDataProgramTable is tried first so its own WriteXml runs; other
            // ConfigDataTable items fall through to the second cast. Nodes that are not
            // ThreeTreeNode are not written, and neither are their subtrees.
            ThreeTreeNode parentItem = parentNode as ThreeTreeNode;

            if (parentItem != null)
            {
                ConfigDataProgramTable programTable = parentItem.Item as ConfigDataProgramTable;
                if (programTable != null)
                {
                    programTable.WriteXml(writer);
                }
                else
                {
                    ConfigDataTable table = parentItem.Item as ConfigDataTable;
                    if (table != null)
                    {
                        table.WriteXml(writer);
                    }
                }


                // Children are written after their parent, giving the pre-order that ReadTable
                // relies on.
                if ((parentItem.Nodes != null) && (0 < parentItem.Nodes.Count))
                {
                    foreach (TreeNode node in parentItem.Nodes)
                    {
                        this.WriteTable(writer, node);
                    }
                }
            }
        }
    }
}
