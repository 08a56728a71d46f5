/*
 * Tests the units and resources tabs through the same static stores and WinForms and DevExpress
 * controls those tabs use. The tests cover adding, updating and deleting in the trees, how new IDs
 * are chosen, moving items up and down, CSV round trips, and saving edits typed into a
 * spreadsheet. Each test starts from TestData.NewFolder, LoadDemo or Tiny. The helpers turn the
 * catalogue or a tree into lists of strings, so a state before an action can be compared with the
 * state after it. Worksheets keep a header in row 0, which is why the row helpers start at row 1.
 */
using System.Drawing;
using CQBClasses;
using DaldaDex;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;

namespace DaldaDex.Tests
{
    public class UnitsResourcesTests
    {
        // Group, subgroup and item rows as the Resources tab shows them: ID, code, name, unit name, rate.
        // Outer spaces are left out: ReadFile trims fields, as the demo has names ending in a space.
        private static List<string> Catalogue(Func<Resource, bool> xWhere)
        {
            // IDs of 3, 6 and 9 characters are groups, subgroups and items; IDs of any other
            // length are skipped. Sorting by ID makes the list independent of SeqNo. The unit is
            // compared by name, so a unit that is read back still matches.
            return Resources.xGetListAll().Where(p => (p.xID.Length == 3 || p.xID.Length == 6 || p.xID.Length == 9) && xWhere(p))
                .OrderBy(p => p.xID).Select(p => p.xID + "|" + p.xCode.Trim() + "|" + p.xName.Trim() + "|" + Units.xGetNameFromID(p.xUnitID) + "|" + p.xRate).ToList();
        }

        /// <summary>
        /// Walks exactly three levels and records node names, which are IDs, in the order shown.
        /// Unlike Catalogue, this captures the SeqNo-driven display order.
        /// </summary>
        private static List<string> TreeOrder(TreeView xTV)
        {
            List<string> xLst = new List<string>();
            foreach (TreeNode x3 in xTV.Nodes)
            {
                xLst.Add(x3.Name);
                foreach (TreeNode x6 in x3.Nodes)
                {
                    xLst.Add(x6.Name);
                    xLst.AddRange(x6.Nodes.Cast<TreeNode>().Select(p => p.Name));
                }
            }
            return xLst;
        }

        private static int RowOf(Worksheet xWS, string xID)
        {
            // Skips the header row and returns the first row whose first column shows the ID, or
            // -1 if no row does.
            for (int i = 1; i <= xWS.GetUsedRange().BottomRowIndex; i++) { if (xWS.Rows[i][0].DisplayText == xID) { return i; } }
            return -1;
        }

        private static void AddRow(Worksheet xWS, params CellValue[] xValues)
        {
            // Appends just below the last used row. Each call grows the used range, so calls made
            // one after another stack their rows. Value i goes into column i.
            Row xRow = xWS.Rows[xWS.GetUsedRange().BottomRowIndex + 1];
            for (int i = 0; i < xValues.Length; i++) { xRow[i].Value = xValues[i]; }
        }

        [Fact]
        public void UnitsTabAddsCategoryAndUnitUpdatesFillsBoxesAndDeletes()
        {
            TestData.NewFolder();
            TreeView xTV = new TreeView();
            TextBox xName = new TextBox(), xDesc = new TextBox();
            Units.xPopTV(xTV);

            xName.Text = "Energy"; xDesc.Text = "";
            // Nothing is selected, and a new category is expected to take ID 132 with the default
            // units. A blank description takes the name.
            Units.xAddClick3(xTV, xName, xDesc);
            Assert.Equal("132", xTV.SelectedNode.Name);
            Assert.Equal("Energy", Units.xGetByID("132").xDescription);

            xName.Text = "kWh"; xDesc.Text = "Kilowatt hour";
            // The new category is still selected, so its first unit gets suffix 101.
            Units.xAddClick6(xTV, xName, xDesc);
            Assert.Equal("132101", xTV.SelectedNode.Name);
            Assert.Equal("kWh", xTV.Nodes["132"].Nodes["132101"].Text);

            xName.Text = "KWH"; xDesc.Text = "";
            // Updating with a blank description copies the name into the description too.
            Units.xUpdateClick(xTV, xName, xDesc);
            Assert.Equal("KWH", Units.xGetNameFromID("132101"));
            Assert.Equal("KWH", Units.xGetByID("132101").xDescription);

            xTV.SelectedNode = TestData.Node(xTV, "121101");
            // xPopInRev fills the boxes from the selected tree node.
            Units.xPopInRev(xTV, xName, xDesc);
            Assert.Equal("Kg", xName.Text);
            Assert.Equal("Kilo Gram", xDesc.Text);

            xTV.SelectedNode = TestData.Node(xTV, "132101");
            Units.xDeleteClick(xTV);
            Assert.False(Units.IDExists("132101"));
            Assert.Empty(xTV.Nodes["132"].Nodes);
        }

