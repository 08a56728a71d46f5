/*
 * Handles the main form's events for units, production batches, resource-requirement reports, the
 * table-editing grid and CSV file reads and writes. Most handlers first check a tree-view
 * selection, skipping root-level nodes. They then call a static helper class (Units, Resources,
 * Productions, ResCompositions, CalcResQty) and redraw a tree or a DevExpress spreadsheet control.
 * IDs are strings where each level of nesting adds three characters, so prefixes and Substring(0,
 * 3) or Substring(0, 6) find parent keys. The field mBatchID6 is written by both batch trees.
 * Nearly every handler has an empty catch, so a failure leaves the screen unchanged and shows no
 * message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CQBClasses;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;

namespace DaldaDex;

public partial class frmRAMain : Form
{
    private void btnUnitAddGr_Click(object sender, EventArgs e)
    {
        // The wait cursor is set before the try so that the finally block restores it even when
        // Units.xAddClick3 throws.
        Cursor = Cursors.WaitCursor;
        try
        {
            Units.xAddClick3(TVUnitUnit, txtUnitName, txtUnitDesc);
        }
        catch
        {
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void TVUnitUnit_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        try
        {
            // Any exception from Units.xPopInRev is discarded, so a failed double-click changes
            // nothing on screen.
            Units.xPopInRev(TVUnitUnit, txtUnitName, txtUnitDesc);
        }
        catch
        {
        }
    }

    private void btmPurchaseCalculate_Click(object sender, EventArgs e)
    {
        try
        {
            // Root-level nodes are skipped; only deeper nodes have a Name that is passed on as a
            // batch ID.
            if (TVResReqBatches.SelectedNode == null || TVResReqBatches.SelectedNode.Level == 0)
            {
                return;
            }

            // Calculate runs before PopResReq, which re-reads the batch through Productions.xGet,
            // so the grid shows whatever Calculate stored.
            CalcResQty.Calculate(TVResReqBatches.SelectedNode.Name);
            PopResReq();
        }
        catch
        {
        }
    }

    private void PopResReq()
    {
        try
        {
            // The guard is repeated here because the radio-button handlers call PopResReq without
            // checking the selection.
            if (TVResReqBatches.SelectedNode == null || TVResReqBatches.SelectedNode.Level == 0)
            {
                return;
            }

            string xID = TVResReqBatches.SelectedNode.Name;
            // If both buttons are checked, Details wins. If neither is checked, nothing is drawn
            // and the grid keeps its old contents.
            if (rbtShowDetails.Checked)
            {
                PopResReqInDetail(xID);
                return;
            }

            if (rbtShowSummary.Checked)
            {
                PopResReqSummary(xID);
            }
        }
        catch
        {
        }
    }

    private void PopResReqInDetail(string xID6)
    {
        try
        {
            Production xBatch = new();
            // The instance made by new() is replaced through the out parameter; if the batch is
            // missing, nothing is drawn.
            if (!Productions.xGet(xID6, out xBatch))
            {
                return;
            }

            List<ResPCQty> xLstPCResQty = xBatch.xLstPCResQty;
            SpShResReq.BeginUpdate();
            // The previous render is wiped before the header is written, so leftover rows from the
            // summary view never mix in.
            SpShResReq.ActiveWorksheet.GetUsedRange().Clear();
            // Entries with a three-character ID are the top-level roots of the walk done by
            // PopResReqInDetail1.
            List<string> xProds = xLstPCResQty.FindAll(p => p.xID.Length == 3).Select(p => p.xID)
                .ToList();
            // Column 0 gets no header because it holds the hierarchical ID and is hidden further
            // down.
            Row xRow = SpShResReq.ActiveWorksheet.Rows[0];
            xRow.Font.Bold = true;
            xRow[1].Value = "Name";
            xRow[2].Value = "MF";
            xRow[3].Value = "Quantity";
            xRow[4].Value = "Unit";
            xRow[5].Value = "Rate";
            xRow[6].Value = "Amount";
            // Starting at -1 works because each parent block adds two before writing. The first
            // block is at -1+2 = 1, just under the header, and each later block has one blank row
            // above it.
            int xRowNo = -1;
            for (int i = 0; i < xProds.Count; i++)
            {
                PopResReqInDetail1(xProds[i], xLstPCResQty, ref xRowNo);
            }

            SpShResReq.ActiveWorksheet.DefaultColumnWidth = 300.0;
            SpShResReq.ActiveWorksheet.Columns[1].Width = 1000.0;
            SpShResReq.ActiveWorksheet.Columns[0].Visible = false;
            // FreezeRows(0) keeps the header row visible while scrolling.
            SpShResReq.ActiveWorksheet.FreezeRows(0);
        }
        catch
        {
        }
        finally
        {
            // EndUpdate sits in finally so the spreadsheet redraws even when filling throws
            // partway.
            SpShResReq.EndUpdate();
        }
    }

    /// <summary>
    /// Writes one block for the entry xID: a red heading row, then one black row for each direct
    /// child. It then recurses into each child, so a child's own block appears below its parent's
    /// block. An entry with no children writes no block, so leaf resources appear only as child
    /// rows.
    /// </summary>
    private void PopResReqInDetail1(string xID, List<ResPCQty> xLst, ref int xRowNo)
    {
        try
        {
            ResPCQty xPCResQty = xLst.Find(p => p.xID == xID);
            if (xPCResQty == null)
            {
                return;
            }

            Resource xRes = new();
            if (!Resources.xGetByID(xPCResQty.xCResID, out xRes))
            {
                return;
            }

            // Direct children are exactly three characters longer and start with the parent's ID.
            // For "001", "001002" matches, but "001002003" is a grandchild and does not.
            List<ResPCQty> xLstChild = xLst.FindAll(p => p.xID.Length == xID.Length + 3 && p.xID.Substring(0, xID.Length) == xID);
            if (xLstChild.Count == 0)
            {
                // Returning before the row counter moves means an entry with no children leaves no
                // blank row.
                return;
            }

            xRowNo++;
            // Two increments leave one empty row between consecutive blocks.
            xRowNo++;
            Row xRow = SpShResReq.ActiveWorksheet.Rows[xRowNo];
            xRow[0].Value = xPCResQty.xID;
            xRow[1].Value = Resources.xGetNameFromID(xPCResQty.xCResID);
            xRow[3].Value = xPCResQty.xCQuantity;
            xRow[4].Value = Units.xGetNameFromID(xRes.xUnitID);
            // The heading row is red and child rows are set back to black, which shows where each
            // block starts.
            xRow.Font.Color = Color.Red;
            for (int i = 0; i < xLstChild.Count; i++)
            {
                if (!Resources.xGetByID(xLstChild[i].xCResID, out xRes))
                {
                    // A child whose resource is not found is skipped without using up a row.
                    continue;
                }

                xRowNo++;
                xRow = SpShResReq.ActiveWorksheet.Rows[xRowNo];
                xRow[0].Value = xLstChild[i].xID;
                xRow[1].Value = xRes.xName;
                xRow[2].Value = xLstChild[i].xMF;
                xRow[3].Value = xLstChild[i].xCQuantity;
                xRow[4].Value = Units.xGetNameFromID(xRes.xUnitID);
                // Tests whether this child has any descendant, meaning a longer ID with the
                // child's ID as prefix. Such a child gets its own block later, so here its rate
                // and amount are 0 and column 7 is marked "***". Only rows with no descendants
                // carry cost.
                if (xLst.Exists(p =>
                        p.xID.Length > xLstChild[i].xID.Length && p.xID.Substring(0, xLstChild[i].xID.Length) == xLstChild[i].xID))
                {
                    xRow[5].Value = 0;
                    xRow[6].Value = 0;
                    xRow[7].Value = "***";
                }
                else
                {
                    xRow[5].Value = xRes.xRate;
                    // The amount is rounded to two decimals. For example, rate 12.5 × quantity
                    // 3.333 = 41.6625, which becomes 41.66.
                    xRow[6].Value = Math.Round(xRes.xRate * xLstChild[i].xCQuantity, 2);
                }

                xRow.Font.Color = Color.Black;
            }

            // Recursion starts only after all sibling rows are written, so the blocks follow level
            // by level under each parent rather than nesting inline.
            for (int j = 0; j < xLstChild.Count; j++)
            {
                PopResReqInDetail1(xLstChild[j].xID, xLst, ref xRowNo);
            }
        }
        catch (Exception ex)
        {
            // This method shows the message, unlike most of the file. The catch is per call, so an
            // error ends only the current block and its subtree; the caller's loop goes on to the
            // next sibling.
            MessageBox.Show(ex.Message);
        }
    }

    private void PopResReqSummary(string xID6)
    {
        try
        {
            Production xBatch = new();
            if (!Productions.xGet(xID6, out xBatch))
            {
                return;
            }

            // Only entries flagged xLast are summed; other entries are left out of the totals.
            List<ResPCQty> xLst = xBatch.xLstPCResQty.FindAll(p => p.xLast);
            SpShResReq.BeginUpdate();
            SpShResReq.ActiveWorksheet.GetUsedRange().Clear();
            // The distinct resource IDs act as a filter during the catalog walk below; one
            // resource used in several places gives one row.
            List<string> xLstResID = xLst.Select(p => p.xCResID).Distinct().ToList();
            Row xRowHeader = SpShResReq.ActiveWorksheet.Rows[0];
            xRowHeader.Font.Bold = true;
            xRowHeader[1].Value = "Name";
            xRowHeader[2].Value = "Quantity";
            xRowHeader[3].Value = "Unit";
            xRowHeader[4].Value = "Rate";
            xRowHeader[5].Value = "Amount";
            // Starting at 0 and incrementing before each write puts the first data row at 1, under
            // the header.
            int xRowNo = 0;
            // Rows follow the order of the resource catalog walked through xGetList3, xGetList6
            // and xGetList9, not the batch order. A batch resource that this walk does not reach
            // is never listed.
            List<Resource> xLst3 = Resources.xGetList3();
            for (int i = 0; i < xLst3.Count; i++)
            {
                List<Resource> xLst6 = Resources.xGetList6(xLst3[i].xID);
                for (int j = 0; j < xLst6.Count; j++)
                {
                    List<Resource> xLst9 = Resources.xGetList9(xLst6[j].xID);
                    for (int k = 0; k < xLst9.Count; k++)
                    {
                        if (!xLstResID.Contains(xLst9[k].xID))
                        {
                            continue;
                        }

                        Resource xRes = xLst9[k];
                        xRowNo++;
                        Row xRow = SpShResReq.ActiveWorksheet.Rows[xRowNo];
                        xRow[0].Value = xRes.xID;
                        xRow[1].Value = xRes.xName;
                        // Quantities are added across every xLast entry for the resource. For
                        // example, entries of 4 and 6 give a row quantity of 10.
                        double xQty = xLst.FindAll(p => p.xCResID == xRes.xID).Select(p => p.xCQuantity).Sum();
                        xRow[2].Value = xQty;
                        xRow[3].Value = Units.xGetByID(xRes.xUnitID).xName;
                        // The rate here comes from ResRates, while the detail view uses
                        // xRes.xRate, so the two views can show different rates. This amount is
                        // also not rounded.
                        double xRate = ResRates.xGetResRate(xRes.xID);
                        xRow[4].Value = xRate;
                        xRow[5].Value = xRate * xQty;
                    }
                }
            }

            SpShResReq.ActiveWorksheet.DefaultColumnWidth = 300.0;
            SpShResReq.ActiveWorksheet.Columns[1].Width = 1000.0;
            SpShResReq.ActiveWorksheet.Columns[0].Visible = false;
            SpShResReq.ActiveWorksheet.FreezeRows(0);
        }
        catch
        {
        }
        finally
        {
            SpShResReq.EndUpdate();
        }
    }

    private void TVProduction_AfterCheck(object sender, TreeViewEventArgs e)
    {
        try
        {
            // Setting Checked on a child raises AfterCheck again for that child, so the new state
            // spreads down the whole subtree, not just one level.
            foreach (TreeNode xNode in e.Node.Nodes)
            {
                xNode.Checked = e.Node.Checked;
            }
        }
        catch
        {
        }
    }

    private void btnProdSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (TVProdBatches.SelectedNode == null || TVProdBatches.SelectedNode.Level == 0)
            {
                return;
            }

            string xBatchID = TVProdBatches.SelectedNode.Name;
            // A batch must be selected in TVProdBatches, and the item to add must be a level-2
            // node in TVProduction.
            if (TVProduction.SelectedNode == null || TVProduction.SelectedNode.Level != 2)
            {
                return;
            }

            // The quantity is passed as raw text; Productions.AddRes receives the string
            // unchanged.
            Productions.AddRes(xBatchID, TVProduction.SelectedNode.Name, txtProdQty.Text);
            // Redraws the batch grid, passing the name of the node just added; the batch-select
            // handler passes "" instead.
            Productions.xPopSpSh(xBatchID, SpShProduction, TVProduction.SelectedNode.Name);
        }
        catch
        {
        }
    }

    private void TVProduction_AfterSelect(object sender, TreeViewEventArgs e)
    {
    }

    private void TVProduction_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        try
        {
            // Double-clicking reuses the save handler, so it adds the selected node to the current
            // batch with the quantity in txtProdQty, then collapses the other branches.
            btnProdSave_Click(sender, e);
            BaseFunctions.CollapseOthers(TVProduction);
        }
        catch
        {
        }
    }

    private void btnProdDelete_Click(object sender, EventArgs e)
    {
        try
        {
            if (TVProdBatches.SelectedNode == null || TVProdBatches.SelectedNode.Level == 0)
            {
                return;
            }

            Productions.xDelete(TVProdBatches.SelectedNode.Name, SpShProduction);
        }
        catch
        {
        }
    }

    private void btnTxtEdSaveData_Click(object sender, EventArgs e)
    {
        try
        {
            if (TVTextEdit.SelectedNode == null)
            {
                return;
            }

            string xText = "All Existing Res-Comp Will Be Deleted , Do You Wish To Continue...";
            string xRetVal = "";
            frmRASel_Confirmation xConfirm = new(xText, out xRetVal);
            xConfirm.ShowDialog();
            xConfirm.Dispose();
            // Goes on only if xRetVal equals BaseVar.PTMSelConfirmation; otherwise nothing is
            // saved.
            if (xRetVal != BaseVar.PTMSelConfirmation)
            {
                return;
            }

            // These node names are the keys added in PopTVTextEdit. Each branch saves the same
            // SpShTextEdit grid into a different table.
            if (TVTextEdit.SelectedNode.Name == "Units")
            {
                Units.xSaveSpSh(SpShTextEdit);
                return;
            }

            if (TVTextEdit.SelectedNode.Name == "Resources")
            {
                Resources.xSaveSpSh(SpShTextEdit);
                return;
            }

            if (TVTextEdit.SelectedNode.Name == "ResComp")
            {
                ResCompositions.xSaveSpSh(SpShTextEdit);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    private void PopTVTextEdit()
    {
        try
        {
            TVTextEdit.Nodes.Clear();
            // Add(key, text) sets each node's Name to the key, which the select and save handlers
            // compare against.
            TVTextEdit.Nodes.Add("Resources", "Resources");
            TVTextEdit.Nodes.Add("ResComp", "ResComp");
            TVTextEdit.Nodes.Add("Units", "Units");
        }
        catch
        {
        }
    }

    private void TVTextEdit_AfterSelect(object sender, TreeViewEventArgs e)
    {
        try
        {
            // Loads the grid for the chosen table, so the save handler writes the same table that
            // is on screen.
            if (TVTextEdit.SelectedNode.Name == "Units")
            {
                Units.xPopEdSpSh(SpShTextEdit);
                return;
            }

            if (TVTextEdit.SelectedNode.Name == "Resources")
            {
                Resources.xPopEdSpSh(SpShTextEdit);
                return;
            }

            if (TVTextEdit.SelectedNode.Name == "ResComp")
            {
                ResCompositions.xPopEdSpSh(SpShTextEdit);
            }
        }
        catch
        {
        }
    }

    private void btnLoadDefaults_Click(object sender, EventArgs e)
    {
        try
        {
            string xText = "All Existing  Data Will Be Deleted";
            // The starting value is replaced through the out parameter of the dialog's
            // constructor.
            string xRetVal = "Load Demo Data";
            frmRASel_Confirmation xConfirm = new(xText, out xRetVal);
            xConfirm.ShowDialog();
            xConfirm.Dispose();
            if (xRetVal != BaseVar.PTMSelConfirmation)
            {
                return;
            }

            PTM_DemoProject.ReadUnits();
            PTM_DemoProject.ReadResource();
            PTM_DemoProject.ReadResComp();
            // Clearing the selection and emptying the grid after the load stops a table from
            // before the load staying on screen.
            TVTextEdit.SelectedNode = null;
            SpShTextEdit.ActiveWorksheet.GetUsedRange().Clear();
        }
        catch
        {
        }
    }

    private void TVResource_AfterSelect(object sender, TreeViewEventArgs e)
    {
        try
        {
            // Keeps only the selected branch of the resource tree expanded.
            BaseFunctions.CollapseOthers(TVResource);
        }
        catch
        {
        }
    }

    private void TVResUnit_AfterSelect(object sender, TreeViewEventArgs e)
    {
        try
        {
            BaseFunctions.CollapseOthers(TVResUnit);
        }
        catch
        {
        }
    }

    private void TVCompCRes_AfterSelect(object sender, TreeViewEventArgs e)
    {
    }

    private void btnProdAddBatch_Click(object sender, EventArgs e)
    {
        try
        {
            // The modal input box returns its result through the static BaseVar.Misc.Cancel and
            // InputName.
            new frmPTMInputBox().ShowDialog();
            if (BaseVar.Misc.Cancel)
            {
                return;
            }

            string xInputName = BaseVar.Misc.InputName;
            // A name that is empty or only whitespace is ignored.
            if (xInputName.Trim() == "")
            {
                return;
            }

            // AddBatch returns the key of the new node, and xPopTV rebuilds the tree with that
            // node selected.
            string xSelectTag = Productions.AddBatch(xInputName);
            Productions.xPopTV(TVProdBatches, xSelectTag);
        }
        catch
        {
        }
    }

    private void TVProdBatches_AfterSelect(object sender, TreeViewEventArgs e)
    {
        try
        {
            // The grid is cleared before the guard, so selecting a root node leaves it empty.
            SpShProduction.ActiveWorksheet.GetUsedRange().Clear();
            if (TVProdBatches.SelectedNode == null || TVProdBatches.SelectedNode.Level == 0)
            {
                return;
            }

            // mBatchID6 is also set by TVResReqBatches_AfterSelect, so it holds whichever batch
            // was selected last in either tree.
            mBatchID6 = TVProdBatches.SelectedNode.Name;
            Productions.xPopSpSh(mBatchID6, SpShProduction, "");
        }
        catch
        {
        }
    }

    private void SpShProduction_Click(object sender, EventArgs e)
    {
    }


    private void btnProdCopyBatch_Click(object sender, EventArgs e)
    {
        try
        {
            if (TVProdBatches.SelectedNode == null || TVProdBatches.SelectedNode.Level == 0)
            {
                return;
            }

            new frmPTMInputBox().ShowDialog();
            if (BaseVar.Misc.Cancel)
            {
                return;
            }

            // The copy takes the name typed in the input box and the selected batch's key, then
            // reselects whatever node CopyBatch returns.
            string xSelectTag = Productions.CopyBatch(BaseVar.Misc.InputName, TVProdBatches.SelectedNode.Name);
            Productions.xPopTV(TVProdBatches, xSelectTag);
        }
        catch
        {
        }
    }

    private void btnProdDeleteBatch_Click(object sender, EventArgs e)
    {
        try
        {
            if (TVProdBatches.SelectedNode == null || TVProdBatches.SelectedNode.Level == 0)
            {
                return;
            }

            string xBatchID = TVProdBatches.SelectedNode.Name;
            string xText = "Selected Batch Will Be Deleted";
            string xRetVal = "Delete";
            frmRASel_Confirmation xConfirm = new(xText, out xRetVal);
            xConfirm.ShowDialog();
            xConfirm.Dispose();
            if (xRetVal != BaseVar.PTMSelConfirmation)
            {
                return;
            }

            // After the delete, the tree is rebuilt with no selection. The parent node is then
            // selected using the first three characters of the deleted ID; for example, "001004"
            // selects "001".
            Productions.DeleteBatch(TVProdBatches.SelectedNode.Name);
            Productions.xPopTV(TVProdBatches, "");
            BaseFunctions.SelectNode(TVProdBatches, xBatchID.Substring(0, 3), true);
        }
        catch
        {
        }
    }

    private void btnProdMoveDown_Click(object sender, EventArgs e)
    {
        try
        {
            if (TVProdBatches.SelectedNode == null || TVProdBatches.SelectedNode.Level == 0)
            {
                return;
            }

            // The same helper moves the batch in either direction; MoveUp picks which one.
            Productions.MoveUpDown(TVProdBatches.SelectedNode.Name, SpShProduction, MoveUp: false);
        }
        catch
        {
        }
    }

    private void btnProdMoveUp_Click(object sender, EventArgs e)
    {
        try
        {
            if (TVProdBatches.SelectedNode == null || TVProdBatches.SelectedNode.Level == 0)
            {
                return;
            }

            Productions.MoveUpDown(TVProdBatches.SelectedNode.Name, SpShProduction, MoveUp: true);
        }
        catch
        {
        }
    }

    private void TVResReqBatches_AfterSelect(object sender, TreeViewEventArgs e)
    {
        try
        {
            if (TVResReqBatches.SelectedNode == null || TVResReqBatches.SelectedNode.Level == 0)
            {
                return;
            }

            mBatchID6 = TVResReqBatches.SelectedNode.Name;
            // Unlike the production tree, this tree never clears its grid on a root-node click;
            // the old report stays.
            PopResReq();
        }
        catch
        {
        }
    }

    private void btnCompUpDateQty_Click(object sender, EventArgs e)
    {
        try
        {
            // The cursor is set inside the try, and the finally still restores it after the early
            // return below.
            Cursor = Cursors.WaitCursor;
            if (TVCompPRes.SelectedNode == null || TVCompPRes.SelectedNode.Level != 2)
            {
                return;
            }

            // Closing the cell editor commits an edit still in progress, so the value being typed
            // is included in the save.
            SpScComp.CloseCellEditor(CellEditorEnterValueMode.ActiveCell);
            ResCompositions.xSaveCompQty1(SpScComp.ActiveWorksheet);
        }
        catch
        {
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void rbtShowSummary_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            // Switching radio buttons raises CheckedChanged on both; the Checked test makes only
            // the newly checked one redraw.
            if (rbtShowSummary.Checked)
            {
                PopResReq();
            }
        }
        catch
        {
        }
    }

    private void rbtShowDetails_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            if (rbtShowDetails.Checked)
            {
                PopResReq();
            }
        }
        catch
        {
        }
    }

    private void btnUnitReadFile_Click(object sender, EventArgs e)
    {
        try
        {
            // Unit files start in BaseVar.FolderName, while resource files use
            // BaseVar.DataFolderName.
            mOpenFile.InitialDirectory = BaseVar.FolderName;
            mOpenFile.Filter = "CSV Files (*.CSV) | *.CSV";
            if (mOpenFile.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            string xFileName = mOpenFile.FileName;
            Cursor = Cursors.WaitCursor;
            // Confirmation is asked after the file is picked, with the wait cursor already
            // showing; choosing No returns and the finally restores the cursor.
            if (MessageBox.Show("All Existing Data Will Be Deleted, Are You Sure?", "Read File",
                    MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            Units.xReadFromFile(xFileName);
            Units.xPopTV(TVUnitUnit);
        }
        catch
        {
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void btnUnitWriteFile_Click(object sender, EventArgs e)
    {
        try
        {
            // The timestamp goes down to the second, so each write makes a new file unless two
            // writes happen in the same second.
            Units.xWriteToFile($"{BaseVar.FolderName}Units-{DateTime.Now:yyyyMMddHHmmss}.csv", true);
        }
        catch
        {
        }
    }

    private void btnResReadFile_Click(object sender, EventArgs e)
    {
        try
        {
            mOpenFile.InitialDirectory = BaseVar.DataFolderName;
            mOpenFile.Filter = "CSV Files (*.CSV) | *.CSV";
            if (mOpenFile.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            string xFileName = mOpenFile.FileName;
            Cursor = Cursors.WaitCursor;
            if (MessageBox.Show("All Data Will Be Deleted, Are You Sure?", "Read File", MessageBoxButtons.YesNo) ==
                DialogResult.No)
            {
                return;
            }

            Resources.ReadFile(xFileName);
            Resources.xPopTV(TVResource);
        }
        catch
        {
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void btnResWriteFile_Click(object sender, EventArgs e)
    {
        try
        {
            if (TVResource.SelectedNode == null)
            {
                MessageBox.Show("Select Group To Write", "Write File");
                return;
            }

            // The first three characters are the group key at any selected level, and the group's
            // name becomes part of the file name "Res_<name>.CSV".
            string xID = TVResource.SelectedNode.Name.Substring(0, 3);
            string xName = Resources.xGetNameFromID(xID);
            Resources.IWriteToFile(BaseVar.DataFolderName + "\\Res_" + xName + ".CSV", xID, true);
        }
        catch
        {
        }
    }

    private void btnWriteAll_Click(object sender, EventArgs e)
    {
        try
        {
            Cursor = Cursors.WaitCursor;
            // The file name is fixed, so every write of all resources goes to the same Res_All.CSV
            // path.
            Resources.IWriteToFileAll(BaseVar.DataFolderName + "\\Res_All.CSV", true);
        }
        catch
        {
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    private void SpScComp_MouseDoubleClick(object sender, MouseEventArgs e)
    {
    }

    private void SpScComp_DoubleClick(object sender, EventArgs e)
    {
        try
        {
            Cell xCell = SpScComp.ActiveCell;
            if (xCell == null)
            {
                return;
            }

            CellRange xRow = SpScComp.ActiveWorksheet.Rows[xCell.RowIndex];
            // Column 1 of the clicked row holds a resource ID; only nine-character IDs, the
            // deepest level, are handled.
            string xResID = xRow[1].Value.ToString();
            if (xResID.Length != 9)
            {
                return;
            }

            Resource xRes = new();
            if (!Resources.xGetByID(xResID, out xRes))
            {
                return;
            }

            // Double-clicking column 6 clears the child tree and the grid, then selects the
            // resource in the parent tree by its 3-, 6- and 9-character keys. For "001002003" that
            // is "001", "001002", "001002003".
            if (xCell.ColumnIndex == 6)
            {
                TVCompCRes.CollapseAll();
                TVCompCRes.SelectedNode = null;
                SpScComp.ActiveWorksheet.GetUsedRange().Clear();
                // If a key is missing, the indexer gives null and the next access throws; the
                // empty catch swallows it.
                TVCompPRes.SelectedNode = TVCompPRes.Nodes[xResID.Substring(0, 3)].Nodes[xResID.Substring(0, 6)].Nodes[xResID];
            }
            else
            {
                // Any other column copies the row's column-4 quantity into txtCompQty.
                txtCompQty.Text = xRow[4].Value.ToString();
                TreeNode xNode =
                    TVCompCRes.Nodes[xResID.Substring(0, 3)].Nodes[xResID.Substring(0, 6)].Nodes[xResID];

                // If column 5 has a value, the matching node in the child tree is selected;
                // otherwise the child tree is only collapsed.
                if (!xRow[5].Value.IsEmpty)
                {
                    TVCompCRes.SelectedNode = xNode;
                    return;
                }

                TVCompCRes.CollapseAll();
            }
        }
        catch
        {
        }
    }

    protected override void Dispose(bool disposing)
    {
        // The designer's component container is disposed only on an explicit dispose, before the
        // base Form cleans up.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
