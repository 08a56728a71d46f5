/*
 * Fills a checkbox tree from Resources and opens it at the source's group and subgroup. Copy then
 * collects the ticked resource nodes and passes their names to ResCompositions.xCopyToMultiple.
 */
namespace DaldaDex
{
    /// <summary>
    /// Copies the composition of xResID9 to the resources the user ticks in the resource tree,
    /// which opens on the given group and subgroup.
    /// </summary>
    public class frmCopyComp : Form
    {
        private Label lblCopyFrom;
        private TreeView TVCopyTo;
        private Button btnCopy;
        private Button btnClose;
        private string mResID9;

        public frmCopyComp(string xResID3, string xResID6, string xResID9)
        {
            InitializeComponent();
            try
            {
                mResID9 = xResID9;
                lblCopyFrom.Text = "Copy the composition of " + Resources.xGetNameFromID(xResID9) + " to the ticked resources:";
                Resources.xPopTV(TVCopyTo);
                // The lookup is by node name; an unknown group returns early and leaves the whole
                // tree collapsed.
                TreeNode xNode3 = TVCopyTo.Nodes[xResID3];
                if (xNode3 == null) { return; }
                xNode3.Expand();
                if (xNode3.Nodes[xResID6] != null) { xNode3.Nodes[xResID6].Expand(); }
            }
            catch { }
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Any failure is swallowed, so the form simply stays open.
            try
            {
                List<string> xLst = new List<string>();
                // Only third-level nodes, under a group and a subgroup, are read, so ticks on
                // group or subgroup nodes are ignored and do not tick their children.
                foreach (TreeNode xNode3 in TVCopyTo.Nodes)
                {
                    foreach (TreeNode xNode6 in xNode3.Nodes)
                    {
                        xLst.AddRange(xNode6.Nodes.Cast<TreeNode>().Where(p => p.Checked).Select(p => p.Name));
                    }
                }
                // With nothing ticked, the form stays open and nothing is copied.
                if (xLst.Count == 0) { return; }
                ResCompositions.xCopyToMultiple(mResID9, xLst);
                Close();
            }
            catch { }
        }

        private void InitializeComponent()
        {
            this.lblCopyFrom = new Label();
            this.TVCopyTo = new TreeView();
            this.btnCopy = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblCopyFrom.Dock = DockStyle.Top;
            this.lblCopyFrom.Name = "lblCopyFrom";
            this.lblCopyFrom.Size = new Size(480, 32);
            this.lblCopyFrom.TextAlign = ContentAlignment.MiddleLeft;
            this.TVCopyTo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TVCopyTo.CheckBoxes = true;
            this.TVCopyTo.HideSelection = false;
            this.TVCopyTo.Location = new Point(8, 36);
            this.TVCopyTo.Name = "TVCopyTo";
            this.TVCopyTo.Size = new Size(464, 478);
            this.btnCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCopy.Location = new Point(296, 522);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(85, 28);
            this.btnCopy.Text = "Copy";
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(387, 522);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(85, 28);
            this.btnClose.Text = "Close";
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(480, 560);
            this.Controls.Add(this.TVCopyTo);
            this.Controls.Add(this.lblCopyFrom);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnClose);
            this.Name = "frmCopyComp";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Copy Composition";
            this.ResumeLayout(false);
        }
    }
}
