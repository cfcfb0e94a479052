/*
 * Checks what loading the add-in sets up: the two data folders, the lists and defaults of the
 * three combo boxes, and the log pane checkbox. TrainedData is also used by the other test
 * classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Office_OCR.Tests
{
    public class StartTests
    {
        public static readonly string TrainedData = Path.GetFullPath(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ZaltaDor\Office-OCR\Common\TesseractData_4_X");

        [Fact]
        public void LoadMakesTheFoldersAndFillsTheLists()
        {
            using (var word = new WordWindow())
            {
                Assert.True(Directory.Exists(TrainedData));
                Assert.True(Directory.Exists(Path.GetFullPath(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ZaltaDor\Office-OCR\Word\TemporaryImage")));
                ComboBox download = word.Input<ComboBox>("comboBoxDownloadLang");
                // 129 matches the size of the language table, and index 60 is the same Japanese
                // entry that TesseractUtilityTests checks.
                Assert.Equal(129, download.Items.Count);
                Assert.Equal("日本語", download.Items.Cast<object>().ElementAt(60).ToString());
                Assert.Equal(Directory.GetDirectories(TrainedData).Length, word.Input<ComboBox>("comboBoxCurLang").Items.Count);
                ComboBox magnification = word.Input<ComboBox>("comboBoxMagnification");
                // Range(10, 16) gives 10 to 25, so the list runs x 1.0, x 1.1 and so on up to x
                // 2.5.
                Assert.Equal(Enumerable.Range(10, 16).Select(i => "x " + (i / 10.0).ToString("F1")),
                    magnification.Items.Cast<object>().Select(item => item.ToString()));
                Assert.Equal("x 2.0", magnification.Text);
                Assert.False(word.Find<CheckBox>("checkBoxShowOcrPrompt").Checked);
            }
        }
    }
}
