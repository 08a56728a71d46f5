/*
 * Keeps in memory the list of resource compositions, where each parent resource ID has child
 * resources with quantities and sequence numbers, and writes the whole list to ResComp.XML after
 * each change. Changes come from tree-view selections, from copying one composition to other
 * parents, and from DevExpress spreadsheets that this class also fills. These are a per-parent
 * sheet, a per-child sheet showing where a resource is used, and an all-links "ResComp" sheet that
 * is read back to rebuild the entire list. xAddByClick and xSaveSpSh run CircularRefDetected
 * before xAdd, because xAdd itself does not check. Since mLst starts empty and every change
 * rewrites the file, xDeserialize has to run before any change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CQBClasses;
using DaldaDex;
using DevExpress.Spreadsheet;

namespace DaldaDex
{
    public class ResCompositions
    {
        /// <summary>
        /// Shared by every method here. A parent normally has one entry, since xAdd reuses an
        /// existing one, and most lookups use Find, which takes the first match. xDeserialize and
        /// ReOrderSeqNo assign a new list object, so references to the old list taken before those
        /// calls no longer see changes.
        /// </summary>
        private static List<ResComposition> mLst = new List<ResComposition>();

        /// <summary>
        /// A write failure is shown in a message, so the user knows the file was not saved.
        /// </summary>
        internal static void xSerialize()
        {
            try
            {
                string Path = BaseVar.DataFolderName + "ResComp.XML";

                BaseFunctions.xXmlSerialize(mLst, Path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A null result becomes an empty list. On an exception the previous contents of mLst are
        /// kept and the error is shown; xXmlDeserialize has kept the unreadable file as
        /// ResComp.XML.bad.
        /// </summary>
        public static void xDeserialize()
        {
            try
            {
                string Path = BaseVar.DataFolderName + "ResComp.XML";

                mLst = (List<ResComposition>)BaseFunctions.xXmlDeserialize(mLst, Path);

                if (mLst == null)
                {
                    mLst = new List<ResComposition>();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public static bool xAddByClick(TreeView TVPRes, TreeView TVCRes, TextBox txtQuantity)
        {
            try
            {
                // Only nodes at Level 2 are accepted, the third tier with roots at 0. Their Name
                // is taken as the resource ID below.
                if (TVPRes.SelectedNode == null || TVPRes.SelectedNode.Level != 2)
                {
                    return false;
                }

                if (TVCRes.SelectedNode == null || TVCRes.SelectedNode.Level != 2)
                {
                    return false;
                }

                double xQuantity = 0;

                // Unparseable text falls back to quantity 1, while a parsed 0 or negative value is
                // kept as is. xUpDate instead rejects unparseable text.
                if (!double.TryParse(txtQuantity.Text, out xQuantity))
                {
                    xQuantity = 1;
                }

                string xPResID = TVPRes.SelectedNode.Name;
                string xCResID = TVCRes.SelectedNode.Name;

                // The cycle check below would also catch equal IDs, but this test gives its own
                // message.
                if (xPResID == xCResID)
                {
                    MessageBox.Show("Parent resource and Child Resource can not be same.", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (CircularRefDetected(xPResID, xCResID))
                {
                    MessageBox.Show("Child Resource contains the Parent resource in its composition.", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // If this child already exists under the parent, xAdd overwrites its quantity, and
                // it saves the file.
                xAdd(xPResID, xCResID, xQuantity);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Walks the existing compositions downward from the proposed child using a work list. Each
        /// step takes the first pending ID and appends the children of the first composition with
        /// that parent ID. It reports a cycle as soon as the proposed parent appears in the list.
        /// Example: with A containing B and B containing C, adding A under C starts at [A], grows
        /// to [A,B], then [B,C], and returns true. Because the list starts with the child, equal
        /// IDs return true at once. Any exception counts as a cycle, so callers refuse the link.
        /// </summary>
        public static bool CircularRefDetected(string NewPResId, string NewCResID)
        {
            try
            {
                List<string> xLst = new List<string> { NewCResID };

                while (xLst.Count > 0)
                {
                    string xResId = xLst.First();
                    ResComposition xRC = mLst.Find(p => p.xPResID == xResId);

                    if (xRC != null)
                    {
                        xLst.AddRange(xRC.xLstResQty.Select(p => p.xResID).ToList<string>());
                    }

                    if (xLst.Contains(NewPResId))
                    {
                        return true;
                    }

                    // Remove drops the first occurrence, which is the ID just processed at index
                    // 0, so duplicates reached by several paths stay queued.
                    xLst.Remove(xResId);
                }

                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Changes the quantity of an existing parent-child link only and never creates one. It
        /// returns false without a message when either selection is not at Level 2 or the link is
        /// absent.
        /// </summary>
        public static bool xUpDate(TreeView TVPRes, TreeView TVCRes, TextBox txtQuantity)
        {
            try
            {
                if (TVPRes.SelectedNode == null || TVPRes.SelectedNode.Level != 2)
                {
                    return false;
                }

                if (TVCRes.SelectedNode == null || TVCRes.SelectedNode.Level != 2)
                {
                    return false;
                }

                string xCResID = TVCRes.SelectedNode.Name;
                string xPResID = TVPRes.SelectedNode.Name;

                ResComposition xRC = mLst.Find(p => p.xPResID == xPResID);

                if (xRC == null)
                {
                    return false;
                }

                int Indx = xRC.xLstResQty.FindIndex(p => p.xResID == xCResID);
                if (Indx == -1)
                {
                    return false;
                }

                double newQty = 0;

                if (!double.TryParse(txtQuantity.Text, out newQty))
                {
                    MessageBox.Show("Invalid Quantity", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The quantity is rounded to 5 decimals here, unlike xAdd and the spreadsheet save
                // paths, which store the value as entered.
                xRC.xLstResQty[Indx].xQuantity = Math.Round(newQty, 5);

                xSerialize();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the whole list and saves it. Because mLst is cleared first, the argument has to
        /// be a separate list object; xGetList returns such a copy. Exceptions are swallowed.
        /// </summary>
        public static void AddRange(List<ResComposition> xLst)
        {
            try
            {
                mLst.Clear();

                mLst.AddRange(xLst);

                xSerialize();
            }
            catch
            { }
        }

        /// <summary>
        /// Finds or creates the parent's composition, then finds or adds the child. A new
        /// composition or new child gets one more than the highest sequence number in its own list;
        /// for example, children numbered 1, 2 and 5 give the next child 6. An existing child keeps
        /// its sequence number and has its quantity replaced, not summed. No cycle check happens
        /// here, and the file is saved on every call.
        /// </summary>
        public static void xAdd(string xPResID, string xCResID, double xQuantity)
        {
            try
            {
                ResComposition xRC = mLst.Find(p => p.xPResID == xPResID);

                if (xRC == null)
                {
                    xRC = new ResComposition(xGetNewSeqNo(), xPResID);

                    mLst.Add(xRC);
                }

                ResQty xResQty = xRC.xLstResQty.Find(p => p.xResID == xCResID);

                if (xResQty == null)
                {
                    int SN = xGetNewSeqNo(xRC.xLstResQty);

                    xRC.xLstResQty.Add(new ResQty(SN, xCResID, xQuantity));
                }
                else
                {
                    xResQty.xQuantity = xQuantity;
                }

                xSerialize();
            }
            catch
            { }
        }

        /// <summary>
        /// Each target's existing composition is removed and replaced with the source's children
        /// and quantities. A missing source leaves everything unchanged. A target that one of the
        /// source's children contains is skipped with a message, as it would contain itself.
        /// </summary>
        public static void xCopyToMultiple(string xCopyFromResID, List<string> xLstCopyToResID)
        {
            try
            {
                ResComposition xRC = mLst.Find(p => p.xPResID == xCopyFromResID);

                if (xRC == null)
                {
                    return;
                }

                for (int J = 0; J < xLstCopyToResID.Count; ++J)
                {
                    // Exists evaluates the lambda at once, so capturing J is fine. Each source
                    // child is tested as if it were added under the target.
                    if (xRC.xLstResQty.Exists(p => CircularRefDetected(xLstCopyToResID[J], p.xResID)))
                    {
                        MessageBox.Show("Not copied to " + Resources.xGetNameFromID(xLstCopyToResID[J]) + " : the composition contains it.");
                        continue;
                    }

                    // All existing compositions of the target, duplicates included, are dropped
                    // before the fresh one is appended at the end with a new composition sequence
                    // number.
                    mLst.RemoveAll(p => p.xPResID == xLstCopyToResID[J]);

                    ResComposition xNRC = new ResComposition(xGetNewSeqNo(), xLstCopyToResID[J]);

                    // Children are added in the source's list order, not sorted by sequence
                    // number.
                    for (int I = 0; I < xRC.xLstResQty.Count; I++)
                    {
                        xNRC.xLstResQty.Add(new ResQty(xRC.xLstResQty[I]));
                    }

                    mLst.Add(xNRC);
                }

                xSerialize();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads back the per-parent sheet laid out by xPopSPSH_ID9_Comp. Row 0 is the header,
        /// column 0 holds the parent ID, column 1 the child ID and column 4 the edited quantity.
        /// Rows whose quantity does not parse are skipped, and parents without a composition are
        /// ignored. An exception ends the loop with no message and skips the save.
        /// </summary>
        public static void xSaveCompQty1(Worksheet xWS)
        {
            try
            {
                // BottomRowIndex is zero-based and inclusive, hence the <= in the loop.
                int xRwMax = xWS.GetUsedRange().BottomRowIndex;

                for (int I = 1; I <= xRwMax; I++)
                {
                    double xQty = 0;

                    CellRange r = xWS.Rows[I];

                    string xPResID = r[0].Value.ToString();
                    string xCResID = r[1].Value.ToString();

                    if (double.TryParse(r[4].Value.ToString(), out xQty))
                    {
                        ResComposition xRC = mLst.Find(p => p.xPResID == xPResID);

                        if (xRC != null)
                        {
                            ResQty xResQty = xRC.xLstResQty.Find(p => p.xResID == xCResID);
                            xResQty.xQuantity = xQty;
                        }
                    }
                }

                xSerialize();
            }
            catch
            { }
        }

        /// <summary>
        /// Reads back the sheet from xPopSPSHResFactors, where each row is a parent that uses one
        /// child. Column 0 holds the parent ID and column 3 the quantity, and xCResID names the
        /// child whose quantity is set under each listed parent.
        /// </summary>
        public static void xSaveCompQty2(Worksheet xWS, string xCResID)
        {
            try
            {
                int xRwMax = xWS.GetUsedRange().BottomRowIndex;

                for (int I = 1; I <= xRwMax; I++)
                {
                    double xQty = 0;

                    CellRange r = xWS.Rows[I];

                    string xPResID = r[0].Value.ToString();

                    if (double.TryParse(r[3].Value.ToString(), out xQty))
                    {
                        ResComposition xRC = mLst.Find(p => p.xPResID == xPResID);

                        if (xRC != null)
                        {
                            ResQty xResQty = xRC.xLstResQty.Find(p => p.xResID == xCResID);
                            xResQty.xQuantity = xQty;
                        }
                    }
                }

                xSerialize();
            }
            catch
            { }
        }

        /// <summary>
        /// Rebuilds the whole composition list from the "ResComp" sheet laid out by xPopEdSpSh and
        /// saves it. mLst is cleared before anything else, so rows rejected here, and links
        /// xPopEdSpSh did not show, are absent from the saved list. If the sheet is missing, the
        /// method returns with mLst already empty and without writing the file.
        /// </summary>
        public static void xSaveSpSh(DevExpress.XtraSpreadsheet.SpreadsheetControl SpSh)
        {
            try
            {
                mLst.Clear();

                SpSh.BeginUpdate();
                // Commits a cell still being edited so that its value is read below.
                SpSh.CloseCellEditor(DevExpress.XtraSpreadsheet.CellEditorEnterValueMode.Default);

                if (SpSh.Document.Worksheets["ResComp"] == null)
                {
                    return;
                }

                Worksheet ws = SpSh.Document.Worksheets["ResComp"];

                if (ws == null)
                {
                    return;
                }

                int LastR = ws.GetUsedRange().BottomRowIndex;

                for (int J = 1; J <= LastR; J++)
                {
                    Row xRow = ws.Rows[J];

                    string xResID = xRow[0].DisplayText;

                    // Only rows whose column 0 text is 3, 6 or 9 characters long are processed.
                    // Other rows are skipped and keep their current colour.
                    if ((xResID.Length == 3 || xResID.Length == 6 || xResID.Length == 9) == false)
                    {
                        continue;
                    }

                    // Each processed row is painted red first and turned black only after xAdd, so
                    // rows rejected below stay red for the user to see.
                    xRow.Font.Color = System.Drawing.Color.Red;

                    CQBClasses.Resource PRes = new CQBClasses.Resource();
                    CQBClasses.Resource CRes = new CQBClasses.Resource();

                    double xQty = 0;

                    // An unparseable quantity stays 0, and the row is still added.
                    double.TryParse(xRow[4].DisplayText, out xQty);

                    // The parent is resolved by ID from column 0, or else by name from column 1,
                    // provided the found resource's ID is 9 characters long. The same rule applies
                    // to the child in columns 2 and 3.
                    if (!(Resources.xGetByID(xRow[0].DisplayText, out PRes) || (Resources.xGetByName(xRow[1].DisplayText, out PRes) && PRes.xID.Length == 9)))
                    {
                        continue;
                    }

                    if (!(Resources.xGetByID(xRow[2].DisplayText, out CRes) || (Resources.xGetByName(xRow[3].DisplayText, out CRes) && CRes.xID.Length == 9)))
                    {
                        continue;
                    }

                    // The check runs against the list rebuilt so far, so a loop is caught at the
                    // row that closes it, and which row stays red depends on row order. Duplicate
                    // parent-child rows pass this check, and the later quantity wins in xAdd.
                    if (CircularRefDetected(PRes.xID, CRes.xID))
                    {
                        continue;
                    }

                    // xAdd saves after every row, and the final xSerialize below writes once more.
                    xAdd(PRes.xID, CRes.xID, xQty);

                    xRow.Font.Color = System.Drawing.Color.Black;
                }

                xSerialize();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // EndUpdate runs in finally so the control leaves update mode even after the early
                // returns.
                SpSh.EndUpdate();
            }
        }

        /// <summary>
        /// After a Yes/No confirmation, removes the children listed in the first selected range of
        /// the active sheet. The parent ID comes from column 0 of the range's top row and applies
        /// to every row in the range; each row's column 1 names a child to drop. The composition
        /// itself stays in mLst even with no children left, so xIsRateCalc and xNameExist still
        /// report it. The sheet is then redrawn for that parent.
        /// </summary>
        public static void xDelete(DevExpress.XtraSpreadsheet.SpreadsheetControl xSPSH)
        {
            try
            {
                if (MessageBox.Show("You are deleting Composition record. Are you sure ?", "-", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                CellRange r = xSPSH.ActiveWorksheet.GetSelectedRanges()[0];
                Row xRw = xSPSH.ActiveWorksheet.Rows[r.TopRowIndex];
                string xPResID = xRw[0].Value.ToString();

                ResComposition xRC = mLst.Find(p => p.xPResID == xPResID);

                if (xRC == null)
                {
                    return;
                }

                for (int I = r.TopRowIndex; I <= r.BottomRowIndex; I++)
                {
                    xRw = xSPSH.ActiveWorksheet.Rows[I];
                    string xCResID = xRw[1].DisplayText;

                    xRC.xLstResQty.RemoveAll(p => p.xResID == xCResID);
                }

                xSerialize();

                xPopSPSH_ID9_Comp(xSPSH.Document, xPResID, "");
            }
            catch
            { }
        }

        /// <summary>
        /// Removes every composition of the parent, duplicates included, and saves. There is no try
        /// block here, but xSerialize handles its own errors.
        /// </summary>
        public static void xDeleteForPResId(string xPResID)
        {
            mLst.RemoveAll(p => p.xPResID == xPResID);
            xSerialize();
        }

        /// <summary>
        /// Clears the active worksheet and draws one parent's composition on it. It writes a bold
        /// header, hides ID columns 0 and 1, and greys the cells with column 4 left white as the
        /// editable quantity, then fills the rows via xPopSPSH_ID9_Comp1. xSaveCompQty1 reads this
        /// layout back, and xSelCResID picks the child row to select.
        /// </summary>
        public static void xPopSPSH_ID9_Comp(DevExpress.Spreadsheet.IWorkbook xWB, string xPResID, string xSelCResID)
        {
            try
            {
                // BeginUpdate here pairs with EndUpdate in finally.
                xWB.BeginUpdate();

                DevExp.CheckWBStyle(xWB, "BOLD");

                Worksheet ws = xWB.Worksheets.ActiveWorksheet;

                ws.GetUsedRange().Clear();

                Row xRw = ws.Rows[0];
                ws.Rows[0].Font.Bold = true;
                ws.FreezeRows(0);

                xRw[0].Value = "PResID";
                xRw[1].Value = "CResID";
                xRw[2].Value = "CResCode";
                xRw[3].Value = "CResName";
                xRw[4].Value = "Quantity";
                xRw[5].Value = "Unit";
                xRw[6].Value = "Res.Rate";
                xRw[7].Value = "Amount";

                ws.Columns[0].Visible = false;
                ws.Columns[1].Visible = false;

                ws.Columns[2].Width = 300;
                ws.Columns[3].Width = 500;
                ws.Columns[4].Width = 300;
                ws.Columns[5].Width = 300;
                ws.Columns[6].Width = 200;
                ws.Columns[7].Width = 200;
                ws.Columns[8].Width = 200;
                ws.Columns[9].Width = 200;
                ws.Columns[10].Width = 200;

                ws.Cells.FillColor = System.Drawing.Color.FromArgb(240, 240, 240);
                ws.Columns[4].FillColor = System.Drawing.Color.White;

                ws.Cells.Borders.SetAllBorders(System.Drawing.Color.LightGray, BorderLineStyle.Thin);

                xPopSPSH_ID9_Comp1(ws, xPResID, xSelCResID);
            }
            catch
            { }
            finally
            {
                xWB.EndUpdate();
            }
        }

        /// <summary>
        /// Writes one row per child, ordered by sequence number, starting at row 1, followed by a
        /// bold total row. Everything runs inside the try, so an exception leaves the rows written
        /// so far and no total.
        /// </summary>
        public static void xPopSPSH_ID9_Comp1(Worksheet xWS, string xPResID, string xSelCResID)
        {
            double xRes_TAmt = 0;

            int CNt = 0;

            try
            {
                ResComposition xRC = mLst.Find(p => p.xPResID == xPResID);

                if (xRC == null)
                {
                    return;
                }

                int Wcnt1 = 0;

                List<ResQty> xResComps = xRC.xLstResQty.OrderBy(p => p.xSeqNo).ToList();

                for (Wcnt1 = 0; Wcnt1 < xResComps.Count; Wcnt1++)
                {
                    CQBClasses.Resource CRes = new CQBClasses.Resource();

                    // A child whose resource ID no longer resolves is removed from the composition
                    // and the file is saved, so showing the sheet also prunes stale links. The
                    // loop runs over the sorted copy, so removing from xLstResQty does not disturb
                    // it.
                    if (!Resources.xGetByID(xResComps[Wcnt1].xResID, out CRes))
                    {
                        xRC.xLstResQty.RemoveAll(p => p.xResID == xResComps[Wcnt1].xResID);

                        xSerialize();

                        continue;
                    }

                    // CNt grows only for shown children, so the rows stay contiguous with no gaps
                    // for removed ones.
                    CNt = CNt + 1;

                    Row r = xWS.Rows[CNt];

                    r[0].Value = xRC.xPResID;
                    r[1].Value = xResComps[Wcnt1].xResID;
                    r[2].Value = CRes.xCode;
                    r[3].Value = CRes.xName;
                    r[4].Value = xResComps[Wcnt1].xQuantity;

                    double xRes_Rat = 0;
                    double xTmp_CAmt = 0;

                    xRes_Rat = ResRates.xGetResRate(xResComps[Wcnt1].xResID);

                    // Amount is rate times quantity; for example, rate 12.5 and quantity 4 give
                    // 50. Rate and amount are written as text with two decimals, not as numbers.
                    xTmp_CAmt = xRes_Rat * xResComps[Wcnt1].xQuantity;

                    r[5].Value = Units.xGetNameFromID(CRes.xUnitID);
                    r[6].Value = xRes_Rat.ToString("##,##,##,##0.00");

                    // Dark blue marks a rate whose child has a composition of its own, as reported
                    // by xIsRateCalc.
                    if (xIsRateCalc(xResComps[Wcnt1].xResID))
                    {
                        r[6].Font.Color = System.Drawing.Color.DarkBlue;
                    }

                    r[7].Value = xTmp_CAmt.ToString("##,##,##,##0.00");

                    // The total sums the unrounded amounts and is rounded only when shown.
                    xRes_TAmt = xRes_TAmt + xTmp_CAmt;

                    if (CRes.xID == xSelCResID)
                    {
                        xWS.Selection = r;
                    }
                }

                CNt = CNt + 1;

                Row rr = xWS.Rows[CNt];

                // The total row shows the parent's unit, the label and the sum of the amounts in
                // column 7.
                rr[5].Value = Units.xGetNameFromID(Resources.xGetByID(xPResID).xUnitID);

                rr[6].Value = "Item Rate : ";
                rr[7].Value = Math.Round(xRes_TAmt, 2).ToString("##,##,##,##0.00");

                rr.Font.Bold = true;
            }
            catch
            { }
        }

        /// <summary>
        /// Lists every parent whose composition contains xResID, one row per parent with its hidden
        /// ID, name, unit and quantity. Parents whose resource cannot be found are skipped. Column
        /// 3 is white as the editable quantity, and xSaveCompQty2 reads this layout back with the
        /// same child ID.
        /// </summary>
        public static void xPopSPSHResFactors(DevExpress.Spreadsheet.IWorkbook xWB, string xResID)
        {
            try
            {
                xWB.BeginUpdate();

                DevExp.CheckWBStyle(xWB, "BOLD");

                StyleCollection wstyle = xWB.Styles;

                Worksheet ws = xWB.Worksheets.ActiveWorksheet;

                ws.GetUsedRange().Clear();

                int CNt = 0;

                Row xRw = ws.Rows[CNt];
                xRw.Style = wstyle["BOLD"];
                ws.FreezeRows(0);

                xRw[0].Value = "xPResID";
                xRw[1].Value = "PResource";
                xRw[2].Value = "Unit";
                xRw[3].Value = "Quantity";

                ws.FreezeRows(0);

                ws.Columns[0].Visible = false;

                ws.Columns[1].Width = 600;
                ws.Columns[2].Width = 300;
                ws.Columns[3].Width = 300;

                ws.Cells.FillColor = System.Drawing.Color.FromArgb(240, 240, 240);
                ws.Columns[3].FillColor = System.Drawing.Color.White;

                ws.Cells.Borders.SetAllBorders(System.Drawing.Color.LightGray, BorderLineStyle.Thin);

                int Wcnt1 = 0;

                for (Wcnt1 = 0; Wcnt1 < mLst.Count; Wcnt1++)
                {
                    // Find takes only the first entry for the child, so a child listed twice under
                    // one parent shows once.
                    ResQty xResQty = mLst[Wcnt1].xLstResQty.Find(p => p.xResID == xResID);

                    if (xResQty == null)
                    {
                        continue;
                    }

                    CQBClasses.Resource xRes = new CQBClasses.Resource();

                    if (!Resources.xGetByID(mLst[Wcnt1].xPResID, out xRes))
                    {
                        continue;
                    }

                    CNt = CNt + 1;

                    xRw = ws.Rows[CNt];

                    xRw[0].Value = mLst[Wcnt1].xPResID;
                    xRw[1].Value = xRes.xName;
                    xRw[2].Value = Units.xGetNameFromID(xRes.xUnitID);
                    xRw[3].Value = xResQty.xQuantity;
                }
            }
            catch
            { }
            finally
            {
                xWB.EndUpdate();
            }
        }

        /// <summary>
        /// Creates the "ResComp" sheet if needed, makes it active and fills it with one row per
        /// parent-child link: parent ID and name, child ID and name, and quantity. Rows follow mLst
        /// and child-list order, unsorted. Links whose parent or child resource cannot be found are
        /// left out, and because xSaveSpSh rebuilds the list from this sheet alone, saving drops
        /// them. With an empty list the sheet is left cleared, without even a header.
        /// </summary>
        public static void xPopEdSpSh(DevExpress.XtraSpreadsheet.SpreadsheetControl SpSh)
        {
            try
            {
                SpSh.BeginUpdate();

                DevExp.CheckWSExists(SpSh.Document, "ResComp");

                Worksheet ws = SpSh.Document.Worksheets["ResComp"];
                SpSh.Document.Worksheets.ActiveWorksheet = ws;

                ws.GetUsedRange().Clear();

                ws.FreezeRows(0);

                if (mLst.Count == 0)
                {
                    return;
                }

                int CNt = 0;

                Row r = ws.Rows[CNt];

                r.Font.Bold = true;
                r[0].Value = "PResId";
                r[1].Value = "P Resource";
                r[2].Value = "CResId";
                r[3].Value = "C Resource";
                r[4].Value = "Quantity";

                int I = 0;

                for (I = 0; I < mLst.Count; I++)
                {
                    CQBClasses.Resource PRes = new CQBClasses.Resource();

                    if (!Resources.xGetByID(mLst[I].xPResID, out PRes))
                    {
                        continue;
                    }

                    List<CQBClasses.ResQty> xRq = mLst[I].xLstResQty;

                    int Ctr = 0;

                    for (Ctr = 0; Ctr < xRq.Count; Ctr++)
                    {
                        CQBClasses.Resource CRes = new CQBClasses.Resource();

                        if (!Resources.xGetByID(xRq[Ctr].xResID, out CRes))
                        {
                            continue;
                        }

                        CNt = CNt + 1;
                        r = ws.Rows[CNt];

                        r[0].Value = PRes.xID;
                        r[1].Value = PRes.xName;
                        r[2].Value = CRes.xID;
                        r[3].Value = CRes.xName;
                        r[4].Value = xRq[Ctr].xQuantity;
                    }
                }

                // The ID columns are hidden from view but are still the first columns xSaveSpSh
                // reads.
                ws.Columns[0].Visible = false;
                ws.Columns[2].Visible = false;

                ws.Columns[1].Width = 1000;
                ws.Columns[3].Width = 1000;
                ws.Columns[4].Width = 500;
            }
            catch
            { }
            finally
            {
                SpSh.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the next composition sequence number: one more than the highest in mLst, or 1
        /// for an empty list. For example, numbers 3 and 7 give 8. Returns 0 on an exception.
        /// </summary>
        private static int xGetNewSeqNo()
        {
            try
            {
                if (mLst.Count == 0)
                {
                    return 1;
                }

                return mLst.OrderBy(p => p.xSeqNo).Last().xSeqNo + 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Applies the same rule to one composition's children.
        /// </summary>
        private static int xGetNewSeqNo(List<ResQty> xLst)
        {
            try
            {
                if (xLst.Count == 0)
                {
                    return 1;
                }

                return xLst.OrderBy(p => p.xSeqNo).Last().xSeqNo + 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// True when any composition lists the resource as a child.
        /// </summary>
        public static bool xCheckIfCRes(string xCResID)
        {
            try
            {
                return mLst.Exists(p => p.xLstResQty.Exists(q => q.xResID == xCResID));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a new list holding the same ResComposition objects, so adding or removing items
        /// does not touch mLst, but changing an item does.
        /// </summary>
        public static List<ResComposition> xGetList()
        {
            try
            {
                return mLst.ToList();
            }
            catch
            {
                return new List<ResComposition>();
            }
        }

        /// <summary>
        /// Returns each parent ID once.
        /// </summary>
        public static List<string> xGetDistPresId()
        {
            try
            {
                return mLst.Select(p => p.xPResID).Distinct().ToList();
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Returns all compositions of the parent, ordered by sequence number. Because xAdd keeps
        /// one per parent, this normally has at most one item.
        /// </summary>
        public static List<ResComposition> xGetCompForRes(string xPResID)
        {
            try
            {
                return mLst.FindAll(p => p.xPResID == xPResID).OrderBy(p => p.xSeqNo).ToList();
            }
            catch
            {
                return new List<ResComposition>();
            }
        }

        /// <summary>
        /// True when the resource has a composition of its own; xPopSPSH_ID9_Comp1 uses this to
        /// colour the rate. It gives the same answer as xNameExist.
        /// </summary>
        public static bool xIsRateCalc(string xResID)
        {
            try
            {
                if (mLst.FindAll(p => p.xPResID == xResID).Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Renumbers the compositions 0, 1, 2 and so on in current sequence order, with ties
        /// keeping list order because OrderBy is stable, and saves. For example, three compositions
        /// become 0, 1 and 2, and xGetNewSeqNo then gives the next one 3.
        /// </summary>
        public static void ReOrderSeqNo()
        {
            try
            {
                mLst = mLst.OrderBy(p => p.xSeqNo).ToList();

                for (int I = 0; I < mLst.Count; I++)
                {
                    mLst[I].xSeqNo = I;
                }

                xSerialize();
            }
            catch
            { }
        }

        public static string xReviseResource(string xPResID, string xResID)
        {
            try
            {
                var finds = mLst.FindAll(p => p.xPResID == xPResID);

                return "";
            }
            catch
            {
                return xResID;
            }
        }

        /// <summary>
        /// True when a composition exists for the parent ID.
        /// </summary>
        public static bool xNameExist(string xPResID)
        {
            try
            {
                return mLst.Exists(p => p.xPResID == xPResID);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Moves one child a place up or down within a parent's composition by swapping sequence
        /// numbers with its neighbour, then saves and redraws the sheet with that child selected.
        /// It returns false when the parent is absent, has fewer than two children, or the child is
        /// already first in the direction of travel. A child that is not found changes nothing, but
        /// the method still saves, redraws and returns true.
        /// </summary>
        public static bool xUpOrDown(string xPResID, string xCResID, DevExpress.Spreadsheet.IWorkbook xWB,bool MoveUp)
        {
            try
            {
                ResComposition xRC = mLst.Find(p => p.xPResID == xPResID);
                if (xRC == null)
                {
                    return false;
                }

                List<ResQty> xRQ = xRC.xLstResQty.OrderBy(p => p.xSeqNo).ToList();

                if (xRQ.Count < 2)
                {
                    return false;
                }

                // Repeated sequence numbers are first renumbered 0..n-1 in sorted order; otherwise
                // a swap of two equal numbers would not move anything.
                if (xRQ.Count() != xRQ.Select(p => p.xSeqNo).Distinct().Count())
                {
                    for (int I = 0; I < xRQ.Count; I++)
                    {
                        xRQ[I].xSeqNo = I;
                    }
                }

                if (MoveUp == false)
                {
                    // Reversing lets moving down reuse the swap with the previous element. For
                    // example, with A1, B2, C3, moving B down uses the reversed list C3, B2, A1,
                    // swaps B with C, and gives A1, C2, B3.
                    xRQ.Reverse();
                }

                if (xRQ[0].xResID == xCResID)
                {
                    return false;
                }

                for (int I = 1; I < xRQ.Count; I++)
                {
                    if (xRQ[I].xResID == xCResID)
                    {
                        int xSN = xRQ[I].xSeqNo;
                        xRQ[I].xSeqNo = xRQ[I - 1].xSeqNo;
                        xRQ[I - 1].xSeqNo = xSN;
                        break;
                    }
                }

                // The stored list may be in reversed order, but xPopSPSH_ID9_Comp1 sorts by
                // sequence number before drawing.
                xRC.xLstResQty = xRQ;

                xSerialize();

                xPopSPSH_ID9_Comp(xWB, xPResID,xCResID);

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
