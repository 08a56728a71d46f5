/*
 * Works out resource rates and fills spreadsheet grids of rates. xGetResRate starts a recursive
 * walk: a resource with a non-empty composition costs the sum of each component's quantity times
 * that component's own computed rate, and any other resource costs its stored xRate. The static
 * mCounter is shared by the whole walk and caps it. The two xPopWS methods clear the active
 * worksheet, write a bold frozen header (ID, Resource, Unit, Rate) with a hidden ID column, and
 * then list resources, either grouped under parent rows or as a flat list.
 */
using System.Collections.Generic;
using System.Linq;
using CQBClasses;
using DevExpress.Spreadsheet;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaldaDex {

    public class ResRates {
        /// <summary>
        /// Counts every xxGetResRate call since the last reset, not the depth, so a wide tree uses
        /// the budget as fast as a deep one.
        /// </summary>
        static int mCounter;

        public static double xGetResRate(string xResID)
        {
            try
            {
                // The reset gives each top-level request a fresh budget, while direct calls to
                // xxGetResRate go on from the old count.
                mCounter = 0;
                return xxGetResRate(xResID);
            }
            catch { return 0; }
        }

        public static double xxGetResRate(string xResID)
        {
            try
            {
                mCounter++;
                // Past 99 calls, each further component adds 0, so a cycle or a very large tree
                // gives a partial sum instead of endless recursion.
                if (mCounter > 99) { return 0; }

                double tRate = 0;
                Resource tResource = new Resource();
                // An unknown ID adds nothing to the parent's total.
                if (!Resources.xGetByID(xResID, out tResource)) { return 0; }

                ResComposition tResComposition = ResCompositions.xGetList().Find(p => p.xPResID == xResID);
                // A leaf is a resource with no composition or an empty one, and it uses its stored
                // rate.
                if (tResComposition == null || tResComposition.xLstResQty.Count == 0) { return tResource.xRate; }
                var lst = tResComposition.xLstResQty;
                for (int i = 0; i < lst.Count; i++)
                {
                    // Example: components 2 × A (rate 10) and 3 × B (rate 4) give 2·10 + 3·4 = 32.
                    tRate += lst[i].xQuantity * xxGetResRate(lst[i].xResID);
                }
                return tRate;
            }
            catch { return 0; }
        }

        public static void xPopWSForRateByResID3(IWorkbook xWB, string xResID3)
        {
            try
            {
                xWB.BeginUpdate();
                Worksheet tWS = xWB.Worksheets.ActiveWorksheet;
                tWS.GetUsedRange().Clear();
                DevExp.CheckWBStyle(xWB, "BOLD");
                tWS.Rows[0].Style = xWB.Styles["BOLD"];
                tWS.FreezeRows(0);

                Row tRowHeader = tWS.Rows[0];
                tRowHeader[0].Value = "xResID";
                tRowHeader[1].Value = "Resource";
                tRowHeader[2].Value = "Unit";
                tRowHeader[3].Value = "Rate";

                tWS.Columns[0].Visible = false;
                tWS.Columns[1].Width = 800;
                tWS.Columns[2].Width = 300;
                tWS.Columns[3].Width = 300;

                tWS.Cells.FillColor = Color.FromArgb(240, 240, 240);
                tWS.Columns[3].FillColor = Color.White;
                tWS.Cells.Borders.SetAllBorders(Color.LightGray, BorderLineStyle.Thin);

                int tRow = 0;
                // Each resource here is followed by its own sorted children from xGetList9.
                List<Resource> tLstResource = Resources.xGetList6(xResID3).OrderBy(p => p.xID).ToList();
                for (int i = 0; i < tLstResource.Count; i++)
                {
                    bool tPobj = false;
                    List<Resource> tLstResourceP = Resources.xGetList9(tLstResource[i].xID).OrderBy(p => p.xID).ToList();
                    for (int j = 0; j < tLstResourceP.Count; j++)
                    {
                        // The parent row is written only just before its first child, so a parent
                        // with no children never appears on the sheet.
                        if (!tPobj)
                        {
                            // Rows start at 1 because row 0 holds the header, and tRow is shared
                            // by parent and child rows.
                            tRow++;
                            Row tRowP = tWS.Rows[tRow];
                            tRowP[0].Value = tLstResource[i].xID;
                            tRowP[1].Value = tLstResource[i].xName;
                            tRowP[2].Value = Units.xGetNameFromID(tLstResource[i].xUnitID);
                            tRowP[3].Value = tLstResource[i].xRate;
                            // The gray fill on A:D marks parent rows apart from their children.
                            tWS.Rows[tRow]["A:D"].Fill.BackgroundColor = Color.LightGray;
                            tPobj = true;
                        }

                        tRow++;
                        Row tRowCh = tWS.Rows[tRow];
                        tRowCh[0].Value = tLstResourceP[j].xID;
                        tRowCh[1].Value = tLstResourceP[j].xName;
                        tRowCh[2].Value = Units.xGetNameFromID(tLstResourceP[j].xUnitID);
                        tRowCh[3].Value = tLstResourceP[j].xRate;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // EndUpdate runs in finally, so it matches BeginUpdate even after an error is
                // shown.
                xWB.EndUpdate();
            }
        }

        public static void xPopWSForRateByResID6(IWorkbook xWB, string xResID6)
        {
            try
            {
                xWB.BeginUpdate();
                Worksheet tWS = xWB.Worksheets.ActiveWorksheet;
                tWS.GetUsedRange().Clear();
                DevExp.CheckWBStyle(xWB, "BOLD");
                tWS.Rows[0].Style = xWB.Styles["BOLD"];
                tWS.FreezeRows(0);

                Row tRowHeader = tWS.Rows[0];
                tRowHeader[0].Value = "xResID";
                tRowHeader[1].Value = "Resource";
                tRowHeader[2].Value = "Unit";
                tRowHeader[3].Value = "Rate";

                tWS.Columns[0].Visible = false;
                tWS.Columns[1].Width = 800;
                tWS.Columns[2].Width = 300;
                tWS.Columns[3].Width = 300;

                tWS.Cells.FillColor = Color.FromArgb(240, 240, 240);
                tWS.Columns[3].FillColor = Color.White;
                tWS.Cells.Borders.SetAllBorders(Color.LightGray, BorderLineStyle.Thin);

                int tRow = 0;
                // Same layout as the grouped sheet, but this one lists the resources from
                // xGetList9 flat, sorted by ID, with no parent rows.
                List<Resource> tLstResource = Resources.xGetList9(xResID6).OrderBy(p => p.xID).ToList();
                for (int i = 0; i < tLstResource.Count; i++)
                {
                    tRow++;
                    Row tRowP = tWS.Rows[tRow];
                    tRowP[0].Value = tLstResource[i].xID;
                    tRowP[1].Value = tLstResource[i].xName;
                    tRowP[2].Value = Units.xGetNameFromID(tLstResource[i].xUnitID);
                    tRowP[3].Value = tLstResource[i].xRate;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                xWB.EndUpdate();
            }
        }
    }
}
