/*
 * Checks production batches and the breakdown of their resources. Batches are made and edited
 * through Productions, expanded by CalcResQty.Calculate into rows of cumulated quantities, and
 * shown on the main window's private Resource Requirement views, reached by reflection. Most tests
 * start from HandBatch: 10 Plaster and 2 Mortar on the Tiny data, whose figures are worked by hand
 * so every sheet can be checked exactly. The batch costs 576 + 4560 = 5136, and the detail and
 * summary views must give the same total. Tests run Calculate before opening those views.
 */
using System.Reflection;
using CQBClasses;
using DaldaDex;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;

namespace DaldaDex.Tests
{
    public class ProductionTests
    {
        /// <summary>
        /// Plaster holds 0.02 Mortar and 2 Cement, and Mortar holds 300 Cement and 1.2 Sand; Cement
        /// rates 6 and Sand 400.
        /// </summary>
        const string Cement = "101101101", Sand = "101101102", Mortar = "110101101", Plaster = "110101102";

        /// <summary>
        /// Returns a batch's lines as "ID=quantity" in sequence order. The result of xGet is not
        /// checked, so the batch must exist.
        /// </summary>
        private static List<string> Lines(string xBatchID)
        {
            Productions.xGet(xBatchID, out Production xBatch);
            return xBatch.xLstResQty.OrderBy(p => p.xSeqNo).Select(p => p.xResID + "=" + p.xQuantity).ToList();
        }

