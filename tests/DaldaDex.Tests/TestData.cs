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

        public static TreeNode Node(TreeView xTV, string xID)
        {
            return xTV.Nodes.Find(xID, true)[0];
        }
    }
}
