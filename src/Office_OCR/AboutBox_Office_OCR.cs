/*
 * A fixed-size dialog that shows the constructor's text read-only with vertical scrolling. OK or
 * Enter sets DialogResult.OK, which closes it when it is shown with ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Office_OCR
{
    /// <summary>
    /// Information ダイアログ：渡された文章を表示し、OK で閉じる
    /// </summary>
    public partial class AboutBox_Office_OCR : Form
    {
        private TextBox textBoxDescription;
        private Button okButton;

        public AboutBox_Office_OCR(string description)
        {
            InitializeComponent();
            this.textBoxDescription.Text = description;
        }

        private void InitializeComponent()
        {
            this.textBoxDescription = new TextBox();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Location = new Point(12, 12);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.ReadOnly = true;
            this.textBoxDescription.ScrollBars = ScrollBars.Vertical;
            this.textBoxDescription.Size = new Size(460, 220);
            this.textBoxDescription.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(397, 242);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 25);
            this.okButton.Text = "OK";
            // 
            // AboutBox_Office_OCR
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(484, 279);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox_Office_OCR";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
