/*
 * A modal prompt for one name that reports back through the shared static fields in BaseVar.Misc
 * rather than through a return value.
 */
using CQBClasses;

namespace DaldaDex
{
    /// <summary>
    /// Asks for a name. OK hands it on in BaseVar.Misc.InputName with Misc.Cancel false; any other
    /// close leaves Misc.Cancel true.
    /// </summary>
    public class frmPTMInputBox : Form
    {
        private Label lblName;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;

        public frmPTMInputBox()
        {
            InitializeComponent();
            // This is reset on each open, so a result left by an earlier prompt reads as
            // cancelled.
            BaseVar.Misc.Cancel = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                BaseVar.Misc.InputName = txtName.Text;
                BaseVar.Misc.Cancel = false;
                Close();
            }
            catch { }
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblName.Location = new Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(60, 20);
            this.lblName.Text = "Name";
            this.txtName.Location = new Point(78, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(290, 22);
            this.btnOK.Location = new Point(192, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 28);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(283, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 28);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 88);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPTMInputBox";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enter Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