        [Fact]
        public void UnitUnderAUnitNodeJoinsItsCategoryAndDeletingACategoryTakesItsUnits()
        {
            TestData.NewFolder();
            TreeView xTV = new TreeView();
            Units.xPopTV(xTV);
            xTV.SelectedNode = TestData.Node(xTV, "121102");

            // When a unit node is selected, the new unit joins that unit's category and takes the
            // next number after its highest sibling, so 121102 leads to 121103.
            Units.xAddClick6(xTV, new TextBox { Text = "Quintal" }, new TextBox());
            Assert.Equal("121103", xTV.SelectedNode.Name);

            xTV.SelectedNode = TestData.Node(xTV, "121");
            // Deleting a category removes every unit under it and leaves other categories alone.
            Units.xDeleteClick(xTV);
            Assert.DoesNotContain(Units.xGetList(), p => p.xID.StartsWith("121"));
            Assert.Null(xTV.Nodes["121"]);
            Assert.True(Units.IDExists("131101"));
        }

        [Fact]
        public void UnitsCsvWrittenReadsBackToTheSameUnits()
        {
            string xFolder = TestData.NewFolder();
            Units.xAdd3("Energy", "Energy use");
            // A comma and quotes in the name and description test how the CSV quotes its fields.
            Units.xAdd6("121", "Bag, 50 Kg", "Cement bag, \"50 Kg\", sealed");
            List<string> xBefore = Units.xGetList().Select(p => p.xID + "|" + p.xName + "|" + p.xDescription).OrderBy(p => p).ToList();

            Assert.True(Units.xWriteToFile(xFolder + "Units.csv", false));
            // Removing the whole 121 category means the read must bring those units back. Both
            // lists are sorted, so their order does not matter.
            Units.xDeleteGrp("121");
            Assert.True(Units.xReadFromFile(xFolder + "Units.csv"));

            Assert.Equal(xBefore, Units.xGetList().Select(p => p.xID + "|" + p.xName + "|" + p.xDescription).OrderBy(p => p).ToList());
        }

        [Fact]
        public void UnitsTextEditSavesEditsAndKeepsRejectedRowsRedAndDropped()
        {
            TestData.NewFolder();
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            Units.xPopEdSpSh(xSpSh);
            Worksheet xWS = xSpSh.Document.Worksheets["Units"];
            // The worksheet has a header row plus one row for each unit.
            Assert.Equal(Units.xGetList().Count, xWS.GetUsedRange().BottomRowIndex);
            int xKg = RowOf(xWS, "121101");
            xWS.Rows[xKg][1].Value = "Kilogram";
            // The four added rows are: a repeated ID, a blank name, a unit whose category 160 does
            // not exist, and a valid new category 170.
            AddRow(xWS, "131101", "Repeated ID", "");
            AddRow(xWS, "150", "", "Blank name");
            AddRow(xWS, "160101", "Orphan", "No category above");
            AddRow(xWS, "170", "Power", "Power");
            int xEnd = xWS.GetUsedRange().BottomRowIndex;

            Units.xSaveSpSh(xSpSh);

            Assert.Equal("Kilogram", Units.xGetNameFromID("121101"));
            // The rejected row with the repeated ID leaves the existing unit's name as "Nos".
            Assert.Equal("Nos", Units.xGetNameFromID("131101"));
            Assert.False(Units.IDExists("150"));
            Assert.False(Units.IDExists("160101"));
            Assert.True(Units.IDExists("170"));
            // The last four rows run from xEnd-3 to xEnd. Only the valid row stays black; the
            // rejected rows turn red and are not saved.
            Assert.Equal(new[] { Color.Red, Color.Red, Color.Red, Color.Black },
                Enumerable.Range(xEnd - 3, 4).Select(i => xWS.Rows[i].Font.Color).ToArray());
            Assert.Equal(Color.Black, xWS.Rows[xKg].Font.Color);
        }

