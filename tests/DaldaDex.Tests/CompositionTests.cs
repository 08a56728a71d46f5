/*
 * Exercises resource compositions against shared static stores: each test loads data through
 * TestData, then drives ResCompositions, ResRates and Resources through spreadsheets, tree views
 * and text boxes. It checks the resulting sheets, the stored parent-child lists and the rolled-up
 * rates. In the Tiny data, Mortar holds 300 Cement and 1.2 Sand, and Plaster holds 0.02 Mortar and
 * 2 Cement. Cement rates 6 and Sand 400, so Mortar rates 300 × 6 + 1.2 × 400 = 2280. Several tests
 * call xDeserialize after a change to show the change was stored, not only held in memory.
 */
using System.Drawing;
using System.Globalization;
using CQBClasses;
using DaldaDex;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;

namespace DaldaDex.Tests
{
    public class CompositionTests
    {
        /// <summary>
        /// Resource IDs from the Tiny data. The IDs carry their group codes as prefixes: Cement and
        /// Sand fall under 101 and 101101, and the composed items under 110 and 110101, as the
        /// coefficient tree test shows.
        /// </summary>
        const string Cement = "101101101", Sand = "101101102", Mortar = "110101101", Plaster = "110101102", Screed = "110101103";

        /// <summary>
        /// Parses the cell's shown text with the current culture's number style, so group
        /// separators in the display are accepted. Callers therefore compare against values rounded
        /// to two places.
        /// </summary>
        private static double Money(Cell xCell)
        {
            return double.Parse(xCell.DisplayText, NumberStyles.Number, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Fills a new control's document with one parent's composition. Row 0 is a header, the
        /// children follow from row 1 in sequence order, and the row after the last child holds the
        /// item rate.
        /// </summary>
        private static Worksheet CompSheet(string xPResID)
        {
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            ResCompositions.xPopSPSH_ID9_Comp(xSpSh.Document, xPResID, "");
            return xSpSh.ActiveWorksheet;
        }

        /// <summary>
        /// Returns a parent's children as "ID=quantity" in sequence order, or an empty list when
        /// the parent has no composition, so Assert.Empty can check a removed composition.
        /// </summary>
        private static List<string> Children(string xPResID)
        {
            ResComposition xRC = ResCompositions.xGetList().Find(p => p.xPResID == xPResID);
            return xRC == null ? new List<string>() : xRC.xLstResQty.OrderBy(p => p.xSeqNo).Select(p => p.xResID + "=" + p.xQuantity).ToList();
        }

        [Fact]
        public void CompositionSheetShowsEachChildAndTheItemRate()
        {
            // Uses the larger demo data, so the layout is checked against whatever children item
            // 110103102 has rather than fixed numbers.
            TestData.LoadDemo();
            ResComposition xRC = ResCompositions.xGetList().Find(p => p.xPResID == "110103102");
            List<ResQty> xKids = xRC.xLstResQty.OrderBy(p => p.xSeqNo).ToList();

            Worksheet xWS = CompSheet("110103102");

            double xSum = 0;
            for (int i = 0; i < xKids.Count; i++)
            {
                // Uses i + 1 because row 0 is the header. The columns are parent ID, child ID,
                // code, name, quantity (4), unit (5), rate (6) and amount (7).
                Row xRow = xWS.Rows[i + 1];
                Resource xChild = Resources.xGetByID(xKids[i].xResID);
                double xRate = ResRates.xGetResRate(xChild.xID);
                Assert.Equal(new[] { "110103102", xChild.xID, xChild.xCode, xChild.xName, Units.xGetNameFromID(xChild.xUnitID) },
                    new[] { xRow[0].DisplayText, xRow[1].DisplayText, xRow[2].DisplayText, xRow[3].DisplayText, xRow[5].DisplayText });
                Assert.Equal(xKids[i].xQuantity, xRow[4].Value.NumericValue);
                // Each rate and amount is compared after rounding to two places. The sum keeps the
                // unrounded products, so the total is checked against the exact figure, not a sum
                // of displayed amounts.
                Assert.Equal(Math.Round(xRate, 2), Money(xRow[6]));
                Assert.Equal(Math.Round(xRate * xKids[i].xQuantity, 2), Money(xRow[7]));
                xSum += xRate * xKids[i].xQuantity;
            }
            // The total row sits directly under the last child, with the label in column 6, the
            // whole row bold and the sum in column 7.
            Row xTotal = xWS.Rows[xKids.Count + 1];
            Assert.Equal("Item Rate : ", xTotal[6].DisplayText);
            Assert.True(xTotal.Font.Bold);
            Assert.Equal(Math.Round(xSum, 2), Money(xTotal[7]));
            // Keeps the test from passing trivially when every rate is zero.
            Assert.True(xSum > 0);
        }

        [Fact]
        public void RateRollsUpThroughLevelsAndAComposedChildShowsItsItemRate()
        {
            TestData.Tiny();
            // Mortar = 300 × 6 + 1.2 × 400 = 2280, and Plaster = 0.02 × 2280 + 2 × 6 = 45.6 + 12 =
            // 57.6, so rates are taken through composed children at every level.
            Assert.Equal(2280, ResRates.xGetResRate(Mortar), 6);
            Assert.Equal(57.6, ResRates.xGetResRate(Plaster), 6);

            Worksheet xWS = CompSheet(Plaster);
            Assert.Equal(Mortar, xWS.Rows[1][1].DisplayText);
            // Mortar has two children, so its own sheet puts its item rate on row 3. Plaster's
            // sheet must show that same figure as Mortar's rate, in dark blue to mark a composed
            // child.
            Assert.Equal(Money(CompSheet(Mortar).Rows[3][7]), Money(xWS.Rows[1][6]));
            Assert.Equal(Color.DarkBlue, xWS.Rows[1][6].Font.Color);
            // The row 1 amount is 0.02 × 2280 = 45.6; row 3 is Plaster's total after its two
            // children.
            Assert.Equal(45.6, Money(xWS.Rows[1][7]));
            Assert.Equal(57.6, Money(xWS.Rows[3][7]));
        }

        [Fact]
        public void AMissingChildDoesNotHideTheNextAndIsRemovedFromTheComposition()
        {
            TestData.Tiny();
            TreeView xTV = new TreeView();
            Resources.xPopTV(xTV);
            xTV.SelectedNode = TestData.Node(xTV, Cement);
            // Deleting Cement through the resource tree leaves Mortar's composition pointing at a
            // resource that no longer exists.
            Resources.xDelete(xTV);

            Worksheet xWS = CompSheet(Mortar);

            // Sand moves up to row 1 instead of being skipped, and the total follows on row 2 as
            // 1.2 × 400 = 480.
            Assert.Equal(Sand, xWS.Rows[1][1].DisplayText);
            Assert.Equal("Item Rate : ", xWS.Rows[2][6].DisplayText);
            Assert.Equal(480, Money(xWS.Rows[2][7]));
            Assert.Equal(new[] { Sand + "=1.2" }, Children(Mortar));
            // The reload shows the dangling Cement entry was dropped from the stored composition,
            // not only from the sheet.
            ResCompositions.xDeserialize();
            Assert.Equal(new[] { Sand + "=1.2" }, Children(Mortar));
        }

        [Fact]
        public void OnlyResourcesUsedAsAChildAreCoefficientResources()
        {
            TestData.Tiny();
            // Mortar is a child of Plaster, while Plaster and Screed appear in no composition as a
            // child.
            Assert.True(ResCompositions.xCheckIfCRes(Mortar));
            Assert.False(ResCompositions.xCheckIfCRes(Plaster));
            Assert.False(ResCompositions.xCheckIfCRes(Screed));

            TreeView xTV = new TreeView();
            Resources.xPopTV_CRes(xTV);
            // Groups are nested by the three- and six-digit ID prefixes used as node names. Only
            // resources used as a child appear: Cement and Sand under Mortar, and Mortar under
            // Plaster.
            Assert.Equal(new[] { Cement, Sand }, xTV.Nodes["101"].Nodes["101101"].Nodes.Cast<TreeNode>().Select(p => p.Name).ToArray());
            Assert.Equal(new[] { Mortar }, xTV.Nodes["110"].Nodes["110101"].Nodes.Cast<TreeNode>().Select(p => p.Name).ToArray());
        }

        [Fact]
        public void CoefficientSheetListsEveryParentOfAChildAndSavesEditedQuantities()
        {
            TestData.Tiny();
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            ResCompositions.xPopSPSHResFactors(xSpSh.Document, Cement);
            Worksheet xWS = xSpSh.ActiveWorksheet;

            // Cement is a child of Mortar (300) and of Plaster (2), giving two rows under the
            // header. The columns are parent ID, name, unit and quantity.
            Assert.Equal(2, xWS.GetUsedRange().BottomRowIndex);
            Assert.Equal(new[] { Mortar + "|Mortar|CUM|300", Plaster + "|Plaster|SQM|2" }, new[] { 1, 2 }.Select(i =>
                xWS.Rows[i][0].DisplayText + "|" + xWS.Rows[i][1].DisplayText + "|" + xWS.Rows[i][2].DisplayText + "|" + xWS.Rows[i][3].DisplayText).ToArray());

            // Changes Plaster's quantity of Cement; xSaveCompQty2 writes the sheet's quantities
            // back against the given child.
            xWS.Rows[2][3].Value = 2.5;
            ResCompositions.xSaveCompQty2(xWS, Cement);
            ResCompositions.xDeserialize();
            // Mortar keeps its place and its 0.02, while Cement now holds 2.5.
            Assert.Equal(new[] { Mortar + "=0.02", Cement + "=2.5" }, Children(Plaster));
        }

        [Fact]
        public void AddChildByClickStoresTheQuantityOneIfUnreadableOverwritesARepeatAndNeedsResourceNodes()
        {
            TestData.Tiny();
            TreeView xTVP = new TreeView(), xTVC = new TreeView();
            Resources.xPopTV(xTVP);
            Resources.xPopTV(xTVC);
            xTVP.SelectedNode = TestData.Node(xTVP, Screed);
            xTVC.SelectedNode = TestData.Node(xTVC, Sand);

            // 0.75 Sand under Screed rates 0.75 × 400 = 300.
            Assert.True(ResCompositions.xAddByClick(xTVP, xTVC, new TextBox { Text = "0.75" }));
            Assert.Equal(new[] { Sand + "=0.75" }, Children(Screed));
            Assert.Equal(300, ResRates.xGetResRate(Screed), 6);
            // Unreadable text stores the quantity 1, and adding Sand again replaces its entry
            // rather than adding a second one.
            Assert.True(ResCompositions.xAddByClick(xTVP, xTVC, new TextBox { Text = "two" }));
            Assert.Equal(new[] { Sand + "=1" }, Children(Screed));

            // 101101 is a group node, not a resource, so the add is refused and the composition
            // stays as it was.
            xTVC.SelectedNode = TestData.Node(xTVC, "101101");
            Assert.False(ResCompositions.xAddByClick(xTVP, xTVC, new TextBox { Text = "3" }));
            Assert.Equal(new[] { Sand + "=1" }, Children(Screed));
        }

        [Fact]
        public void DeleteAllRemovesTheParentsWholeComposition()
        {
            TestData.Tiny();
            // Only Mortar's own children go. Plaster still lists Mortar, which now rates 0, so
            // Plaster falls to 2 × 6 = 12.
            ResCompositions.xDeleteForPResId(Mortar);

            Assert.Empty(Children(Mortar));
            Assert.Equal(new[] { Mortar + "=0.02", Cement + "=2" }, Children(Plaster));
            Assert.Equal(12, ResRates.xGetResRate(Plaster), 6);
        }

        [Fact]
        public void ChildMovesUpAndDownBySwappingSequenceAndTheEndsStay()
        {
            TestData.Tiny();
            SpreadsheetControl xSpSh = new SpreadsheetControl();

            // Moving Sand up swaps its sequence with Cement's, redraws the given document and puts
            // the active cell on Sand's new row.
            Assert.True(ResCompositions.xUpOrDown(Mortar, Sand, xSpSh.Document, true));
            Assert.Equal(new[] { Sand + "=1.2", Cement + "=300" }, Children(Mortar));
            Assert.Equal(Sand, xSpSh.ActiveWorksheet.Rows[1][1].DisplayText);
            Assert.Equal(1, xSpSh.ActiveCell.RowIndex);

            // Sand is already first and Cement already last, so both moves return false and change
            // nothing. Moving Sand down then restores the first order.
            Assert.False(ResCompositions.xUpOrDown(Mortar, Sand, xSpSh.Document, true));
            Assert.False(ResCompositions.xUpOrDown(Mortar, Cement, xSpSh.Document, false));
            Assert.True(ResCompositions.xUpOrDown(Mortar, Sand, xSpSh.Document, false));
            Assert.Equal(new[] { Cement + "=300", Sand + "=1.2" }, Children(Mortar));
        }

        [Fact]
        public void EditedQuantitiesOnTheCompositionSheetAreSaved()
        {
            TestData.Tiny();
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            ResCompositions.xPopSPSH_ID9_Comp(xSpSh.Document, Mortar, "");
            // The number in the quantity column is saved, while the text "lots" leaves Sand's
            // stored 1.2 unchanged.
            xSpSh.ActiveWorksheet.Rows[1][4].Value = 250;
            xSpSh.ActiveWorksheet.Rows[2][4].Value = "lots";

            ResCompositions.xSaveCompQty1(xSpSh.ActiveWorksheet);

            // The reload shows the edit reached storage.
            ResCompositions.xDeserialize();
            Assert.Equal(new[] { Cement + "=250", Sand + "=1.2" }, Children(Mortar));
        }

        [Fact]
        public void CopyToSeveralReplacesTheirCompositionsAndStaysIndependent()
        {
            TestData.Tiny();
            // Gives Screed an existing composition, so the copy can be seen to replace it rather
            // than merge into it.
            ResCompositions.xAdd(Screed, Sand, 9);

            ResCompositions.xCopyToMultiple(Mortar, new List<string> { Plaster, Screed });
            // This later change to Mortar must not reach the copies, so each target holds its own
            // entries. It also shows that xAdd overwrites an existing quantity.
            ResCompositions.xAdd(Mortar, Cement, 100);

            Assert.Equal(new[] { Cement + "=300", Sand + "=1.2" }, Children(Plaster));
            Assert.Equal(new[] { Cement + "=300", Sand + "=1.2" }, Children(Screed));
            Assert.Equal(new[] { Cement + "=100", Sand + "=1.2" }, Children(Mortar));
        }

        [Fact]
        public void CircularReferenceIsFoundAtAnyDepth()
        {
            TestData.Tiny();
            // Cement lies under Plaster both directly and through Mortar, and a resource paired
            // with itself counts as circular. Screed has no link to Plaster.
            Assert.True(ResCompositions.CircularRefDetected(Cement, Plaster));
            Assert.True(ResCompositions.CircularRefDetected(Sand, Sand));
            Assert.False(ResCompositions.CircularRefDetected(Screed, Plaster));
        }

        [Fact]
        public void TextEditSavesCompositionsAndLeavesACircularRowRedAndUnsaved()
        {
            TestData.Tiny();
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            // Lists every parent-child pair on a sheet named ResComp. Rows 1 to 4 hold the four
            // Tiny pairs, in columns parent ID, parent name, child ID, child name and quantity.
            ResCompositions.xPopEdSpSh(xSpSh);
            Worksheet xWS = xSpSh.Document.Worksheets["ResComp"];
            Assert.Equal(4, xWS.GetUsedRange().BottomRowIndex);
            Assert.Equal("Sand", xWS.Rows[2][3].DisplayText);
            xWS.Rows[2][4].Value = 1.5;
            Row xRow = xWS.Rows[5];
            // Making Plaster a child of Cement would close a loop, since Plaster already holds
            // Cement.
            xRow[0].Value = Cement; xRow[1].Value = "Cement"; xRow[2].Value = Plaster; xRow[3].Value = "Plaster"; xRow[4].Value = 1;

            ResCompositions.xSaveSpSh(xSpSh);

            // The valid quantity edit is saved. The circular row turns red and is skipped, so
            // Cement gets no composition, while the four good rows stay black.
            Assert.Equal(new[] { Cement + "=300", Sand + "=1.5" }, Children(Mortar));
            Assert.Empty(Children(Cement));
            Assert.Equal(Color.Red, xWS.Rows[5].Font.Color);
            Assert.All(Enumerable.Range(1, 4), i => Assert.Equal(Color.Black, xWS.Rows[i].Font.Color));
        }

        [Fact]
        public void RateSheetShowsGreySubgroupRowsWithTheirResourcesAndSavesAnEditedRate()
        {
            TestData.Tiny();
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            // Builds the rate sheet for group 101: each subgroup row is shaded light grey and
            // followed by its resources, with the rate in column 3.
            ResRates.xPopWSForRateByResID3(xSpSh.Document, "101");
            Worksheet xWS = xSpSh.ActiveWorksheet;

            Assert.Equal(new[] { "101101|Basic", Cement + "|Cement", Sand + "|Sand" },
                new[] { 1, 2, 3 }.Select(i => xWS.Rows[i][0].DisplayText + "|" + xWS.Rows[i][1].DisplayText).ToArray());
            Assert.Equal(Color.LightGray, xWS.Rows[1][0].Fill.BackgroundColor);
            Assert.NotEqual(Color.LightGray, xWS.Rows[2][0].Fill.BackgroundColor);
            Assert.Equal(400, xWS.Rows[3][3].Value.NumericValue);

            xWS.Rows[2][3].Value = 6.75;
            // Cement's edited 6.75 is saved, and Sand's unedited 400 comes back unchanged after
            // the reload.
            Resources.xSaveRate(xSpSh.Document);

            Resources.xDeserialize();
            Assert.Equal(6.75, Resources.xGetByID(Cement).xRate);
            Assert.Equal(400, Resources.xGetByID(Sand).xRate);
        }

        [Fact]
        public void ACircularCompositionGivesAFiniteRateThroughTheCallCap()
        {
            TestData.Tiny();
            // Cement now holds Plaster, which holds Cement both directly and through Mortar, so
            // following children alone would never end.
            ResCompositions.xAdd(Cement, Plaster, 1);

            double xRate = ResRates.xGetResRate(Plaster);

            // The rate only needs to be finite and the same on a second call.
            Assert.False(double.IsNaN(xRate) || double.IsInfinity(xRate));
            Assert.Equal(xRate, ResRates.xGetResRate(Plaster));
        }

        [Fact]
        public void SearchByNameListsMatchesAndSelectsThePickInTheChildTree()
        {
            TestData.Tiny();
            TreeView xTVC = new TreeView();
            Resources.xPopTV(xTVC);
            string xText = "AN";

            // Copies a name search: a trimmed, case-insensitive contains. Among the Tiny names,
            // "AN" matches only Sand.
            List<string> xMatches = Resources.xGetList9().FindAll(p => p.xName.ToLower().Contains(xText.ToLower().Trim())).Select(p => p.xName).ToList();
            Assert.Equal(new[] { "Sand" }, xMatches);

            Resource xPick = Resources.xGetByName(xMatches[0]);
            // SelectNode looks up the node by resource ID and makes it the tree's selection.
            BaseFunctions.SelectNode(xTVC, xPick.xID, true);
            Assert.Equal(Sand, xTVC.SelectedNode.Name);
        }
    }
}
