/*
 * Starts the Windows Forms application and keeps it running until the main form, frmRAMain,
 * closes.
 */
namespace DaldaDex
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmRAMain());
        }
    }
}
