using CQBClasses;
using DaldaDex;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaldaDex.Tests
{
    /// <summary>
    /// Points the program's folders at a new temporary folder and reads the empty data there, so
    /// each test starts from the state of a first start.
    /// </summary>
    public static class TestData
    {
        public static string NewFolder()
        {
            string xFolder = Path.Combine(Path.GetTempPath(), "daldadex-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            BaseVar.FolderName = xFolder;
            BaseVar.DataFolderName = xFolder + "Data" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(BaseVar.DataFolderName);
            Units.xDeserialize();
            Resources.xDeserialize();
            ResCompositions.xDeserialize();
            Productions.xDeserialize();
            return xFolder;
        }

        /// <summary>
        /// What btnLoadDefaults_Click runs once the user confirms.
        /// </summary>
        public static void LoadDemo()
        {
            NewFolder();
            PTM_DemoProject.ReadUnits();
            PTM_DemoProject.ReadResource();
            PTM_DemoProject.ReadResComp();
        }

        /// <summary>
        /// A tiny catalogue on the default units: Cement (Kg, 6) and Sand (MT, 400) as leaves;
        /// Mortar (CUM) = 300 Cement + 1.2 Sand = 2280; Plaster (SQM) = 0.02 Mortar + 2 Cement =
        /// 57.6; Screed (SQM, 0) without a composition.
        /// </summary>
        public static void Tiny()
        {
            NewFolder();
            Resources.AddRange(new List<Resource> {
                new Resource("101", "M", "Materials", "Materials", "-", 0) { xSeqNo = 1 },
                new Resource("101101", "M1", "Basic", "Basic", "-", 0) { xSeqNo = 2 },
                new Resource("101101101", "C", "Cement", "Cement", "121101", 6) { xSeqNo = 3 },
                new Resource("101101102", "S", "Sand", "Sand", "121102", 400) { xSeqNo = 4 },
                new Resource("110", "F", "Final Items", "Final Items", "-", 0) { xSeqNo = 5 },
                new Resource("110101", "F1", "Works", "Works", "-", 0) { xSeqNo = 6 },
                new Resource("110101101", "MO", "Mortar", "Mortar", "103104", 0) { xSeqNo = 7 },
                new Resource("110101102", "PL", "Plaster", "Plaster", "102101", 0) { xSeqNo = 8 },
                new Resource("110101103", "SC", "Screed", "Screed", "102101", 0) { xSeqNo = 9 } });
            ResCompositions.xAdd("110101101", "101101101", 300);
            ResCompositions.xAdd("110101101", "101101102", 1.2);
            ResCompositions.xAdd("110101102", "110101101", 0.02);
            ResCompositions.xAdd("110101102", "101101101", 2);
        }

        public static TreeNode Node(TreeView xTV, string xID)
        {
            return xTV.Nodes.Find(xID, true)[0];
        }
    }
}
