using System.Xml.Serialization;
using DevExpress.Spreadsheet;

namespace CQBClasses
{
    public static class BaseVar
    {
        /// <summary>
        /// The program's folder, ending with a separator; the data folder sits inside it.
        /// </summary>
        public static string FolderName = AppDomain.CurrentDomain.BaseDirectory;
        public static string DataFolderName = FolderName + "Data" + Path.DirectorySeparatorChar;

        /// <summary>
        /// Laid out yyyyMMddNN; frmRAMain_Load shows it in the title.
        /// </summary>
        public static string Version = "2026121401";

        /// <summary>
        /// The value frmRASel_Confirmation hands back when the user confirms.
        /// </summary>
        public static string PTMSelConfirmation = "Confirmed";

        /// <summary>
        /// Set by frmPTMInputBox.
        /// </summary>
        public static class Misc
        {
            public static bool Cancel = true;
            public static string InputName = "";
        }
    }

    public static class BaseFunctions
    {
        public static void xXmlSerialize(object xObject, string xFileName)
        {
            XmlSerializer xSerializer = new XmlSerializer(xObject.GetType());
            using (StreamWriter xWriter = new StreamWriter(xFileName))
            {
                xSerializer.Serialize(xWriter, xObject);
            }
        }

        /// <summary>
        /// Reads the file as the passed object's type; null where there is no file. A file that
        /// cannot be read is copied to the same name plus ".bad", so the next save does not destroy
        /// it, and the error passed on names the copy.
        /// </summary>
        public static object xXmlDeserialize(object xObject, string xFileName)
        {
            if (xObject == null || !File.Exists(xFileName)) { return null; }
            XmlSerializer xSerializer = new XmlSerializer(xObject.GetType());
            try
            {
                using (StreamReader xReader = new StreamReader(xFileName))
                {
                    return xSerializer.Deserialize(xReader);
                }
            }
            catch (Exception ex)
            {
                File.Copy(xFileName, xFileName + ".bad", true);
                throw new InvalidDataException(ex.Message + Environment.NewLine + "The file is kept as " + xFileName + ".bad", ex);
            }
        }

        /// <summary>
        /// Collapses every branch that is not on the path to the selected node.
        /// </summary>
        public static void CollapseOthers(TreeView TV)
        {
            try
            {
                if (TV.SelectedNode == null) { return; }
                List<TreeNode> xPath = new List<TreeNode>();
                for (TreeNode xNode = TV.SelectedNode; xNode != null; xNode = xNode.Parent) { xPath.Add(xNode); }
                xCollapse(TV.Nodes, xPath);
            }
            catch { }
        }

        private static void xCollapse(TreeNodeCollection xNodes, List<TreeNode> xPath)
        {
            foreach (TreeNode xNode in xNodes)
            {
                if (!xPath.Contains(xNode)) { xNode.Collapse(); continue; }
                xCollapse(xNode.Nodes, xPath);
            }
        }

        /// <summary>
        /// Selects the node named xKey anywhere in the tree and brings it into view; xCollapse
        /// collapses the other branches first.
        /// </summary>
        public static void SelectNode(TreeView TV, string xKey, bool xCollapse)
        {
            try
            {
                TreeNode[] xFound = TV.Nodes.Find(xKey, true);
                if (xFound.Length == 0) { return; }
                if (xCollapse) { TV.CollapseAll(); }
                TV.SelectedNode = xFound[0];
                xFound[0].EnsureVisible();
            }
            catch { }
        }

        /// <summary>
        /// Copies the data folder's files into the BackUp folder under FolderName.
        /// </summary>
        public static void BackUpData()
        {
            try
            {
                string xBackUp = BaseVar.FolderName + "BackUp" + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(xBackUp);
                foreach (string xFile in Directory.GetFiles(BaseVar.DataFolderName))
                {
                    File.Copy(xFile, xBackUp + Path.GetFileName(xFile), true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Draws a node's text for the owner-drawn trees, the selected node highlighted even when
        /// the tree has no focus.
        /// </summary>
        public static void TVDrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Bounds.IsEmpty) { return; }
            if (!e.Node.IsSelected) { e.DrawDefault = true; return; }
            TreeView xTV = (TreeView)sender;
            e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? xTV.Font, e.Bounds,
                SystemColors.HighlightText, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }
    }

    public static class DevExp
    {
        /// <summary>
        /// Adds the named style where the workbook has none; BOLD has a bold font.
        /// </summary>
        public static void CheckWBStyle(IWorkbook xWB, string xName)
        {
            try
            {
                if (xWB.Styles[xName] != null) { return; }
                Style xStyle = xWB.Styles.Add(xName);
                xStyle.Font.Bold = xName == "BOLD";
            }
            catch { }
        }

        public static void CheckWSExists(IWorkbook xWB, string xName)
        {
            try
            {
                if (xWB.Worksheets[xName] == null) { xWB.Worksheets.Add(xName); }
            }
            catch { }
        }
    }
}
