/*
 * Keeps a shared in-memory list of Production records, saved as XML to Production.cqd in the data
 * folder, and shows it in a WinForms TreeView and a DevExpress spreadsheet. Records form two
 * levels by ID length: 3-character IDs are month headers, and 6-character IDs are batches whose
 * first three characters are their month's ID. Each batch holds ResQty lines (resource ID,
 * quantity, sequence number) that are added, edited from the sheet, reordered and removed. The
 * methods that change records call xSerialize right after the change, and lookups read the static
 * list, so xDeserialize should run first. The two file methods show exceptions in a message box,
 * while the other methods catch them silently.
 */
using CQBClasses;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Task = System.Threading.Tasks.Task;


namespace DaldaDex
{
    public class Productions
    {
        /// <summary>
        /// Holds every month header and batch; every other method reads or changes this list, so
        /// the file on disk matches it only after xSerialize runs.
        /// </summary>
        static List<Production> mLst = new();
        public static string mViewID = "", mWFID = "", mResID = "";

        #region File_Operation 

        /// <summary>
        /// Writes the whole list to the file each time, and is called after each change.
        /// </summary>
        internal static void xSerialize()
        {
            try
            {
                string xFNmPath = CQBClasses.BaseVar.DataFolderName + "Production.cqd";
                CQBClasses.BaseFunctions.xXmlSerialize(mLst, xFNmPath);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        public static void xDeserialize()
        {
            try
            {
                string xFNmPath = CQBClasses.BaseVar.DataFolderName + "Production.cqd";
                // A null result becomes an empty list. On an exception the previous list is kept;
                // xXmlDeserialize has kept the unreadable file as Production.cqd.bad.
                mLst = (List<Production>)CQBClasses.BaseFunctions.xXmlDeserialize(mLst, xFNmPath);
                if (mLst == null)
                {
                    mLst = new List<Production>();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Get,Add,Remove

        /// <summary>
        /// Returns false with P set to null when no record has this ID; P keeps the fresh empty
        /// Production only if the search itself throws.
        /// </summary>
        public static bool xGet(string xID6, out Production P)
        {
            P = new Production();
            try
            {
                P = mLst.Find(p => p.xID == xID6);
                if (P == null) { return false; }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Finds the header for the current month, named with the culture's abbreviated month and
        /// four-digit year, or creates and saves one if it is missing.
        /// </summary>
        public static Production Get3()
        {
            try
            {
                string xMonth = DateTime.Now.ToString("MMM-yyyy");

                Production P = mLst.Find(p => p.xID.Length == 3 && p.xName == xMonth);
                if (P == null)
                {
                    int xMaxId = 101;
                    List<Production> xLstX = mLst.FindAll(p => p.xID.Length == 3).ToList();
                    if (xLstX.Count > 0)
                    {
                        // IDs of equal length sort as strings in numeric order, so the highest is
                        // last; for example headers 101 and 102 give 103, and with no headers the
                        // ID is 101.
                        xMaxId = Convert.ToInt32(xLstX.Select(p => p.xID).OrderBy(p => p).Last()) + 1;
                    }

                    P = new Production(xMaxId.ToString(), xMonth, "-", new List<ResQty>());
                    mLst.Add(P);
                    xSerialize();
                }
                return P;
            }
            catch
            {
                // The empty Production returned on failure is not added to the list.
                return new Production();
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes from the batch every line whose resource ID is in a
        /// selected row, saves, and redraws the sheet.
        /// </summary>
        public static void xDelete(string xID6, SpreadsheetControl xSPSH)
        {
            try
            {
                if (MessageBox.Show("You are deleting Composition record. Are you sure ?", "-", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                Production P = mLst.Find(p => p.xID == xID6);
                if (P == null) { return; }

                // Only the first selected range is used; other ranges in a multiple selection are
                // ignored.
                var rng = xSPSH.GetSelectedRanges().ToList()[0];

                for (int i = rng.TopRowIndex; i <= rng.BottomRowIndex; i++)
                {
                    // Column A holds the hidden resource ID written by xPopSpShRow, so rows are
                    // matched by ID, not by position.
                    string xResID = xSPSH.ActiveWorksheet.Rows[i][0].Value.ToString();
                    P.xLstResQty.RemoveAll(p => p.xResID == xResID);
                }

                xSerialize();
                xPopSpSh(xID6, xSPSH, "");
            }
            catch { }
        }

        /// <summary>
        /// Creates a batch under the current month, or returns the existing ID when a batch there
        /// already has the same trimmed name, ignoring case. For example, month 103 with batches
        /// 103101 and 103102 gives 103103, and a month with no batches gives 103101. Returns
        /// "000000" on any exception.
        /// </summary>
        public static string AddBatch(string xName)
        {
            try
            {
                Production P3 = Productions.Get3();
                string xID6 = P3.xID + "101";
                List<Production> xLst = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == P3.xID);

                Production P = xLst.Find(p => p.xName.ToLower() == xName.Trim().ToLower());
                if (P != null) { return P.xID; }

                if (xLst.Count > 0) { xID6 = (Convert.ToInt32(xLst.Select(p => p.xID).OrderBy(p => p).Last()) + 1).ToString(); }

                P = new Production(xID6, xName.Trim(), "-", new List<ResQty>());

                mLst.Add(P);
                xSerialize();

                return P.xID;
            }
            catch { return "000000"; }
        }

        /// <summary>
        /// Uses the same naming and numbering rules as AddBatch, but fills the new batch with
        /// copies of the reference batch's lines. Returns "000000" when the reference ID is not
        /// found, and returns the existing ID without copying when the name is taken.
        /// </summary>
        public static string CopyBatch(string xNewName, string xRefID6)
        {
            try
            {
                Production xRef = mLst.Find(p => p.xID == xRefID6);
                if (xRef == null) { return "000000"; }

                Production P3 = Get3();
                string xID6 = P3.xID + "101";
                List<Production> xLst = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == P3.xID);

                Production P = xLst.Find(p => p.xName.ToLower() == xNewName.Trim().ToLower());
                if (P != null) { return P.xID; }

                if (xLst.Count > 0) { xID6 = (Convert.ToInt32(xLst.Select(p => p.xID).OrderBy(p => p).Last()) + 1).ToString(); }

                // The copy gets a new list of new lines, so changing or removing lines in either
                // batch leaves the other unchanged.
                P = new Production(xID6, xNewName.Trim(), "-", xRef.xLstResQty.Select(p => new ResQty(p)).ToList());

                mLst.Add(P);
                xSerialize();

                return P.xID;
            }
            catch { return "000000"; }
        }

        /// <summary>
        /// Removes every record whose ID equals the argument, so a batch's lines go with it;
        /// records with other IDs are not touched.
        /// </summary>
        public static void DeleteBatch(string xRefID6)
        {
            try
            {
                mLst.RemoveAll(p => p.xID == xRefID6);
                xSerialize();
            }
            catch { }
        }

        /// <summary>
        /// Adds a resource line to a batch, or replaces the line it already has for that resource.
        /// Text that does not parse as a number gives a quantity of 0.
        /// </summary>
        public static void AddRes(string xID6, string xResID9, string xQty)
        {
            try
            {
                Production xPro = mLst.Find(p => p.xID == xID6);
                if (xPro == null) { return; }
                double xQuantity = 0;
                double.TryParse(xQty, out xQuantity);

                // Removing before the sequence number is computed means a re-added resource moves
                // to the end of the order.
                xPro.xLstResQty.RemoveAll(p => p.xResID == xResID9);
                int xSeq = GetResQtySeqNo(xPro.xLstResQty);

                xPro.xLstResQty.Add(new ResQty(xSeq, xResID9, xQuantity));
                xSerialize();
            }
            catch { }
        }

        /// <summary>
        /// Returns one more than the highest sequence number, not the count, so gaps stay: numbers
        /// 1, 2 and 5 give 6. An empty list gives 1.
        /// </summary>
        public static int GetResQtySeqNo(List<ResQty> xLst)
        {
            try
            {
                if (xLst.Count == 0) { return 1; }
                return xLst.Select(p => p.xSeqNo).Max() + 1;
            }
            catch { return 1; }
        }

        #endregion

        #region Update

        /// <summary>
        /// Reads rows 1 through the last used row, skipping header row 0, and copies each numeric
        /// column E value to the line whose resource ID is in column A. Rows that don't parse or
        /// match change nothing. The sheet is not redrawn, so column F keeps its old amounts until
        /// the next xPopSpSh.
        /// </summary>
        public static void UpDateQty(string xID6, SpreadsheetControl SpSh)
        {
            try
            {
                Production xPro = mLst.Find(p => p.xID == xID6);
                if (xPro == null) { return; }
                int xEndLine = SpSh.ActiveWorksheet.GetUsedRange().BottomRowIndex;
                for (int i = 1; i <= xEndLine; i++)
                {
                    Row xRow = SpSh.ActiveWorksheet.Rows[i];
                    double xQ = 0;
                    if (double.TryParse(xRow[4].DisplayText, out xQ))
                    {
                        var X = xPro.xLstResQty.Find(p => p.xResID == xRow[0].DisplayText);
                        if (X != null) { X.xQuantity = xQ; }
                    }
                }
                xSerialize();
            }
            catch { }
        }

        /// <summary>
        /// Moves the line in the active cell's row; text in column A that is not 9 characters long,
        /// such as the header, is ignored. It then redraws the sheet with the moved row selected.
        /// </summary>
        public static void MoveUpDown(string xID6, SpreadsheetControl SpSh, bool MoveUp)
        {
            try
            {
                Production xPro = mLst.Find(p => p.xID == xID6);
                if (xPro == null) { return; }

                int xIndx = SpSh.ActiveCell.RowIndex;
                string xResID = SpSh.ActiveWorksheet.Rows[xIndx][0].DisplayText;
                if (xResID.Length != 9) { return; }

                UpOrDown(xPro.xLstResQty, xResID, MoveUp);
                xPopSpSh(xID6, SpSh, xResID);
            }
            catch { }
        }

        /// <summary>
        /// Swaps the target's sequence number with its neighbour in sorted order. For example, A=1,
        /// B=2, C=3 with C moved up gives C=2, B=3. If any numbers repeat, the lines are first
        /// renumbered 1..n in their list order.
        /// </summary>
        public static void UpOrDown(List<ResQty> xLst, string xID9, bool MoveUp)
        {
            try
            {
                if (xLst.Count < 2) { return; }

                if (xLst.Count() != xLst.Select(p => p.xSeqNo).Distinct().ToList().Count())
                {
                    for (int i = 0; i < xLst.Count(); i++)
                    {
                        xLst[i].xSeqNo = i + 1;
                    }
                }

                // The sorted list is new but holds the same ResQty objects, so the swaps below
                // change the caller's lines while their list order stays as it was.
                xLst = xLst.OrderBy(p => p.xSeqNo).ToList();

                // Reversing turns a move down into the same swap with the previous element.
                if (!MoveUp) { xLst.Reverse(); }


                // A line already at the top, or at the bottom when moving down, stays put and
                // nothing is saved.
                if (xLst[0].xResID == xID9) { return; }

                for (int i = 1; i < xLst.Count; i++)
                {
                    if (xLst[i].xResID == xID9)
                    {
                        int x1 = xLst[i].xSeqNo;
                        xLst[i].xSeqNo = xLst[i - 1].xSeqNo;
                        xLst[i - 1].xSeqNo = x1;
                    }
                }

                xSerialize();
            }
            catch { }
        }

        #endregion

        #region Popuate

        /// <summary>
        /// Makes the sheet named Production active and clears its used range. The header and
        /// formatting are written only when at least one record exists.
        /// </summary>
        public static void xPopSpShHeader(SpreadsheetControl SpSh)
        {
            try
            {
                DevExp.CheckWSExists(SpSh.Document, "Production");
                Worksheet xWSheet = SpSh.Document.Worksheets["Production"];
                SpSh.Document.Worksheets.ActiveWorksheet = xWSheet;
                xWSheet.GetUsedRange().Clear();
                if (mLst.Count == 0) { return; }

                int xLnNo = 0;
                Row xRow = xWSheet.Rows[xLnNo];
                xRow.Font.Bold = true;
                xRow[0].Value = "xResID";
                xRow[1].Value = "Name";
                xRow[2].Value = "Unit";
                xRow[3].Value = "Rate";
                xRow[4].Value = "Quantity";
                xRow[5].Value = "Amount";

                xWSheet.DefaultColumnWidth = 300;
                // Column A holds the resource ID used for matching but stays hidden; the white
                // column E marks the quantity as the cell to edit.
                xWSheet.Columns[0].Visible = false;
                xWSheet.Columns[1].Width = 600;
                xWSheet.Cells.FillColor = System.Drawing.Color.FromArgb(240, 240, 240);
                xWSheet.Columns[4].FillColor = System.Drawing.Color.White;

                xWSheet.Cells.Borders.SetAllBorders(System.Drawing.Color.LightGray, DevExpress.Spreadsheet.BorderLineStyle.Thin);

                xWSheet.FreezeRows(0);
            }
            catch { }
        }

        /// <summary>
        /// Writes one line: rate and amount are rounded to 2 places, but the amount uses the
        /// unrounded rate, so a rate of 1.234 and quantity 10 show 1.23 and 12.34.
        /// </summary>
        public static void xPopSpShRow(Row xRow, Resource R, double xQuantity)
        {
            try
            {
                xRow[0].Value = R.xID;
                xRow[1].Value = R.xName;
                xRow[2].Value = Units.xGetByID(R.xUnitID).xName;

                var xRate = ResRates.xGetResRate(R.xID);
                xRow[3].Value = Math.Round(xRate, 2);
                xRow[4].Value = xQuantity;
                xRow[5].Value = Math.Round(xQuantity * xRate, 2);
            }
            catch { }
        }

        /// <summary>
        /// Redraws the batch in sequence order from row 1. Lines whose resource is not found get no
        /// row, so the rows stay contiguous. The row whose ID equals xSelID9 is selected.
        /// </summary>
        public static void xPopSpSh(string xID6, SpreadsheetControl SpSh, string xSelID9)
        {
            try
            {
                Production xPro = mLst.Find(p => p.xID == xID6);
                if (xPro == null) { return; }

                List<ResQty> xLst = xPro.xLstResQty.OrderBy(p => p.xSeqNo).ToList();

                int xLnNo = 0;
                SpSh.BeginUpdate();
                xPopSpShHeader(SpSh);
                Worksheet xWSheet = SpSh.Document.Worksheets["Production"];
                for (int i = 0; i < xLst.Count; i++)
                {
                    Resource R = new Resource();
                    if (Resources.xGetByID(xLst[i].xResID, out R))
                    {
                        xLnNo++;

                        Row xWRow = xWSheet.Rows[xLnNo];
                        xPopSpShRow(xWRow, R, xLst[i].xQuantity);

                        if (R.xID == xSelID9) { SpSh.Selection = xWRow; }
                    }
                }
            }
            catch { }
            finally { SpSh.EndUpdate(); }
        }

        /// <summary>
        /// Rebuilds the tree with one node per month and its batches as children, both keyed by ID.
        /// A node is selected only when xSelId6 has 6 characters.
        /// </summary>
        public static void xPopTV(TreeView TV, string xSelId6)
        {
            try
            {
                TV.Nodes.Clear();
                List<Production> xLst3 = mLst.FindAll(p => p.xID.Length == 3);

                for (int i = 0; i < xLst3.Count; i++)
                {
                    TreeNode X = TV.Nodes.Add(xLst3[i].xID, xLst3[i].xName);
                    List<Production> xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xLst3[i].xID);
                    for (int j = 0; j < xLst6.Count; j++)
                    {
                        X.Nodes.Add(xLst6[j].xID, xLst6[j].xName);
                    }
                }

                if (xSelId6.Length != 6) { return; }

                BaseFunctions.SelectNode(TV, xSelId6, false);
            }
            catch { }
        }


        #endregion
    }
}