        [Fact]
        public void ResourcesTabAddsSubgroupAndResourceUpdatesFillsBoxesAndDeletes()
        {
            TestData.NewFolder();
            TreeView xTV = new TreeView(), xTVUnit = new TreeView();
            TextBox xCode = new TextBox(), xName = new TextBox(), xDesc = new TextBox(), xRate = new TextBox();
            Resources.xPopTV(xTV);
            Units.xPopTV(xTVUnit);

            xTV.SelectedNode = TestData.Node(xTV, "101");
            xCode.Text = "ST"; xName.Text = "Steel"; xDesc.Text = ""; xRate.Text = "";
            // The default data already has group 101, so its first subgroup becomes 101101. A
            // blank description takes the name, and a blank rate is accepted.
            Resources.xAdd6Click(xTV, xCode, xName, xDesc, xRate);
            Assert.Equal("101101", xTV.SelectedNode.Name);
            Assert.Equal("Steel", Resources.xGetByID("101101").xDescription);

            xTVUnit.SelectedNode = TestData.Node(xTVUnit, "121101");
            xCode.Text = "RB"; xName.Text = "Rebar"; xDesc.Text = "Bars"; xRate.Text = "55.5";
            // A new item takes its unit from the node selected in the unit tree. Its node text is
            // the name followed by the unit name in brackets.
            Resources.xAdd9Click(xTV, xCode, xName, xDesc, xRate, xTVUnit);
            Assert.Equal("101101101", xTV.SelectedNode.Name);
            Assert.Equal("Rebar (Kg)", xTV.SelectedNode.Text);
            Assert.Equal(55.5, Resources.xGetByID("101101101").xRate);

            xTVUnit.SelectedNode = TestData.Node(xTVUnit, "121102");
            xName.Text = "Rebar 12"; xRate.Text = "60.126";
            // The update is expected to store a rate of 60.126 as 60.13, rounded to two places. It
            // also takes the newly selected unit.
            Resources.xUpdateClick(xTV, xCode, xName, xDesc, xRate, xTVUnit);
            Resource xRes = Resources.xGetByID("101101101");
            Assert.Equal(new object[] { "Rebar 12", "121102", 60.13 }, new object[] { xRes.xName, xRes.xUnitID, xRes.xRate });

            xCode.Text = xName.Text = xDesc.Text = xRate.Text = "";
            xTVUnit.SelectedNode = null;
            xTV.SelectedNode = TestData.Node(xTV, "101101101");
            // With the boxes cleared and no unit selected, xPopInRev fills the boxes again and
            // selects the item's unit node in the unit tree.
            Resources.xPopInRev(xTV, xCode, xName, xDesc, xTVUnit, xRate);
            Assert.Equal(new[] { "RB", "Rebar 12", "Bars", "60.13" }, new[] { xCode.Text, xName.Text, xDesc.Text, xRate.Text });
            Assert.Equal("121102", xTVUnit.SelectedNode.Name);

            // Deleting an item leaves its subgroup in place.
            Resources.xDelete(xTV);
            Assert.False(Resources.IDExists("101101101"));
            Assert.True(Resources.IDExists("101101"));
        }