        // Runs a private Resource Requirement view of a new, unshown main window on the batch and
        // hands its sheet (SpShResReq) to the checks.
        private static void ResReq(string xMethod, string xBatchID, Action<Worksheet> xCheck)
        {
            using (frmRAMain xForm = new frmRAMain())
            {
                // Reflection finds these members by name, so a renamed view method or sheet field
                // makes GetMethod or GetField return null and the test fails here.
                typeof(frmRAMain).GetMethod(xMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(xForm, new object[] { xBatchID });
                SpreadsheetControl xSpSh = (SpreadsheetControl)typeof(frmRAMain).GetField("SpShResReq", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(xForm);
                xCheck(xSpSh.ActiveWorksheet);
            }
        }

        /// <summary>
        /// Joins the first xCols shown cells of a row with "|", so one string compares a whole row.
        /// </summary>
        private static string RowText(Worksheet xWS, int xRow, int xCols)
        {
            return string.Join("|", Enumerable.Range(0, xCols).Select(i => xWS.Rows[xRow][i].DisplayText));
        }

        // Plaster 10 and Mortar 2, worked out by hand below.
        private static string HandBatch()
        {
            TestData.Tiny();
            // Quantities are passed as text, the way an input box would supply them.
            string xBatchID = Productions.AddBatch("Hand");
            Productions.AddRes(xBatchID, Plaster, "10");
            Productions.AddRes(xBatchID, Mortar, "2");
            return xBatchID;
        }

        [Fact]
        public void BatchesAreAddedUnderTheCurrentMonthCopiedAndDeleted()
        {
            // Starts from an empty folder, so month and batch numbering begin at their first IDs.
            TestData.NewFolder();

            // Batches are numbered 101101, 101102 under month group 101, which is named after the
            // current month.
            Assert.Equal("101101", Productions.AddBatch("Week 1"));
            Assert.Equal("101102", Productions.AddBatch("Week 2"));
            // Names are matched after trimming and ignoring case, so the existing batch's ID comes
            // back instead of a new one.
            Assert.Equal("101101", Productions.AddBatch(" WEEK 1 "));
            Assert.True(Productions.xGet("101", out Production xMonth));
            Assert.Equal(DateTime.Now.ToString("MMM-yyyy"), xMonth.xName);
            Productions.AddRes("101101", "110101101", "4");

            // The copy takes the next free number and repeats the source's lines.
            string xCopy = Productions.CopyBatch("Week 3", "101101");
            Assert.Equal("101103", xCopy);
            Assert.Equal(new[] { "110101101=4" }, Lines(xCopy));

            Productions.DeleteBatch("101102");
            // The reload shows that both the deletion and the copy were stored.
            Productions.xDeserialize();
            Assert.False(Productions.xGet("101102", out _));
            Assert.True(Productions.xGet("101103", out _));
        }

        [Fact]
        public void ACopiedBatchsLinesChangeIndependentlyOfTheSource()
        {
            string xBatchID = HandBatch();
            string xCopy = Productions.CopyBatch("Copy", xBatchID);
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            Productions.xPopSpSh(xCopy, xSpSh, "");
            // Edits Plaster's quantity on the copy's sheet only. Saving it and adding a line must
            // leave the source's lines untouched.
            xSpSh.ActiveWorksheet.Rows[1][4].Value = 99;

            Productions.UpDateQty(xCopy, xSpSh);
            Productions.AddRes(xCopy, Sand, "1");

            Assert.Equal(new[] { Plaster + "=99", Mortar + "=2", Sand + "=1" }, Lines(xCopy));
            Assert.Equal(new[] { Plaster + "=10", Mortar + "=2" }, Lines(xBatchID));
        }

        [Fact]
        public void BatchSheetShowsRateAndAmountAndSavesEditedQuantities()
        {
            string xBatchID = HandBatch();
            SpreadsheetControl xSpSh = new SpreadsheetControl();

            Productions.xPopSpSh(xBatchID, xSpSh, "");
            Worksheet xWS = xSpSh.ActiveWorksheet;
            // Columns are ID, name, unit, rate, quantity and amount: 57.6 × 10 = 576 and 2280 × 2
            // = 4560.
            Assert.Equal(Plaster + "|Plaster|SQM|57.6|10|576", RowText(xWS, 1, 6));
            Assert.Equal(Mortar + "|Mortar|CUM|2280|2|4560", RowText(xWS, 2, 6));

            xWS.Rows[2][4].Value = 3;
            Productions.UpDateQty(xBatchID, xSpSh);
            Assert.Equal(new[] { Plaster + "=10", Mortar + "=3" }, Lines(xBatchID));
        }

        [Fact]
        public void ReAddingAResourceMovesItLastAndAnUnreadableQuantityIsZero()
        {
            string xBatchID = HandBatch();

            // Adding Plaster again moves it to the end, and "many" is read as 0.
            Productions.AddRes(xBatchID, Plaster, "many");

            Assert.Equal(new[] { Mortar + "=2", Plaster + "=0" }, Lines(xBatchID));
        }

        [Fact]
        public void SelectedSheetLineMovesUpAndTheTopLineStays()
        {
            string xBatchID = HandBatch();
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            Productions.xPopSpSh(xBatchID, xSpSh, "");

            // Row 2 is Mortar's line; the selection tells MoveUpDown which line to move.
            xSpSh.Selection = xSpSh.ActiveWorksheet.Rows[2];
            Productions.MoveUpDown(xBatchID, xSpSh, true);
            Assert.Equal(new[] { Mortar + "=2", Plaster + "=10" }, Lines(xBatchID));
            Assert.Equal(Mortar, xSpSh.ActiveWorksheet.Rows[1][0].DisplayText);
            Assert.Equal(1, xSpSh.ActiveCell.RowIndex);

            // Mortar is now on top, so moving it up again changes nothing. Selecting header row 0
            // and moving down also leaves the order as it is.
            Productions.MoveUpDown(xBatchID, xSpSh, true);
            xSpSh.Selection = xSpSh.ActiveWorksheet.Rows[0];
            Productions.MoveUpDown(xBatchID, xSpSh, false);
            Assert.Equal(new[] { Mortar + "=2", Plaster + "=10" }, Lines(xBatchID));
        }

        [Fact]
        public void UpOrDownSwapsNeighbourSeqNosAndRenumbersDuplicates()
        {
            // All three lines share sequence 5, so they are renumbered 1, 2, 3 in list order, and
            // moving C up then swaps it with B, giving 1, 3, 2. B now holds 3, the last place, so
            // moving it down does nothing.
            List<ResQty> xLst = new List<ResQty> { new ResQty(5, "A", 1), new ResQty(5, "B", 1), new ResQty(5, "C", 1) };

            Productions.UpOrDown(xLst, "C", true);
            Assert.Equal(new[] { 1, 3, 2 }, xLst.Select(p => p.xSeqNo).ToArray());
            Productions.UpOrDown(xLst, "B", false);
            Assert.Equal(new[] { 1, 3, 2 }, xLst.Select(p => p.xSeqNo).ToArray());
        }

        [Fact]
        public void CalculateBreaksTheBatchDownWithCumulatedQuantities()
        {
            string xBatchID = HandBatch();

            List<ResPCQty> xLst = CalcResQty.Calculate(xBatchID);

            // The top rows get IDs 101 and 102, and each child row adds three digits to its parent
            // row's ID. xMF is the quantity per unit of the parent, and quantities multiply down
            // the levels: 0.02 × 10 = 0.2 Mortar, then 300 × 0.2 = 60 Cement and 1.2 × 0.2 = 0.24
            // Sand. xLast is true for rows with nothing composed below.
            Assert.Equal(new[] {
                "101|-|Plaster|1|10|False", "102|-|Mortar|1|2|False",
                "101101|Plaster|Mortar|0.02|0.2|False", "101102|Plaster|Cement|2|20|True",
                "102101|Mortar|Cement|300|600|True", "102102|Mortar|Sand|1.2|2.4|True",
                "101101101|Mortar|Cement|300|60|True", "101101102|Mortar|Sand|1.2|0.24|True" },
                xLst.Select(p => p.xID + "|" + Resources.xGetNameFromID(p.xPResID) + "|" + Resources.xGetNameFromID(p.xCResID) + "|" +
                    p.xMF + "|" + Math.Round(p.xCQuantity, 6) + "|" + p.xLast).ToArray());
            // Every row is marked calculated, and all eight rows survive a reload, so Calculate
            // stores its result on the batch.
            Assert.All(xLst, p => Assert.True(p.xCalculated));
            Productions.xDeserialize();
            Productions.xGet(xBatchID, out Production xBatch);
            Assert.Equal(8, xBatch.xLstPCResQty.Count);
        }

        [Fact]
        public void ADeepCompositionGivesEveryRowItsOwnIdAndTheDetailsReachTheLastLevel()
        {
            // Eight levels, each holding the next level and Sand; the last holds Sand and Cement.
            TestData.Tiny();
            // Gives the levels IDs 110101111 to 110101118, in the same group as Mortar.
            List<Resource> xLevels = Enumerable.Range(1, 8).Select(i => new Resource("110101" + (110 + i), "L" + i, "Level " + i, "Level " + i, "121101", 0)).ToList();
            Resources.AddRange(Resources.xGetListAll().Concat(xLevels).ToList());
            for (int i = 0; i < 7; i++) { ResCompositions.xAdd(xLevels[i].xID, xLevels[i + 1].xID, 1); ResCompositions.xAdd(xLevels[i].xID, Sand, 1); }
            ResCompositions.xAdd(xLevels[7].xID, Sand, 1);
            ResCompositions.xAdd(xLevels[7].xID, Cement, 1);
            string xBatchID = Productions.AddBatch("Deep");
            Productions.AddRes(xBatchID, xLevels[0].xID, "1");

            List<ResPCQty> xLst = CalcResQty.Calculate(xBatchID);

            // One top row plus two children for each of the eight levels gives 1 + 8 × 2 = 17
            // rows, each with a distinct non-empty ID even nine levels down.
            Assert.Equal(17, xLst.Count);
            Assert.Equal(17, xLst.Select(p => p.xID).Where(p => p != "").Distinct().Count());
            // The last used row of the detail view must be Cement, the last child of Level 8, so
            // the listing reaches the deepest level.
            ResReq("PopResReqInDetail", xBatchID, xWS => Assert.Equal("Cement", xWS.Rows[xWS.GetUsedRange().BottomRowIndex][1].DisplayText));
        }

        [Fact]
        public void HandWorkedBatchGivesTheSameDetailsSummaryAndBatchTotal()
        {
            string xBatchID = HandBatch();
            CalcResQty.Calculate(xBatchID);

            // Plaster 10: 0.2 Mortar (60 Cement, 0.24 Sand) and 20 Cement; Mortar 2: 600 Cement, 2.4 Sand.
            ResReq("PopResReqInDetail", xBatchID, xWS =>
            {
                // Each parent gets a header row with its total quantity and unit, followed by its
                // children with quantity per unit, total quantity, unit, rate and amount.
                Assert.Equal("101|Plaster||10|SQM", RowText(xWS, 1, 5));
                // A composed child shows rate and amount 0 and a *** mark. Its cost is counted
                // only through its own block, on rows 5 to 7.
                Assert.Equal("101101|Mortar|0.02|0.2|CUM|0|0|***", RowText(xWS, 2, 8));
                Assert.Equal("101102|Cement|2|20|Kg|6|120", RowText(xWS, 3, 7));
                Assert.Equal("101101|Mortar||0.2|CUM", RowText(xWS, 5, 5));
                Assert.Equal("101101101|Cement|300|60|Kg|6|360", RowText(xWS, 6, 7));
                Assert.Equal("101101102|Sand|1.2|0.24|MT|400|96", RowText(xWS, 7, 7));
                Assert.Equal("102|Mortar||2|CUM", RowText(xWS, 9, 5));
                Assert.Equal("102101|Cement|300|600|Kg|6|3600", RowText(xWS, 10, 7));
                Assert.Equal("102102|Sand|1.2|2.4|MT|400|960", RowText(xWS, 11, 7));
                // 120 + 360 + 96 + 3600 + 960 = 5136, matching the batch total.
                Assert.Equal(5136, Enumerable.Range(1, 11).Sum(i => xWS.Rows[i][6].Value.NumericValue), 6);
            });
            ResReq("PopResReqSummary", xBatchID, xWS =>
            {
                // The summary merges each basic resource across the breakdown: Cement 20 + 60 +
                // 600 = 680 at 6 gives 4080, and Sand 0.24 + 2.4 = 2.64 at 400 gives 1056.
                // Together they make 5136 again.
                Assert.Equal(2, xWS.GetUsedRange().BottomRowIndex);
                Assert.Equal(new[] { Cement, "Cement", "Kg", "6" }, new[] { 0, 1, 3, 4 }.Select(i => xWS.Rows[1][i].DisplayText).ToArray());
                Assert.Equal(680, xWS.Rows[1][2].Value.NumericValue, 6);
                Assert.Equal(4080, xWS.Rows[1][5].Value.NumericValue, 6);
                Assert.Equal(2.64, xWS.Rows[2][2].Value.NumericValue, 6);
                Assert.Equal(400, xWS.Rows[2][4].Value.NumericValue);
                Assert.Equal(1056, xWS.Rows[2][5].Value.NumericValue, 6);
            });
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            Productions.xPopSpSh(xBatchID, xSpSh, "");
            // The batch sheet's amounts, 576 + 4560, give the same 5136.
            Assert.Equal(5136, xSpSh.ActiveWorksheet.Rows[1][5].Value.NumericValue + xSpSh.ActiveWorksheet.Rows[2][5].Value.NumericValue, 6);
        }

        [Fact]
        public void SummaryRatesStayAfterTheRateCallCounterWasUsedUp()
        {
            string xBatchID = HandBatch();
            CalcResQty.Calculate(xBatchID);
            // After 100 calls the next xxGetResRate returns 0, yet the summary must still show the
            // real rates 6 and 400.
            for (int i = 0; i < 100; i++) { ResRates.xxGetResRate(Cement); }
            Assert.Equal(0, ResRates.xxGetResRate(Cement));

            ResReq("PopResReqSummary", xBatchID, xWS =>
            {
                Assert.Equal(6, xWS.Rows[1][4].Value.NumericValue);
                Assert.Equal(400, xWS.Rows[2][4].Value.NumericValue);
            });
        }
    }
}
