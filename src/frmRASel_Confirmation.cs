/*
 * A confirmation dialog whose constructor shows the form modally and returns the user's answer
 * through its out parameter.
 */
using CQBClasses;

namespace DaldaDex
{
    /// <summary>
    /// Shows a message and asks the user to confirm. The answer is taken in the constructor,
    /// because it is handed back through the out parameter; the ShowDialog that callers run after
    /// it only returns that answer.
    /// </summary>
    public class frmRASel_Confirmation : Form
    {
        private Label lblMessage;
        private Button btnConfirm;
        private Button btnCancel;

        public frmRASel_Confirmation(string xMessage, out string xSel)
        {
            InitializeComponent();
            lblMessage.Text = xMessage;
            xSel = "";
            try
            {
                // Only Confirm, by button or Enter, gives OK; Cancel, Escape or closing the window
                // leaves xSel empty.
                if (base.ShowDialog() == DialogResult.OK) { xSel = BaseVar.PTMSelConfirmation; }
            }
            catch { }
        }

        public new DialogResult ShowDialog()
        {
            // Hides Form.ShowDialog: nothing is shown again, and the result already stored is
            // returned.
            return DialogResult;
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnConfirm = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(376, 60);
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.btnConfirm.DialogResult = DialogResult.OK;
            this.btnConfirm.Location = new Point(112, 84);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(85, 28);
            this.btnConfirm.Text = "Confirm";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(203, 84);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 28);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(400, 124);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRASel_Confirmation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Confirmation";
            this.ResumeLayout(false);
        }
    }
}
