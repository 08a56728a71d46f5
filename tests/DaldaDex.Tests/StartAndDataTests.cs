/*
 * Checks how the program starts and how its shared static catalogue stores keep their data. The
 * tests cover the main form's title and backup, the demo load's groups, trees and compositions,
 * re-reading saved XML after a restart, group repair by xCheckGroup, and the defaults used when
 * data files are missing. Each test first calls TestData to point the data folders at a new
 * temporary folder, because the stores are static and every test uses them.
 */
using CQBClasses;
using DaldaDex;
using DevExpress.XtraSpreadsheet;

namespace DaldaDex.Tests
{
    public class StartAndDataTests
    {
        [Fact]
        public void StartReadsTheDataTitlesTheWindowAndTakesABackup()
        {
            // NewFolder returns a path that ends with a directory separator, so the backup paths
            // below can be built by appending to it.
            string xFolder = TestData.NewFolder();
            PTM_DemoProject.ReadUnits();
            PTM_DemoProject.ReadResource();
            PTM_DemoProject.ReadResComp();

            using (frmRAMain xForm = new frmRAMain())
            {
                xForm.Show();
                Application.DoEvents();
                // The title reorders parts of Version: for example, "AAAABBCCDD" gives "CC-BB-AAAA
                // : DD". This needs Version to have at least ten characters.
                Assert.Equal("CQ Rate Analysis : " + BaseVar.Version.Substring(6, 2) + "-" + BaseVar.Version.Substring(4, 2) + "-" +
                    BaseVar.Version.Substring(0, 4) + " : " + BaseVar.Version.Substring(8, 2), xForm.Text);
                xForm.Close();
            }
            // The backup files are expected in a BackUp folder inside the test folder, next to its
            // Data folder, once the form has been shown and closed.
            Assert.True(File.Exists(xFolder + "BackUp" + Path.DirectorySeparatorChar + "Resources.XML"));
            Assert.True(File.Exists(xFolder + "BackUp" + Path.DirectorySeparatorChar + "ResComp.XML"));
        }

        [Fact]
        public void DemoLoadGivesGroupsUnitsResourcesAndCompositions()
        {
            TestData.LoadDemo();

            List<Resource> xGroups = Resources.xGetList3();
            // After the demo load, xGetList3 holds exactly the ten group records, in ID order from
            // 101 to 110.
            Assert.Equal(new[] { "101", "102", "103", "104", "105", "106", "107", "108", "109", "110" }, xGroups.Select(p => p.xID).ToArray());
            Assert.Equal("Materials", Resources.xGetNameFromID("101"));
            Assert.Equal("Final Items", Resources.xGetNameFromID("110"));
            // Group 108 is expected to have its own ID as its name.
            Assert.Equal("108", Resources.xGetNameFromID("108"));
            // Group records have "-" as their unit and a rate of zero.
            Assert.All(xGroups, p => { Assert.Equal("-", p.xUnitID); Assert.Equal(0, p.xRate); });

            TreeView xTV = new TreeView();
            Resources.xPopTV(xTV);
            Assert.Equal(10, xTV.Nodes.Count);
            // Demo item nodes sit two levels below their group node, under a subgroup, and their
            // text is the name followed by the unit name in brackets.
            Assert.Contains(xTV.Nodes["101"].Nodes.Cast<TreeNode>().SelectMany(p => p.Nodes.Cast<TreeNode>()), p => p.Text == "Cement-43 Grade OPC (Kg)");
            TreeView xTVUnit = new TreeView();
            Units.xPopTV(xTVUnit);
            Assert.Equal("Weight", xTVUnit.Nodes["121"].Text);
            Assert.Equal("Kg", xTVUnit.Nodes["121"].Nodes["121101"].Text);
            Assert.NotEmpty(ResCompositions.xGetList());
        }

        [Fact]
        public void SavedDataSurvivesARestart()
        {
            TestData.LoadDemo();
            string xBatchID = Productions.AddBatch("Batch A");
            // The counts are taken before the reload. xDeserialize reads the stores back from
            // disk, so matching counts show that the demo load and AddBatch both saved their data.
            int xUnits = Units.xGetList().Count, xRes = Resources.xGetListAll().Count, xComp = ResCompositions.xGetList().Count;
            int xChildren = ResCompositions.xGetList().Sum(p => p.xLstResQty.Count);

            Units.xDeserialize();
            Resources.xDeserialize();
            ResCompositions.xDeserialize();
            Productions.xDeserialize();

            Assert.Equal(xUnits, Units.xGetList().Count);
            Assert.Equal(xRes, Resources.xGetListAll().Count);
            Assert.Equal(xComp, ResCompositions.xGetList().Count);
            Assert.Equal(xChildren, ResCompositions.xGetList().Sum(p => p.xLstResQty.Count));
            Assert.Equal("Cement-43 Grade OPC", Resources.xGetByName("Cement-43 Grade OPC").xName);
            Assert.True(Productions.xGet(xBatchID, out Production xBatch));
            Assert.Equal("Batch A", xBatch.xName);
        }

        [Fact]
        public void CheckGroupAddsOnlyMissingGroupsAndKeepsExistingOnes()
        {
            TestData.NewFolder();
            Resources.AddRange(new List<Resource> { new Resource("101", "M", "My Materials", "-", "-", 0) });

            // Group 101 already exists, so only 103 and 108 are created, and they get their
            // default names.
            Resources.xCheckGroup(new List<string> { "101", "103", "108" });

            Assert.Equal(new[] { "101", "103", "108" }, Resources.xGetList3().Select(p => p.xID).ToArray());
            Assert.Equal("My Materials", Resources.xGetNameFromID("101"));
            Assert.Equal("Labour", Resources.xGetNameFromID("103"));
            // Reading the store back from disk confirms that the groups xCheckGroup added were
            // saved.
            Resources.xDeserialize();
            Assert.Equal("Labour", Resources.xGetNameFromID("103"));
        }

        [Fact]
        public void MissingFileDeserializesToNullAndMissingDataGivesDefaultUnits()
        {
            TestData.NewFolder();
            // A missing file gives null instead of throwing an exception.
            Assert.Null(BaseFunctions.xXmlDeserialize(new List<Unit>(), BaseVar.DataFolderName + "None.XML"));
            // NewFolder read an empty data folder, yet the default units exist, including 100
            // named Misc, and Units.XML has been written.
            Assert.Equal("Misc", Units.xGetNameFromID("100"));
            Assert.True(File.Exists(BaseVar.DataFolderName + "Units.XML"));
        }
    }
}
