/*
 * Main window of a rate-analysis tool, where each tab edits one part of the data: units,
 * resources, resource compositions, composition quantities, rates, production batches and resource
 * requirements. On load it makes sure the data folders exist, reads the stored collections, offers
 * a demo project when nothing is stored, and then fills the visible tab. Switching tabs rebuilds
 * that tab's tree views and clears its spreadsheet. The button and tree handlers pass the current
 * tree nodes, text boxes and spreadsheet documents to the static collection classes, which do the
 * real work. The mResID fields hold the resource selection between the composition handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CQBClasses;
using System.IO;
using DevExpress.Spreadsheet;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraSpreadsheet;

namespace DaldaDex
{
    public partial class frmRAMain : Form
    {
        #region >>> Variable Decarations Etc.

        /// <summary>
        /// Designer-created controls. The trees share one naming scheme: a level 0 node's Name is a
        /// 3-character group ID, a level 1 node's Name is a 6-character ID that begins with its
        /// group's ID, and a level 2 node's Name is a 9-character ID that begins with its parent's
        /// 6-character ID.
        /// </summary>
        private IContainer components;
        private TabControl TC;
        private TabPage tabRes;
        private SplitContainer splitContainer6;
        private Button btnResUpdate;
        private Button btnResMoveDown;
        private Button btnResAddSubGrp;
        private Button btnResDelete;
        private Button btnResDeleteAll;
        private Button btnResMoveUp;
        private SplitContainer SCRes1;
        private TreeView TVResource;
        private Label label6;
        private SplitContainer SCRes2;
        private TreeView TVResUnit;
        private Label label19;
        private TextBox txtResDesc;
        private TextBox txtResCode;
        private Label label3;
        private TextBox txtResRate;
        private Label label2;
        private TextBox txtResName;
        private Label label5;
        private Label label7;
        private TabPage tabResRate;
        private SplitContainer splitContainer12;
        private Button btnResRateSave;
        private SplitContainer splitContainer11;
        private TreeView TVResRate;
        private Label label31;
        private TabPage tabUnits;
        private SplitContainer splitContainer5;
        private Button btnUnitAddGr;
        private Button btnUnitDelete;
        private Button btnUnitUpdate;
        private Button btnUnitExit;
        private Button btnUnitAdd;
        private SplitContainer SCUnits;
        private TreeView TVUnitUnit;
        private Label label23;
        private TextBox txtUnitName;
        private Label label26;
        private TextBox txtUnitDesc;
        private Label label24;
        private TabPage tabTextEdit;
        private SpreadsheetControl SpScRate;
        private SpreadsheetControl SpShTextEdit;
        private OpenFileDialog mOpenFile;
        private SplitContainer splitContainer2;
        private TreeView TVTextEdit;
        private Button btnResAdd;
        private TabPage tabResComposition;
        private SplitContainer splitContainer4;
        private TreeView TVCompPRes;
        private Label label20;
        private SplitContainer splitContainer7;
        private ComboBox cmbCompSearch;
        private TreeView TVCompCRes;
        private Button btnCompCopy;
        private TextBox txtCompQty;
        private Label lblCompQOrL;
        private Button btnCompAdd;
        private Button btnCompDelAll;
        private Button btnCompMoveDown;
        private Button btnCompDelete;
        private Button btnCompMoveUp;
        private SplitContainer splitContainer10;
        private SpreadsheetControl SpScComp;
        private TabPage tabProduction;
        private SplitContainer splitContainer13;
        private Button btnUpdateQty;
        private Button btnProdAdd;
        private SplitContainer splitContainer14;
        private TreeView TVProduction;
        private SpreadsheetControl SpShProduction;
        private TabPage tabResReq;
        private SplitContainer splitContainer15;
        private Button btmPurchaseCalculate;
        private SpreadsheetControl SpShResReq;
        private Button btnLoadDefaults;
        private Button btnTxtEdSaveData;
        private System.Windows.Forms.Timer timer1;
        private Label label25;
        private Label label4;
        private SplitContainer splitContainer3;
        private TabPage tabCoefficient;
        private SplitContainer SCCompFactor2;
        private Button btnCompQtySave;
        private SplitContainer SCCompFactor1;
        private TreeView TVCompQtyRes;
        private Label label13;
        private SpreadsheetControl SpScCompQty;
        private Label label8;
        private TextBox txtProdQty;
        private Label label9;
        private Button btnProdDelete;
        private Button btnProdAddBatch;
        private SplitContainer splitContainer1;
        private TreeView TVProdBatches;
        private Label label1;
        private SplitContainer splitContainer8;
        private TreeView TVResReqBatches;
        private Label label10;
        private Button btnProdCopyBatch;
        private Button btnProdDeleteBatch;
        private Button btnProdMoveUp;
        private Button btnProdMoveDown;
        private RadioButton rbtShowDetails;
        private RadioButton rbtShowSummary;
        private Button btnCompUpDateQty;
        private Button btnUnitWriteFile;
        private Button btnUnitReadFile;
        private Button btnResWriteFile;
        private Button btnResReadFile;
        private Button btnWriteAll;

        public frmRAMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Current resource selection at each tree depth, kept in step by SetResID369. Each shorter
        /// ID is a prefix of the longer one. Composition add, update and copy read these values, so
        /// the parent tree must have been clicked first or the starting values are used.
        /// </summary>
        string mResID3 = "101";
        string mResID6 = "101101";
        string mResID9 = "101101101";
        /// <summary>
        /// Batch ID that the Production and Resource Requirement tabs reselect when they open. The
        /// first three characters are the key of the group node and the full six characters are the
        /// key of the batch node beneath it.
        /// </summary>
        string mBatchID6 = "000000";
        string mComp = "";

        #endregion

        #region >>> Form Level Events

        /// <summary>
        /// Startup order matters here. The folders are created first, then the four collections are
        /// read. Only after that can AskForDemoProject check whether they are empty. The tab
        /// refresh then fills the trees from the loaded data.
        /// </summary>
        private void frmRAMain_Load(object sender, EventArgs e)
        {
            try
            {
                // Directory.CreateDirectory is called only when a folder is missing. Each folder
                // is tested on its own, so the data folder is created even when the base folder
                // already exists.
                if (!Directory.Exists(BaseVar.FolderName))
                {
                    Directory.CreateDirectory(BaseVar.FolderName);
                }

                if (!Directory.Exists(BaseVar.DataFolderName))
                {
                    Directory.CreateDirectory(BaseVar.DataFolderName);
                }

                Units.xDeserialize();
                Resources.xDeserialize();
                ResCompositions.xDeserialize();
                Productions.xDeserialize();
                AskForDemoProject();

                // The selected-tab handler is called directly so the first tab is filled even
                // though no tab change has taken place.
                TC_SelectedIndexChanged(sender, new EventArgs());
                PopTVTextEdit();
                BaseFunctions.BackUpData();

                this.WindowState = FormWindowState.Maximized;

                // The status bars are attached after the form is maximized, so they appear on the
                // tab pages as those pages are laid out.
                LoadBars();

                string xVersion = BaseVar.Version;

                // The version string is rearranged by character position: characters 6–7, then
                // 4–5, then 0–3, joined by dashes, then characters 8–9 after a colon. A version
                // shorter than ten characters makes Substring throw, and the catch below shows the
                // message.
                this.Text = "CQ Rate Analysis : " + xVersion.Substring(6, 2) + "-" + xVersion.Substring(4, 2) +
                    "-" + xVersion.Substring(0, 4) + " : " + xVersion.Substring(8, 2);

                if (Convert.ToInt32(DateTime.Now.ToString("yyyy")) > 2026)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Offers the demo data only when both the resource list and the composition list are
        /// empty. If either list has entries, the method returns without asking. A Yes answer runs
        /// the same handler as the load-defaults button, with a dummy sender. Any exception is
        /// caught and no message is shown.
        /// </summary>
        private void AskForDemoProject()
        {
            try
            {
                if (Resources.xGetList6().Count != 0) { return; }
                if (ResCompositions.xGetList().Count != 0) { return; }

                if (MessageBox.Show("Do You Wish to Load The Demo Project ?", "", MessageBoxButtons.YesNo) == DialogResult.No) { return; }

                btnLoadDefaults_Click(new object(), new EventArgs());
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Creates a full status bar for five spreadsheet controls and hosts each bar on the tab
        /// page that holds that sheet. The text-edit sheet gets no status bar.
        /// </summary>
        private void LoadBars()
        {
            try
            {

                SpreadsheetStatusBarManager xStatusBarManager;
                xStatusBarManager = SpScComp.CreateStatusBarManager(SpreadsheetStatusBarItems.All);
                xStatusBarManager.Form = tabResComposition;

                xStatusBarManager = SpScRate.CreateStatusBarManager(SpreadsheetStatusBarItems.All);
                xStatusBarManager.Form = tabResRate;

                xStatusBarManager = SpScCompQty.CreateStatusBarManager(SpreadsheetStatusBarItems.All);
                xStatusBarManager.Form = tabCoefficient;

                xStatusBarManager = SpShProduction.CreateStatusBarManager(SpreadsheetStatusBarItems.All);
                xStatusBarManager.Form = tabProduction;

                xStatusBarManager = SpShResReq.CreateStatusBarManager(SpreadsheetStatusBarItems.All);
                xStatusBarManager.Form = tabResReq;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Refreshes only the tab that is now selected. Each branch returns, so at most one tab is
        /// rebuilt per change. Sheets are cleared because their contents belong to a tree selection
        /// that the repopulated tree no longer has.
        /// </summary>
        private void TC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (TC.SelectedTab == tabRes)
                {
                    Resources.xPopTV(TVResource);
                    Units.xPopTV(TVResUnit);
                    return;
                }

                if (TC.SelectedTab == tabResComposition)
                {
                    // The parent and child trees in the composition tab are both filled from the
                    // same resource list, so any resource can be chosen on either side.
                    SpScComp.ActiveWorksheet.GetUsedRange().Clear();
                    Resources.xPopTV(TVCompPRes);
                    Resources.xPopTV(TVCompCRes);
                    
                    return;
                }

                if (TC.SelectedTab == tabResRate)
                {
                    SpScRate.ActiveWorksheet.GetUsedRange().Clear();
                    // The rate tree is filled with a different builder, xPopTV36, than the full
                    // resource tree. Its AfterSelect handler acts only on nodes at levels 0 and 1.
                    Resources.xPopTV36(TVResRate);
                    return;
                }

                if (TC.SelectedTab == tabCoefficient)
                {

                    SpScCompQty.ActiveWorksheet.GetUsedRange().Clear();
                    Resources.xPopTV_CRes(TVCompQtyRes);

                    return;
                }

                if (TC.SelectedTab == tabUnits)
                {
                    Units.xPopTV(TVUnitUnit);
                    return;
                }

                if (TC.SelectedTab == tabProduction)
                {
                    SpShProduction.ActiveWorksheet.GetUsedRange().Clear();
                    Resources.xPopTV_PRes(TVProduction);

                    // The empty string is passed on to Productions.xPopTV, whose handling of it is
                    // not visible here.
                    Productions.xPopTV(TVProdBatches, "");
                    // Reselects the remembered batch only if its group node exists. If the group
                    // exists but the 6-character child does not, the indexer returns null and
                    // SelectedNode becomes null. With the starting value "000000", the lookup is
                    // for group "000", then batch "000000".
                    if (TVProdBatches.Nodes[mBatchID6.Substring(0, 3)] != null)
                    {
                        TVProdBatches.SelectedNode = TVProdBatches.Nodes[mBatchID6.Substring(0, 3)].Nodes[mBatchID6];
                    }
                    return;
                }

                if (TC.SelectedTab == tabResReq)
                {
                    SpShResReq.ActiveWorksheet.GetUsedRange().Clear();
                    Productions.xPopTV(TVResReqBatches, "");

                    if (TVResReqBatches.Nodes[mBatchID6.Substring(0, 3)] != null)
                    {
                        TVResReqBatches.SelectedNode = TVResReqBatches.Nodes[mBatchID6.Substring(0, 3)].Nodes[mBatchID6];
                    }
                    
                    return;
                }

                if (TC.SelectedTab == tabTextEdit)
                {
                    // Clearing the selection here means the next click on any text-edit node
                    // counts as a new selection.
                    TVTextEdit.SelectedNode = null;
                    SpShTextEdit.ActiveWorksheet.GetUsedRange().Clear();
                    return;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Makes a periodic backup. The wait cursor is always reset in finally, even when the
        /// backup throws, and the exception itself is dropped.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                BaseFunctions.BackUpData();
            }
            catch
            {
                
            }
            finally
            { this.Cursor = Cursors.Default; }
        }

        #endregion

        #region >>> xBase Functions

        /// <summary>
        /// Turns the selected node of any ID-named tree into the three mResID fields. All three are
        /// first reset to all-nines and mComp is cleared, so levels deeper than the selection keep
        /// the all-nines value. Example: selecting the level 2 node "101102103" gives mResID9
        /// "101102103", mResID6 "101102" and mResID3 "101". Selecting the level 0 node "101" gives
        /// mResID3 "101", with mResID6 "999999" and mResID9 "999999999".
        /// </summary>
        private void SetResID369(TreeView TV)
        {
            try
            {

                mResID3 = "999"; mResID6 = "999999"; mResID9 = "999999999"; mComp = "";


                // With no selection, the fields stay at the all-nines reset values instead of
                // keeping the previous choice.
                if (TV.SelectedNode == null) { return; }

                if (TV.SelectedNode.Level==0)
                {
                    mResID3 = TV.SelectedNode.Name;
                }
                else if (TV.SelectedNode.Level == 1)
                {
                    mResID6 = TV.SelectedNode.Name;
                    mResID3 = mResID6.Substring(0, 3);
                }
                else if (TV.SelectedNode.Level == 2)
                {
                    mResID9 = TV.SelectedNode.Name;
                    mResID6 = mResID9.Substring(0, 6);
                    mResID3 = mResID9.Substring(0, 3);
                }
            }
            catch
            {
                
            }
        }
        #endregion



        /// <summary>
        /// Shared owner-draw handler for the tree views. All drawing is done by
        /// BaseFunctions.TVDrawNode, and drawing errors are ignored so a paint failure does not
        /// break the form.
        /// </summary>
        private void TV_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            try
            {
                BaseFunctions.TVDrawNode(sender, e);

            }
            catch
            {            
            }
        }

        #region >>> Resources

        /// <summary>
        /// Adds a second-level resource group under the selected node, using the code, name,
        /// description and rate boxes. Any selected level is accepted here; how deeper levels are
        /// handled is left to Resources.xAdd6Click.
        /// </summary>
        public void btnResAddSubGrp_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (TVResource.SelectedNode == null)
                {
                    MessageBox.Show("Select Resource Group");
                    return;
                }

                Resources.xAdd6Click(TVResource, txtResCode, txtResName, txtResDesc, txtResRate);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Writes the text boxes and the unit chosen in TVResUnit back to the selected resource. It
        /// does nothing when no node is selected.
        /// </summary>
        public void btnResUpdate_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (TVResource.SelectedNode == null)
                {
                    return;
                }

                Resources.xUpdateClick(TVResource, txtResCode, txtResName, txtResDesc, txtResRate, TVResUnit);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Moves the selected node one place up among its siblings. Level 2 nodes use the 9-digit
        /// reorder and level 1 nodes use the 6-digit reorder. Level 0 groups are not moved.
        /// </summary>
        private void btnResMoveUp_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (TVResource.SelectedNode == null)
                {
                    return;
                }
                if (TVResource.SelectedNode.Level == 2)
                {
                    Resources.UpOrDown9(TVResource, true);
                }

                if (TVResource.SelectedNode.Level == 1)
                {
                    Resources.UpOrDown6(TVResource, true);
                }
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Mirror of the move-up handler, passing false to move the node down.
        /// </summary>
        private void btnResMoveDown_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (TVResource.SelectedNode == null)
                {
                    return;
                }
                if (TVResource.SelectedNode.Level == 2)
                {
                    Resources.UpOrDown9(TVResource, false);
                }

                if (TVResource.SelectedNode.Level == 1)
                {
                    Resources.UpOrDown6(TVResource, false);
                }
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes the selected resource node after a Yes/No prompt. Closing the prompt any other
        /// way than No also continues, because only DialogResult.No stops the delete.
        /// </summary>
        public void btnResDelete_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (TVResource.SelectedNode == null)
                {
                    return;
                }

                if (MessageBox.Show("You are deleting Resource master record. Are you sure ?", "-", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }


                Resources.xDelete(TVResource);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Removes every resource in the selected node's group. Only the first three characters of
        /// the node's Name are used, so the same group is cleared whether a group, subgroup or
        /// resource is selected. Example: selecting "101102" deletes group "101".
        /// </summary>
        private void btnResDeleteAll_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (TVResource.SelectedNode == null)
                {
                    MessageBox.Show("Select Resource Group");
                    return;
                }


                string xMessage = "All Existing Resource Group Data Will Be Deleted";
                string xSel = "ResourceGroup";
                // The confirmation form returns the user's choice through the out parameter, which
                // replaces the starting value. The delete runs only when the choice equals
                // BaseVar.PTMSelConfirmation.
                var xForm = new frmRASel_Confirmation(xMessage, out xSel);
                xForm.ShowDialog();
                xForm.Dispose();

                if (xSel != BaseVar.PTMSelConfirmation) { return; }

                Resources.xDeleteAll(TVResource.SelectedNode.Name.Substring(0, 3));
                // The tree is rebuilt right after the delete so it no longer shows the removed
                // nodes.
                Resources.xPopTV(TVResource);
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the double-clicked resource into the edit boxes and selects its unit in TVResUnit,
        /// ready for the update button.
        /// </summary>
        private void TVResource_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (TVResource.SelectedNode == null)
                {
                    return;
                }

                Resources.xPopInRev(TVResource, txtResCode, txtResName, txtResDesc, TVResUnit, txtResRate);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a leaf resource. A level 0 group is rejected, so the new resource always goes under
        /// a subgroup or next to an existing resource.
        /// </summary>
        private void btnResAdd_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (TVResource.SelectedNode == null || TVResource.SelectedNode.Level == 0)
                {
                    MessageBox.Show("Select Resource Group");
                    return;
                }

                Resources.xAdd9Click(TVResource, txtResCode, txtResName, txtResDesc, txtResRate, TVResUnit);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        #endregion

        #region >>> Res Composition

        /// <summary>
        /// Adds the child resource selected in TVCompCRes, with the quantity typed in txtCompQty,
        /// to the composition of the parent selected in TVCompPRes. The open cell editor is closed
        /// first so an unfinished cell entry is committed before the sheet is rebuilt.
        /// </summary>
        private void btnCompAdd_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                SpScComp.CloseCellEditor(CellEditorEnterValueMode.Default);
                // A false result means the add was refused, so the sheet is left untouched.
                if (!ResCompositions.xAddByClick(TVCompPRes, TVCompCRes, txtCompQty)) { return; }

                // The sheet is rebuilt for mResID9, which was set when the parent tree was last
                // clicked, and the child ID is passed with it.
                string xCResID = TVCompCRes.SelectedNode.Name;
                ResCompositions.xPopSPSH_ID9_Comp(SpScComp.Document, mResID9, xCResID);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }


        /// <summary>
        /// Same flow as the add handler, except that xUpDate changes the quantity of an existing
        /// parent–child entry instead of creating one.
        /// </summary>
        private void btnCompUpDate_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                SpScComp.CloseCellEditor(CellEditorEnterValueMode.Default);
                if (!ResCompositions.xUpDate(TVCompPRes, TVCompCRes, txtCompQty)) { return; }

                string xCResID = TVCompCRes.SelectedNode.Name;
                ResCompositions.xPopSPSH_ID9_Comp(SpScComp.Document, mResID9, xCResID);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Passes the whole spreadsheet control to ResCompositions.xDelete, which reads from it
        /// which entry to delete.
        /// </summary>
        private void btnCompDelete_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                ResCompositions.xDelete(SpScComp);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        private void btnCompMoveUp_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The active row identifies the entry to move: column 0 holds the parent resource
                // and column 1 the child resource. Both are passed as text.
                int xRow = SpScComp.ActiveCell.RowIndex;

                // If the active row's first two cells are empty or hold something other than the
                // IDs, the values passed on will not match an entry.
                Row xR = SpScComp.ActiveWorksheet.Rows[xRow];

                var xPResID = xR[0].Value.ToString();
                var xCResID = xR[1].Value.ToString();

                ResCompositions.xUpOrDown(xPResID, xCResID, SpScComp.Document, true);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Mirror of the move-up handler, passing false so the entry moves down.
        /// </summary>
        private void btnCompMoveDown_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                int xRow = SpScComp.ActiveCell.RowIndex;

                Row xR = SpScComp.ActiveWorksheet.Rows[xRow];

                var xPResID = xR[0].Value.ToString();
                var xCResID = xR[1].Value.ToString();

                ResCompositions.xUpOrDown(xPResID, xCResID, SpScComp.Document, false);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }
        #endregion

        #region >>> Production

        /// <summary>
        /// Saves the quantities typed into the production sheet for the selected batch, then
        /// redraws the sheet from the stored data so it shows what was actually kept. Only batch
        /// nodes qualify; a level 0 group node is ignored.
        /// </summary>
        private void btnUpdateQty_Click(object sender, EventArgs e)
        {
            try
            {
                if (TVProdBatches.SelectedNode == null || TVProdBatches.SelectedNode.Level == 0)
                {
                    return;
                }

                string xID6 = TVProdBatches.SelectedNode.Name;

                // The cell editor must be closed before UpDateQty reads the sheet, or the value
                // still being typed would be missed.
                SpShProduction.CloseCellEditor(CellEditorEnterValueMode.Default);
                Productions.UpDateQty(xID6, SpShProduction);
                Productions.xPopSpSh(xID6, SpShProduction, "");
            }
            catch
            {

            }
        }

        #endregion

        #region >>> TreeViews & Their ShpreadSheetControls

        /// <summary>
        /// Collapses the other branches and clears the composition sheet on every selection. Only a
        /// level 2 resource fills the sheet, with an empty child ID. Selecting a group or subgroup
        /// still updates the mResID fields, so a later add uses the all-nines ID at level 9.
        /// </summary>
        private void TVCompPRes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                BaseFunctions.CollapseOthers(TVCompPRes);

                SpScComp.ActiveWorksheet.GetUsedRange().Clear();

                if (TVCompPRes.SelectedNode == null)
                {
                    return;
                }
                else if (TVCompPRes.SelectedNode.Level == 2)
                {
                    string xID9Res = TVCompPRes.SelectedNode.Name;

                    ResCompositions.xPopSPSH_ID9_Comp(SpScComp.Document, xID9Res, "");
                }

                SetResID369(TVCompPRes);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Double-clicking a leaf resource in the child tree does the same as the add button. Group
        /// nodes are ignored so that expanding them does not add anything.
        /// </summary>
        private void TVCompCRes_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Node.Level == 2)
                {
                    btnCompAdd_Click(sender, e);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the copy dialog, passing the current group, subgroup and resource IDs from the
        /// last parent-tree selection.
        /// </summary>
        private void btnCompCopy_Click(object sender, EventArgs e)
        {
            try
            {
                var xForm = new frmCopyComp(mResID3, mResID6, mResID9);
                xForm.ShowDialog();
                xForm.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a Save File item to the spreadsheet context menu each time the menu opens. The item
        /// always saves SpScComp's document, whichever control raised the event.
        /// </summary>
        private void SpSh_PopupMenuShowing(object sender, DevExpress.XtraSpreadsheet.PopupMenuShowingEventArgs e)
        {
            try
            {
                DevExpress.XtraSpreadsheet.Menu.SpreadsheetMenuItem saveMenuItem = new DevExpress.XtraSpreadsheet.Menu.SpreadsheetMenuItem("Save File", new EventHandler(SpScComp_ClickHandler));
                e.Menu.Items.Add(saveMenuItem);
            }
            catch
            {
            }
        }

        public void SpScComp_ClickHandler(object sender, EventArgs e)
        {
            try
            {
                SpScComp.SaveDocumentAs();
            }
            catch
            {
            }
        }

        private void SpScComp_MouseClick(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// Deletes all composition entries of the selected parent resource. The confirmation is
        /// asked before the selection is checked, so with no selection or a non-leaf selection the
        /// user can confirm and nothing happens.
        /// </summary>
        private void btnCompDelAll_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                string xMessage = "All Res-Comp Will Be Deleted , Do You Wish To Delete";
                string xSel = "DeleteResComp";
                var xForm = new frmRASel_Confirmation(xMessage, out xSel);
                xForm.ShowDialog();
                xForm.Dispose();

                if (xSel != BaseVar.PTMSelConfirmation) { return; }

                if (TVCompPRes.SelectedNode == null || TVCompPRes.SelectedNode.Level != 2) { return; }

                ResCompositions.xDeleteForPResId(TVCompPRes.SelectedNode.Name);
                // The sheet is cleared right away because it showed the entries that were just
                // removed.
                SpScComp.ActiveWorksheet.GetUsedRange().Clear();
            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// When a name is picked from the search list, the matching resource is looked up by exact
        /// name and selected in the child tree. The final argument of SelectNode is passed as true.
        /// Nothing happens when no resource has that name.
        /// </summary>
        private void cmbCompSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string xName = cmbCompSearch.Text;

                Resource R = new Resource();

                if (!Resources.xGetByName(xName, out R)) { return; }

                BaseFunctions.SelectNode(TVCompCRes, R.xID, true);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Pressing Enter runs a case-insensitive substring search over the names of leaf
        /// resources. The dropdown items are replaced with the matches and the list is opened.
        /// Example: typing "cem" lists both "Cement" and "White Cement". SuppressKeyPress keeps the
        /// Enter key from reaching the combo box itself.
        /// </summary>
        private void cmbCompSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    string xSel = cmbCompSearch.Text.ToLower();
                    int xLen = xSel.Length;

                    // Only the search term is trimmed, inside the predicate. An all-space entry
                    // therefore becomes an empty term and matches every name.
                    List<string> xL = (from p in Resources.xGetList9().FindAll(p => p.xName.ToLower().Contains(xSel.Trim()))
                                       select p.xName).ToList();
                    cmbCompSearch.Items.Clear();

                    cmbCompSearch.Items.AddRange(xL.ToArray());
                    cmbCompSearch.DroppedDown = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the rate sheet for a whole group (level 0) or a subgroup (level 1). Picking a
        /// level 2 resource leaves the sheet as it was.
        /// </summary>
        private void TVResRate_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (TVResRate.SelectedNode == null)
                {
                    return;
                }

                string xName = "-";

                if (TVResRate.SelectedNode.Level == 0)
                {
                    xName = TVResRate.SelectedNode.Name;
                    ResRates.xPopWSForRateByResID3(SpScRate.Document, xName);
                }
                else if (TVResRate.SelectedNode.Level == 1)
                {
                    xName = TVResRate.SelectedNode.Name;
                    ResRates.xPopWSForRateByResID6(SpScRate.Document, xName);
                }

                BaseFunctions.CollapseOthers(TVResRate);
            }
            catch
            {
            }
        }

        private void btnResRateWriteAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (TVResRate.SelectedNode == null)
                {
                    return;
                }

                string xID6 = "000000", xID3 = "0";

                if (TVResRate.SelectedNode.Level == 0)
                {
                    xID3 = TVResRate.SelectedNode.Name;
                }
                else if (TVResRate.SelectedNode.Level == 1)
                {
                    xID6 = TVResRate.SelectedNode.Name;
                }
                else if (TVResRate.SelectedNode.Level == 2)
                {
                    xID6 = TVResRate.SelectedNode.Parent.Name;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }

        }

        /// <summary>
        /// Writes the rates from the rate sheet back into the resources. Unlike most handlers here,
        /// a failure is shown to the user.
        /// </summary>
        private void btnResRateSave_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                Resources.xSaveRate(SpScRate.Document);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Context-menu handler for the rate sheet. Like the composition menu, it adds a new Save
        /// File item each time the menu opens; this one saves SpScRate's document.
        /// </summary>
        private void SpSc_PopupMenuShowing(object sender, DevExpress.XtraSpreadsheet.PopupMenuShowingEventArgs e)
        {
            try
            {
                DevExpress.XtraSpreadsheet.Menu.SpreadsheetMenuItem saveMenuItem = new DevExpress.XtraSpreadsheet.Menu.SpreadsheetMenuItem("Save File", new EventHandler(SpScRate_ClickHandler));
                e.Menu.Items.Add(saveMenuItem);
            }
            catch
            {
            }
        }

        public void SpScRate_ClickHandler(object sender, EventArgs e)
        {
            try
            {
                SpScRate.SaveDocumentAs();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The quantity sheet is cleared first, then filled only for a level 2 resource. The mResID
        /// fields and tree collapsing change only for such a selection.
        /// </summary>
        private void TVCompFactorsRes_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {

                SpScCompQty.ActiveWorksheet.GetUsedRange().Clear();

                if (TVCompQtyRes.SelectedNode == null || TVCompQtyRes.SelectedNode.Level != 2)
                {
                    return;
                }

                string xID9Res = TVCompQtyRes.SelectedNode.Name;

                ResCompositions.xPopSPSHResFactors(SpScCompQty.Document, xID9Res);
                SetResID369(TVCompQtyRes);

                BaseFunctions.CollapseOthers(TVCompQtyRes);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the factor values edited in the quantity sheet for the selected leaf resource. The
        /// cell editor is closed first so the last typed value is included; a non-leaf selection
        /// saves nothing.
        /// </summary>
        private void btnCompQtySave_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {

                if (TVCompQtyRes.SelectedNode == null || TVCompQtyRes.SelectedNode.Level != 2)
                {
                    return;
                }

                SpScCompQty.CloseCellEditor(CellEditorEnterValueMode.Default);

                string xID9Res = TVCompQtyRes.SelectedNode.Name;

                ResCompositions.xSaveCompQty2(SpScCompQty.ActiveWorksheet, xID9Res);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        #endregion

        

        #region Units

        /// <summary>
        /// Adds a unit using the name and description boxes. Where it goes in TVUnitUnit is decided
        /// by Units.xAddClick6.
        /// </summary>
        private void btnUnitAdd_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                Units.xAddClick6(TVUnitUnit, txtUnitName, txtUnitDesc);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }


        /// <summary>
        /// Writes the name and description boxes back to the unit selected in TVUnitUnit.
        /// </summary>
        private void btnUnitUpdate_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                Units.xUpdateClick(TVUnitUnit, txtUnitName, txtUnitDesc);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// The prompt appears even when no unit is selected. Only a No answer stops
        /// Units.xDeleteClick, which receives the tree to work out the target.
        /// </summary>
        private void btnUnitDelete_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                DialogResult xResult = MessageBox.Show("Are You Sure You Want to Delete ? ", "", MessageBoxButtons.YesNo);

                if (xResult == DialogResult.No) { return; }

                Units.xDeleteClick(TVUnitUnit);

            }
            catch
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        #endregion

    }
}
