/*
 * Drives the ribbon's settings with English trained data in place. It covers the magnification
 * bounds, the English UI switch, the log pane for each document window, the message box option and
 * the information dialog.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Office_OCR.Tests
{
    public class SettingsTests : IClassFixture<EnglishTrainedData>
    {
        private static readonly string Picture = EnglishTrainedData.Picture;

        [Fact]
        public void MagnificationTakesOnlyValuesFromPointOneToFour()
        {
            using (var word = new WordWindow())
            {
                word.Enter("comboBoxCurLang", "英語");
                // Both the "x 1.5" form shown in the list and a bare number such as "4.0" are
                // accepted.
                word.Enter("comboBoxMagnification", "x 1.5");
                // Each refused value opens one message box and keeps the last accepted value, as
                // the 1.5 in the log below shows. "4.0" is then accepted, so the upper end itself
                // is allowed while 0 is refused.
                Assert.Equal(new[] { "Set value 0.1 < val < 4.0" }, WordWindow.Answering(() => word.Enter("comboBoxMagnification", "5")));
                Assert.Equal(new[] { "Set value 0.1 < val < 4.0" }, WordWindow.Answering(() => word.Enter("comboBoxMagnification", "0")));
                WordWindow.Answering(() => word.Click("buttonFromFile"), Picture);
                Assert.Contains("curMag = 1.5", word.Log);
                word.Enter("comboBoxMagnification", "4.0");
                WordWindow.Answering(() => word.Click("buttonFromFile"), Picture);
                Assert.Contains("curMag = 4.0", word.Log);
            }
        }

        [Fact]
        public void EnglishUiSwitchesLabelsAndListsBothWays()
        {
            using (var word = new WordWindow())
            {
                // Set without pressing Enter. After the switch the current-language box must be
                // empty while its list holds English names.
                word.Input<ComboBox>("comboBoxCurLang").Text = "日本語";
                word.Click("checkBoxSwitchEnglishUI");
                Assert.Equal("By Selected Image", word.Find<Button>("buttonFromImage").Text);
                Assert.Equal("Magnification", word.Find<Control>("comboBoxMagnification").Controls.OfType<Label>().Single().Text);
                Assert.Equal("Afrikaans", word.Input<ComboBox>("comboBoxDownloadLang").Items[0].ToString());
                Assert.Contains("English", word.Input<ComboBox>("comboBoxCurLang").Items.Cast<object>().Select(item => item.ToString()));
                Assert.Equal(string.Empty, word.Input<ComboBox>("comboBoxCurLang").Text);

                word.Click("checkBoxSwitchEnglishUI");
                Assert.Equal("選択画像で", word.Find<Button>("buttonFromImage").Text);
                Assert.Equal("英語 UI", word.Find<CheckBox>("checkBoxSwitchEnglishUI").Text);
                Assert.Equal("アフリカーンス語", word.Input<ComboBox>("comboBoxDownloadLang").Items[0].ToString());
            }
        }

        [Fact]
        public void ShowOcrPromptCreatesThePaneThenShowsAndHidesIt()
        {
            using (var word = new WordWindow())
            {
                word.Click("checkBoxShowOcrPrompt");
                Control pane = word.Find<Control>("UserControl_OcrPrompt").Parent;
                Assert.True(pane.Visible);
                Assert.Equal(DockStyle.Bottom, pane.Dock);
                Assert.Equal(200, pane.Height);
                word.Click("checkBoxShowOcrPrompt");
                Assert.False(pane.Visible);
                word.Click("checkBoxShowOcrPrompt");
                Assert.True(pane.Visible);

                word.Click("buttonFromClipboard");
                // Every log line must be a four-digit-year date with slashes, a time to the
                // millisecond, two spaces, '>', two spaces and the message, and must end in CRLF.
                Assert.Matches(new Regex(@"^(\d{4}/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3}  >  .*\r\n)+$"), word.Log);

                // A second document gets its own pane, and the checkbox then shows or hides that one.
                using (Form second = word.NewWindow())
                {
                    // The three clicks in the second window leave its pane hidden while the first
                    // window's pane stays visible, so the checkbox acts only on the pane of the
                    // active window.
                    word.Click("checkBoxShowOcrPrompt");
                    Control secondPane = second.Controls.Find("UserControl_OcrPrompt", true).Single().Parent;
                    word.Click("checkBoxShowOcrPrompt");
                    word.Click("checkBoxShowOcrPrompt");
                    Assert.False(secondPane.Visible);
                    Assert.True(pane.Visible);
                }
            }
        }

        [Fact]
        public void AnOcrButtonCreatesThePaneHiddenAndTheCheckBoxShowsIt()
        {
            using (var word = new WordWindow())
            {
                word.Click("buttonFromImage");
                Control pane = word.Find<Control>("UserControl_OcrPrompt").Parent;
                // The pane exists but stays hidden, and the warning is still written to its log.
                Assert.False(pane.Visible);
                Assert.Contains("Please Select one image object", word.Log);
                word.Click("checkBoxShowOcrPrompt");
                Assert.True(pane.Visible);
            }
        }

        [Fact]
        public void MessageBoxesShowTheOcrTextAndWarningsOnlyWhenChecked()
        {
            using (var word = new WordWindow())
            {
                word.Enter("comboBoxCurLang", "英語");
                // Message boxes are off by default, so the warning goes only to the log and no
                // dialog opens.
                Assert.Empty(WordWindow.Answering(() => word.Click("buttonFromImage")));
                word.Click("checkBoxUseMeaageBox");
                Assert.Equal(new[] { "Please Select one image object" }, WordWindow.Answering(() => word.Click("buttonFromImage")));
                // Answering records every modal dialog, the file dialog included, so the OCR text
                // is the last entry.
                var shown = WordWindow.Answering(() => word.Click("buttonFromFile"), Picture);
                Assert.Equal("Hello World", shown.Last().Trim());
            }
        }

        [Fact]
        public void InformationShowsTheLicenceNoticeAndOkClosesIt()
        {
            using (var word = new WordWindow())
            {
                var shown = WordWindow.Answering(() => word.Click("buttonInformation"));
                Assert.Contains("Apache License 2.0", shown.Single());
                Assert.Contains("http://www.apache.org/licenses/LICENSE-2.0", shown.Single());
                // Pressing OK must close the about box, so none is left among the open forms.
                Assert.Empty(Application.OpenForms.OfType<AboutBox_Office_OCR>());
            }
        }
    }
}