        [Fact]
        public void NewIdsFollowTheHighestSiblingInTheSelectedBranchAndUnreadableRateIsZero()
        {
            TestData.Tiny();
            TreeView xTV = new TreeView(), xTVUnit = new TreeView();
            Resources.xPopTV(xTV);
            Units.xPopTV(xTVUnit);
            xTVUnit.SelectedNode = TestData.Node(xTVUnit, "121102");

            xTV.SelectedNode = TestData.Node(xTV, "101101102");
            // The new item goes after its highest sibling, so 102 leads to 103. A rate that cannot
            // be read, such as "abc", is saved as 0.
            Resources.xAdd9Click(xTV, new TextBox { Text = "GR" }, new TextBox { Text = "Gravel" }, new TextBox(), new TextBox { Text = "abc" }, xTVUnit);
            Assert.Equal("101101103", xTV.SelectedNode.Name);
            Assert.Equal(0, Resources.xGetByID("101101103").xRate);

            xTV.SelectedNode = TestData.Node(xTV, "101101101");
            // With an item selected, a new subgroup goes into that item's group, after 101101.
            Resources.xAdd6Click(xTV, new TextBox { Text = "TL" }, new TextBox { Text = "Tools" }, new TextBox(), new TextBox());
            Assert.Equal("101102", xTV.SelectedNode.Name);
        }

        [Fact]
        public void DeletingASubgroupRemovesItsResourcesAndAGroupNodeIsNotDeleted()
        {
            TestData.Tiny();
            TreeView xTV = new TreeView();
            Resources.xPopTV(xTV);

            xTV.SelectedNode = TestData.Node(xTV, "101101");
            // Deleting a subgroup also removes its items, and other groups are left untouched.
            Resources.xDelete(xTV);
            Assert.DoesNotContain(Resources.xGetListAll(), p => p.xID.StartsWith("101101"));
            Assert.True(Resources.IDExists("110101101"));

            xTV.SelectedNode = TestData.Node(xTV, "110");
            // A group node is not deleted: Tiny still has five IDs under 110, namely the group,
            // one subgroup and three items.
            Resources.xDelete(xTV);
            Assert.Equal(5, Resources.xGetListAll().Count(p => p.xID.StartsWith("110")));
        }

        [Fact]
        public void DeleteAllEmptiesTheGroupButKeepsItsGroupRecord()
        {
            TestData.Tiny();
            // xDeleteAll removes the group's subgroups and items but keeps the group record, and
            // group 101 keeps all four of its records.
            Resources.xDeleteAll("110");
            Assert.Equal(new[] { "110" }, Resources.xGetListAll().Where(p => p.xID.StartsWith("110")).Select(p => p.xID).ToArray());
            Assert.Equal(4, Resources.xGetListAll().Count(p => p.xID.StartsWith("101")));
        }

        [Fact]
        public void ResourceMovesUpAndDownBySwappingSeqNoAndTheEndsStay()
        {
            TestData.Tiny();
            TreeView xTV = new TreeView();
            Resources.xPopTV(xTV);
            // Reads the children of subgroup 110101 in the order the tree shows them.
            Func<string[]> xOrder = () => xTV.Nodes["110"].Nodes["110101"].Nodes.Cast<TreeNode>().Select(p => p.Name).ToArray();

            xTV.SelectedNode = TestData.Node(xTV, "110101103");
            // Tiny gives the items SeqNo 7, 8 and 9. Moving 103 (9) up swaps its SeqNo with 102
            // (8).
            Resources.UpOrDown9(xTV, true);
            Assert.Equal(new[] { "110101101", "110101103", "110101102" }, xOrder());
            Assert.Equal(8, Resources.xGetByID("110101103").xSeqNo);
            Assert.Equal(9, Resources.xGetByID("110101102").xSeqNo);

            xTV.SelectedNode = TestData.Node(xTV, "110101101");
            // Moving the first item up and the last item down both leave the order as it was.
            Resources.UpOrDown9(xTV, true);
            xTV.SelectedNode = TestData.Node(xTV, "110101102");
            Resources.UpOrDown9(xTV, false);
            Assert.Equal(new[] { "110101101", "110101103", "110101102" }, xOrder());

            xTV.SelectedNode = TestData.Node(xTV, "110101103");
            // Moving 103 down swaps it back below 102.
            Resources.UpOrDown9(xTV, false);
            Assert.Equal(new[] { "110101101", "110101102", "110101103" }, xOrder());
        }

        [Fact]
        public void SubgroupMovesUpWithinItsGroup()
        {
            TestData.Tiny();
            Resources.xAdd6("TL", "Tools", "101", "Tools", "-", 0);
            TreeView xTV = new TreeView();
            Resources.xPopTV(xTV);

            xTV.SelectedNode = TestData.Node(xTV, "101102");
            // The subgroup moves above 101101 inside group 101, and the moved node stays selected.
            Resources.UpOrDown6(xTV, true);

            Assert.Equal(new[] { "101102", "101101" }, xTV.Nodes["101"].Nodes.Cast<TreeNode>().Select(p => p.Name).ToArray());
            Assert.Equal("101102", xTV.SelectedNode.Name);
        }

