/*
 * Each message raised by the given LineWriter is formatted by WriterHelper.FormatWriter and
 * appended to a read-only, scrolling text box that fills the panel.
 */
using System.Windows.Forms;

namespace Office_OCR
{
    /// <summary>
    /// OCR Prompt パネル
    /// LineWriter が書いたメッセージを、時刻を付けて一行ずつ表示する
    /// </summary>
    public partial class UserControl_OcrPrompt : UserControl
    {
        private TextBox textBoxOcrPrompt;

        public UserControl_OcrPrompt(LineWriter lineWriter)
        {
            InitializeComponent();
            // lineWriter must not be null, and its WriteLined event is the panel's only source of
            // text.
            lineWriter.WriteLined += LineWriter_WriteLined;
        }

        private void InitializeComponent()
        {
            this.textBoxOcrPrompt = new TextBox();
            this.SuspendLayout();
            // 
            // textBoxOcrPrompt
            // 
            this.textBoxOcrPrompt.Dock = DockStyle.Fill;
            this.textBoxOcrPrompt.Multiline = true;
            this.textBoxOcrPrompt.Name = "textBoxOcrPrompt";
            this.textBoxOcrPrompt.ReadOnly = true;
            this.textBoxOcrPrompt.ScrollBars = ScrollBars.Vertical;
            // 
            // UserControl_OcrPrompt
            // 
            this.Controls.Add(this.textBoxOcrPrompt);
            this.Name = "UserControl_OcrPrompt";
            this.ResumeLayout(false);
        }

        private void LineWriter_WriteLined(object sender, MyEventArgs e)
        {
            textBoxOcrPrompt.AppendText(WriterHelper.FormatWriter(e.Message));
        }
    }
}
