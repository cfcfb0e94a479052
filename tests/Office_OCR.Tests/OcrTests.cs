/*
 * Reads the sample picture through the ribbon's OCR buttons, with English trained data put in
 * place once for the whole class, and checks the result box and the log, including the error
 * paths.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Office_OCR.Tests
{
    public class OcrTests : IClassFixture<EnglishTrainedData>
    {
        private static readonly string Picture = EnglishTrainedData.Picture;

        [Fact]
        public void FromFileWithTheLanguageChosenReadsThePicture()
        {
            using (var word = new WordWindow())
            {
                word.Enter("comboBoxCurLang", "英語");
                WordWindow.Answering(() => word.Click("buttonFromFile"), Picture);
                Assert.Equal("Hello World", word.Result.Trim());
                // The log names the code, the folder and the magnification; 2.0 is the default
                // that StartTests finds in the magnification box.
                Assert.Contains("curLang = eng at English/ curMag = 2.0", word.Log);
                Assert.Contains("ocr time = ", word.Log);
            }
        }

        [Fact]
        public void FromFileWithoutALanguageCautions()
        {
            using (var word = new WordWindow())
            {
                WordWindow.Answering(() => word.Click("buttonFromFile"), Picture);
                Assert.Contains("OCR Caution !!! -->Please Select a OCR-Languge", word.Log);
                Assert.Equal(string.Empty, word.Result);
            }
        }

        [Fact]
        public void SelectedImageNeedsExactlyOnePicture()
        {
            // Opens a document holding the sample picture twice. The first click has nothing
            // selected, and the second comes after both pictures are passed to Select.
            using (var word = new WordWindow(Picture, Picture))
            {
                word.Click("buttonFromImage");
                Assert.Contains("Please Select one image object", word.Log);

                var selection = Globals.ThisAddIn.Application.Selection;
                PictureBox[] pictures = word.Form.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<PictureBox>()).ToArray();
                selection.Select(pictures[0], false);
                selection.Select(pictures[1], true);
                // Clearing the log makes the second Contains match only a message written by the
                // second click.
                word.Find<TextBox>("textBoxOcrPrompt").Clear();
                word.Click("buttonFromImage");
                Assert.Contains("Please Select one image object", word.Log);
            }
        }

        [Fact]
        public void FromClipboardWithoutAPictureSaysSo()
        {
            using (var word = new WordWindow())
            {
                // Plain text on the clipboard is not an image, so OCR stops with a log message and
                // no result.
                Clipboard.SetText("no picture");
                word.Click("buttonFromClipboard");
                Assert.Contains("No Image data in Clipboard", word.Log);
                Assert.Equal(string.Empty, word.Result);
            }
        }
    }
}