        [Fact]
        public void AllResourcesCsvWrittenReadsBackToTheSameCatalogue()
        {
            TestData.LoadDemo();
            List<string> xBefore = Catalogue(p => true);
            TreeView xTV = new TreeView();
            Resources.xPopTV(xTV);
            List<string> xTreeBefore = TreeOrder(xTV);
            // ReadFile asks about a resource whose unit is unknown; the demo must have none.
            Assert.DoesNotContain(Resources.xGetList9(), p => !Units.IDExists(p.xUnitID));

            // Group 101 is emptied before the read, so the read must bring back its records, their
            // display order and every other group.
            Assert.True(Resources.IWriteToFileAll(BaseVar.FolderName + "Res_All.CSV", false));
            Resources.xDeleteAll("101");
            Assert.True(Resources.ReadFile(BaseVar.FolderName + "Res_All.CSV"));

            Assert.Equal(xBefore, Catalogue(p => true));
            Resources.xPopTV(xTV);
            Assert.Equal(xTreeBefore, TreeOrder(xTV));
        }

        [Fact]
        public void GroupCsvWrittenReadsBackWithItsGroupRow()
        {
            TestData.LoadDemo();
            List<string> xBefore = Catalogue(p => p.xID.StartsWith("101"));
            Assert.DoesNotContain(Resources.xGetList9(), p => p.xID.StartsWith("101") && !Units.IDExists(p.xUnitID));

            Assert.True(Resources.IWriteToFile(BaseVar.FolderName + "Res_Materials.CSV", "101", false));
            // Nothing is deleted first, yet only group 101 is expected afterwards, so reading the
            // group file leaves only what that file holds.
            Assert.True(Resources.ReadFile(BaseVar.FolderName + "Res_Materials.CSV"));

            Assert.Equal(new[] { "101" }, Resources.xGetList3().Select(p => p.xID).ToArray());
            Assert.Equal(xBefore, Catalogue(p => true));
        }

        [Fact]
        public void ResourcesTextEditSavesEditsAndKeepsRejectedRowsRedAndDropped()
        {
            TestData.Tiny();
            SpreadsheetControl xSpSh = new SpreadsheetControl();
            Resources.xPopEdSpSh(xSpSh);
            Worksheet xWS = xSpSh.Document.Worksheets["Resources"];
            // Tiny has nine resources below the header row.
            Assert.Equal(9, xWS.GetUsedRange().BottomRowIndex);
            int xCement = RowOf(xWS, "101101101");
            // Column 4 holds the rate. The columns are ID, code, name, unit name, rate and
            // description.
            xWS.Rows[xCement][4].Value = 7.5;
            // The added rows are: a repeated ID, a blank name, an unknown unit "Bucket", and a
            // valid row whose unit name MT maps to 121102.
            AddRow(xWS, "101101102", "S2", "Sand Again", "MT", 1, "");
            AddRow(xWS, "101101104", "X1", "", "Kg", 1, "");
            AddRow(xWS, "101101105", "X2", "Lime", "Bucket", 1, "");
            AddRow(xWS, "101101106", "GR", "Grit", "MT", 300, "Grit");
            int xEnd = xWS.GetUsedRange().BottomRowIndex;

            Resources.xSaveSpSh(xSpSh);

            Assert.Equal(7.5, Resources.xGetByID("101101101").xRate);
            // The rejected row with the repeated ID leaves Sand's name unchanged.
            Assert.Equal("Sand", Resources.xGetNameFromID("101101102"));
            Assert.False(Resources.IDExists("101101104"));
            Assert.False(Resources.IDExists("101101105"));
            Assert.Equal("121102", Resources.xGetByID("101101106").xUnitID);
            Assert.Equal(new[] { Color.Red, Color.Red, Color.Red, Color.Black },
                Enumerable.Range(xEnd - 3, 4).Select(i => xWS.Rows[i].Font.Color).ToArray());
        }
    }
}
