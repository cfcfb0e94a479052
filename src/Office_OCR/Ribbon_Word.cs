/*
 * Runs OCR inside Word from a ribbon: an image from a file, from the clipboard or from the one
 * selected shape becomes a Bitmap, which is passed to a Tesseract engine built from the trained
 * data of the chosen language. The recognized text goes to the ribbon's result box and, line by
 * line, to a LineWriter that every OCR Prompt pane is created with. The combo-box TextChanged
 * handlers turn the shown language name into the Iso639 code and folder name that the OCR and
 * download paths read, using the list loaded at startup and the current UI language. The download
 * path saves a trained-data file into the folder for its language and then rebuilds the OCR
 * language list from that folder tree. Load must run first, since it sets the data paths, makes
 * the folders and fills both language combo boxes.
 */
namespace Office_OCR
{
    using Microsoft.Office.Tools.Ribbon;
    // NuGet-Tesseract Here!!-----------------
    using Tesseract;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using LanvaRen;
    using System.IO;
    using System.Diagnostics;

    public partial class Ribbon_Word
    {
        // GLOBAL --------------------
        const string LangJapanese = "JPN";

        #region MemberVariable
        /// <summary>
        /// Set together with the folder name below from the comboBoxCurLang text; while the code is
        /// empty, DoOcrFromBitmap logs a caution and returns an empty string without creating an
        /// engine.
        /// </summary>
        private string _curSelectedLang_Iso639 = string.Empty;
        private string _curSelectedLang_FolderName = string.Empty;
        /// <summary>
        /// Set by ComboBoxDownloadLang_TextChanged; DownloadAsync shows a warning and stops while
        /// it is empty.
        /// </summary>
        private string _curDownLoadLang_Iso639 = string.Empty;
        /// <summary>
        /// Passed to every utility call that maps between shown language names and codes; replaced
        /// by the value SetOcrUi returns when the English UI check box is clicked.
        /// </summary>
        private string _curUiLang = LangJapanese;
        /// <summary>
        /// Filled once at load; every name-to-code lookup and both combo boxes are built from this
        /// list.
        /// </summary>
        private List<TesseractLang> _lsLang = new List<TesseractLang>();

        /// <summary>
        /// The OCR Prompt pane of each window, keyed by the window handle.
        /// </summary>
        private Dictionary<int, Microsoft.Office.Tools.CustomTaskPane> _hwndManagerForOcrPrompt = new Dictionary<int, Microsoft.Office.Tools.CustomTaskPane>();
        /// <summary>
        /// The same instance is handed to the UserControl_OcrPrompt of every pane created, so all
        /// panes are given one writer.
        /// </summary>
        private LineWriter _ocrPrompt = new LineWriter(); // @I Report is ShortReport, @L Report is LongReport
        /// <summary>
        /// Set to true on the first pane creation; while false, each OCR button first creates a
        /// hidden pane for the active window.
        /// </summary>
        private bool _ocrPromptIsInitialized = false;
        private bool _useMessageBox = false;

        /// <summary>
        /// Both paths end with a backslash, so folder and file names are appended directly, e.g.
        /// the trained-data folder of a language is this path plus its folder name.
        /// </summary>
        private string _traindataPath = string.Empty;
        private string _tempImageDataPath = string.Empty;
        /// <summary>
        /// Applied only to clipboard and selected-shape images; an image opened from a file is
        /// passed to OCR at its own size.
        /// </summary>
        private double _curMagnification = 2.0;
        #endregion


        /// <summary>
        /// Sets the data paths before anything else, because the combo setup and the later OCR and
        /// download calls build their paths from them.
        /// </summary>
        private void Ribbon_Word_Load(object sender, RibbonUIEventArgs e)
        {
            // Setup My Folder in ProgramData

            _traindataPath
                = AddinUtility.GetProgramDataPathEachAddin("Office-OCR", "Common") + "\\TesseractData_4_X\\";
            _tempImageDataPath
                 = AddinUtility.GetProgramDataPathEachAddin("Office-OCR", "Word") + "\\TemporaryImage\\";

            // The folders are made from the parent down: the add-in root, then Common and its
            // trained-data folder, then Word and its temporary image folder.
            AddinUtility.CheckAndMakeProgramDataPath("Office-OCR", "", "");
            AddinUtility.CheckAndMakeProgramDataPath("Office-OCR", "Common", "");
            AddinUtility.CheckAndMakeProgramDataPath("Office-OCR", "Common", "TesseractData_4_X");
            AddinUtility.CheckAndMakeProgramDataPath("Office-OCR", "Word", "");
            AddinUtility.CheckAndMakeProgramDataPath("Office-OCR", "Word", "TemporaryImage");
            // The temporary folder collects one saved PNG per clipboard or selected-image OCR, so
            // old PNG files there are cleared at startup.
            AddinUtility.CheckAndDeleteAllFiles("Office-OCR", "Word", "TemporaryImage", 100, "*.png");

            // Tesseract Data
            _lsLang = TesseractUtility.MakeTesseractLangsList();

            // The download list comes from the language list alone, while the OCR list also gets
            // the trained-data path; that is why the OCR list is rebuilt after each download.
            Office_OCR_UiUtility.SetDownLoadComboData(comboBoxDownloadLang, _lsLang, _curUiLang, this.Factory);
            Office_OCR_UiUtility.SetCurLangComboData(comboBoxCurLang, _traindataPath, _lsLang, _curUiLang, this.Factory);

            // Magnification is private double _curMagnification = 2.0;
            Office_OCR_UiUtility.SetMagnification(comboBoxMagnification, this.Factory, "x 2.0");
            // Unchecked at load, so an OCR button creates the first pane hidden and the user shows
            // it with this check box.
            checkBoxShowOcrPrompt.Checked = false; // @L default OCR-Prompt window is not Creatted and Shown, cause chnage of non-foreground window in word        
            _ocrPromptIsInitialized = false;
        }


        private void Ribbon_Word_Close(object sender, System.EventArgs e)
        {
            // Drops the shared writer when the ribbon closes.
            _ocrPrompt = null;
        }

        /// <summary>
        // This Function is called from three OCR-button. If the button which is cliked is first time , then call CreatAndShowOcrPromptPanel_Word().
        // First creating CustomTaskPanes does not throw the focus to the active window, so no need to set the focus back to word.
        /// </summary>
        private void CreatAndShowOcrPromptPanel_Word(bool show = true)
        {
            // Panes are looked up by the Hwnd of the active window, so each Word window gets its
            // own pane.
            Microsoft.Office.Interop.Word.Window activeWindow = Globals.ThisAddIn.Application.ActiveWindow;
            if (_hwndManagerForOcrPrompt.Count > 0)
            {
                // An existing pane only takes the check box state as its visibility; the show
                // argument is not used on this path.
                if (_hwndManagerForOcrPrompt.ContainsKey(activeWindow.Hwnd))
                {
                    // CustomPaneは、 each word Document has own pane, so the pane of the active window
                    _hwndManagerForOcrPrompt[activeWindow.Hwnd].Visible = this.checkBoxShowOcrPrompt.Checked;
                    return;
                }
            }
            // generate new OCR-Prompt for new document 
            Microsoft.Office.Tools.CustomTaskPane newCustomOcrPromptPanel 
                = Globals.ThisAddIn.CustomTaskPanes.Add(new UserControl_OcrPrompt(_ocrPrompt), "OCR Prompt", activeWindow);
            // Registered under the window handle so the next call for this window only toggles
            // visibility instead of adding another pane.
            _hwndManagerForOcrPrompt.Add(activeWindow.Hwnd, newCustomOcrPromptPanel);
            // OCR buttons pass false, so the pane is created hidden; the check box handler uses
            // the default true.
            newCustomOcrPromptPanel.Visible = show; // prompt show bottom, but generating prompt doesn;t throw the focus from document
            newCustomOcrPromptPanel.DockPosition = Microsoft.Office.Core.MsoCTPDockPosition.msoCTPDockPositionBottom;
            // The height is set after docking it at the bottom, where it sets how tall the docked
            // pane is.
            newCustomOcrPromptPanel.Height = 200;
            _ocrPromptIsInitialized = true;
            return;
        }

        #region OcrFunction

        /// <summary>
        /// ビットマップからOCR処理
        /// </summary>
        private string DoOcrFromBitmap(Bitmap currentBitmap)
        {     
            // Guards the engine creation below, which needs a language code; selecting a name in
            // comboBoxCurLang is what fills it.
            if (_curSelectedLang_Iso639 == string.Empty)
            {
                string dialogMessage = "Please Select a OCR-Languge";
                _ocrPrompt.WriteLine("OCR Caution !!! -->" + dialogMessage);
                return string.Empty;
            }
            string resultText = string.Empty;
            // check elapse time for OCR to confirm the performance of the computer  .
            var sw = new Stopwatch();
            // Timing starts before the engine is built and stops after the using block, so the
            // logged time includes loading trained data and any time the result message box stays
            // open.
            sw.Start();

            // do OCR 
            using (TesseractEngine engine = new TesseractEngine(Path.GetFullPath(_traindataPath + _curSelectedLang_FolderName), _curSelectedLang_Iso639))
            {
                // The engine reads trained data from _traindataPath plus the folder name of the
                // language, opened with its Iso639 code.
                _ocrPrompt.WriteLine("curLang = " + _curSelectedLang_Iso639 + " at " + _curSelectedLang_FolderName
                    + "/ curMag = " + _curMagnification.ToString("F1"));

                // Declared outside the page's using block so the text outlives the disposed page.
                string ocrText;
                // The page holds the picture converted for Tesseract, so it is released at once.
                using (Page page = engine.Process(currentBitmap))
                {
                    ocrText = page.GetText();
                }

                // MessageBox.Show is modal, so the text is logged only after the box is closed.
                if (_useMessageBox)
                    MessageBox.Show(ocrText, "OCR Text", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                _ocrPrompt.WriteLine(ocrText);                    
                resultText = ocrText;
            }

            sw.Stop();
            // F3 keeps three decimals, e.g. 1.23456 seconds is logged as 1.235.
            _ocrPrompt.WriteLine("ocr time = " + sw.Elapsed.TotalSeconds.ToString("F3") + "[sec]");
            return resultText;
        }

        #endregion OcrFunction

        #region Control Events for OCR
        private void ButtonFromFile_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {

                // On the first OCR click a hidden pane is made for the active window, so there is
                // a pane tied to the writer before lines are written.
                if (!_ocrPromptIsInitialized)
                {
                    CreatAndShowOcrPromptPanel_Word(false);
                }

                OpenFileDialog ofd = Office_OCR_UiUtility.GetOpenFileDialog(_curUiLang);
                // A null dialog ends the click with no OCR and no change to the result box.
                if (ofd == null)
                {
                    return;
                }

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    _ocrPrompt.WriteLine("File Image OCR ********");
                    _ocrPrompt.WriteLine("File Name -> " + ofd.FileName);
                    // The file image is passed unscaled; the using block disposes the bitmap after
                    // OCR.
                    using (var openedBitmap = new Bitmap(ofd.FileName))
                    {
                        // ファイルからビットマップ取得し、OCR処理
                        editBoxResultOCR.Text = DoOcrFromBitmap(openedBitmap);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from opening the image to recognition, is logged with its full text
                // and clears the result box.
                _ocrPrompt.WriteLine("OCR Error - " + ex.ToString());
                editBoxResultOCR.Text = string.Empty;
            }
        }

        private void ButtonFromImage_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {

                if (!_ocrPromptIsInitialized)
                {
                    CreatAndShowOcrPromptPanel_Word(false);
                }

                _ocrPrompt.WriteLine("Select Image OCR ******** Please Wait ********");
                // Check Image Selection
                var wordApp = Globals.ThisAddIn.Application;

                // Floating shapes and inline shapes are counted separately; each branch requires
                // exactly one selected item, and any other selection type is rejected with the
                // same request.
                if (wordApp.Selection.Type == Microsoft.Office.Interop.Word.WdSelectionType.wdSelectionShape)
                {
                    if (wordApp.Selection.ShapeRange.Count == 0)
                    {
                        if (_useMessageBox)
                            MessageBox.Show("No Selected Object", "Image", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _ocrPrompt.WriteLine("No Selected Object");
                        return;
                    }

                    if(wordApp.Selection.ShapeRange.Count > 1)
                    {
                        if (_useMessageBox)
                            MessageBox.Show("Please Select one image object", "Image", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _ocrPrompt.WriteLine("Please Select one image object");
                        return;

                    }
                }
                else if (wordApp.Selection.Type == Microsoft.Office.Interop.Word.WdSelectionType.wdSelectionInlineShape)
                {
                    if (wordApp.Selection.InlineShapes.Count == 0)
                    {
                        if (_useMessageBox)
                            MessageBox.Show("No Selected Object", "Image", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _ocrPrompt.WriteLine("No Selected Object");
                        return;
                    }

                    if (wordApp.Selection.InlineShapes.Count > 1)
                    {
                        if (_useMessageBox)
                            MessageBox.Show("Please Select one image object", "Image", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _ocrPrompt.WriteLine("Please Select one image object");
                        return;

                    }
                }
                else
                {
                    if (_useMessageBox)
                        MessageBox.Show("Please Select one image object", "Image", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _ocrPrompt.WriteLine("Please Select one image object");
                    return;          
                }
                // Copying the selection puts the image on the clipboard, so the clipboard path
                // below does the scaling, saving and OCR; it replaces whatever the user had on the
                // clipboard.
                wordApp.Selection.Copy();

                // OpenImage becomes the prefix of the saved temporary file name.
                editBoxResultOCR.Text = DoOcrFromClipboardImage(upperFuncName: "OpenImage");
                
            }
            catch (Exception ex)
            {
                _ocrPrompt.WriteLine("OCR Error - " + ex.ToString());
                editBoxResultOCR.Text = string.Empty;
            }



        }

        private void ButtonFromClipboard_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                if (!_ocrPromptIsInitialized)
                {
                    CreatAndShowOcrPromptPanel_Word(false);
                }

                _ocrPrompt.WriteLine("Clipboard OCR ******** Please Wait ********");
                // ClipboardImage becomes the prefix of the saved temporary file name.
                editBoxResultOCR.Text = DoOcrFromClipboardImage("ClipboardImage");

            }
            catch(Exception ex)
            {
                _ocrPrompt.WriteLine("OCR Error - " + ex.ToString());
                editBoxResultOCR.Text = string.Empty;
            }


        }

        /// <summary>
        /// OCR-Ribbon Button の　【ClipboardImage】Button の Click Event で、 Clipboard からのビットマップでのOCR を行う。
        /// </summary>
        private string DoOcrFromClipboardImage(string upperFuncName)
        {

            // Both checks only log or show a warning and return an empty string, which the caller
            // puts in the result box.
            if (Clipboard.GetDataObject() == null)
            {
                if (_useMessageBox)
                    MessageBox.Show("No Clipboard Data", "OCR Text", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _ocrPrompt.WriteLine("No Clipboard Data");
                return string.Empty;
            }

            var ClipboardData = Clipboard.GetDataObject();
            // Get from FileName and GetData Method not mixed
            if (ClipboardData == null || !ClipboardData.GetDataPresent(DataFormats.Bitmap))
            {
                if (_useMessageBox)
                    MessageBox.Show("No Image data in Clipboard", "OCR Text", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _ocrPrompt.WriteLine("No Image data in Clipboard");
                return string.Empty;
            }

            // The time stamp runs down to milliseconds, so each run writes a new file in the
            // temporary folder.
            string saveFileName = _tempImageDataPath + upperFuncName + "_"
                                    + DateTime.Now.ToString("yyyy_MMdd_HHmm_ss_fff") + ".png";

            string resultText = string.Empty;
            // The bitmap is scaled by _curMagnification with truncation, e.g. a 333 x 100 image at
            // x1.5 becomes 499 x 150.
            using (var image = (Image)ClipboardData.GetData(DataFormats.Bitmap, true))
            {
                // 倍率をサイズに適用 
                Size magnificationSize = new Size((int)(image.Width * _curMagnification), (int)(image.Height * _curMagnification));
                // The scaled copy is both saved and passed to OCR; the original clipboard image is
                // disposed with the outer block.
                using (var clipboardBitmap = new Bitmap(image, magnificationSize))
                {

                    // 保存先のファナルを作成
                    clipboardBitmap.Save(@saveFileName);
                    _ocrPrompt.WriteLine("Temp Image " + saveFileName);
                    resultText = DoOcrFromBitmap(clipboardBitmap);
                }
            }
            return resultText;

        }
        #endregion Control Events for OCR

        #region Control Event for OcrUi
        // @C 画面関連の全処理

        //===========================
        // Event function for UI
        //===========================

        private void CheckBoxSwitchEnglishUI_Click(object sender, RibbonControlEventArgs e)
        {

            // Relabels the listed controls for the chosen language and returns the UI language
            // code used for every later name lookup.
            _curUiLang = Office_OCR_UiUtility.SetOcrUi(checkBoxSwitchEnglishUI.Checked,
                                        this.buttonFromFile, this.buttonFromImage, this.buttonDownloadLangData,
                                        this.buttonFromClipboard, this.comboBoxCurLang, this.comboBoxMagnification, this.comboBoxDownloadLang,
                                        this.checkBoxShowOcrPrompt, this.checkBoxSwitchEnglishUI, this.checkBoxUseMeaageBox);
            // combobox update is needed
            Office_OCR_UiUtility.SetDownLoadComboData(comboBoxDownloadLang, _lsLang, _curUiLang, this.Factory);
            // Both combo boxes are rebuilt because their entries are language names shown in the
            // UI language.
            Office_OCR_UiUtility.SetCurLangComboData(comboBoxCurLang, _traindataPath, _lsLang, _curUiLang, this.Factory);
            // Clears the shown selection, since the old name may not be in the rebuilt list.
            comboBoxCurLang.Text = "";
        }


        #endregion

        // @C 機能用のコントロールイベントをまとめるCode Behind Control

        #region Ribbon: DownLoad Part
        private async void ButtonDownloadLangData_Click(object sender, RibbonControlEventArgs e)
        {
            // Awaiting keeps Word's UI thread free while the file downloads.
            await DownloadAsync();
        }

        public async System.Threading.Tasks.Task DownloadAsync()
        {

            if (_curDownLoadLang_Iso639 == String.Empty)
            {
                MessageBox.Show("No exist such a Language", "OCR Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Looks up the selected language by its Iso639 code to get its trained-data file and
            // folder names.
            TesseractLang tesseractLang = TesseractUtility.Search(_curDownLoadLang_Iso639, LangProperty.Iso639, _lsLang);

            // The setting OFFICE_OCR_TRAINEDDATA_URL names another place to download from.
            Uri uri = new Uri((Environment.GetEnvironmentVariable("OFFICE_OCR_TRAINEDDATA_URL") ?? "https://github.com/tesseract-ocr/tessdata/raw/master/") + tesseractLang.TrainedDataFileName);

            // The download URL is a base address from OFFICE_OCR_TRAINEDDATA_URL or a built-in
            // default, plus the trained-data file name; the file is saved under the folder of its
            // language.
            string trainedDataFileFolder = _traindataPath + tesseractLang.TrainedDataFolderName + "\\";
            // Folderなければ作る。

            if (!AddinUtility.MakeFolder(trainedDataFileFolder))
            {
                MessageBox.Show("Fail to Make OCR Data Folder", "OCR Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var dlder = new DownLoader();
            // The saved path matches the one DoOcrFromBitmap later opens: _traindataPath plus the
            // folder name.
            bool isCompleted = await dlder.ReadFromUrlAsync(uri, trainedDataFileFolder + tesseractLang.TrainedDataFileName);

            if (isCompleted)
            {
                MessageBox.Show("Success to Download OCR trained data", "OCR Data", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Rebuilt from the trained-data path, so the OCR language list reflects the new
                // download.
                Office_OCR_UiUtility.SetCurLangComboData(comboBoxCurLang, _traindataPath, _lsLang, _curUiLang, this.Factory);
            }
            else
            {
                MessageBox.Show("Fail to Download OCR trained data", "OCR Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        // @L First creating CustomTaskPanes does not throw the focus to the active window.
        private void CheckBoxShowOcrPrompt_Click(object sender, RibbonControlEventArgs e)
        {
            // With the default show of true, a new pane for this window is created visible; an
            // existing one follows the check box.
            CreatAndShowOcrPromptPanel_Word();
            return;
        }

        // @I Combo box manual input or opening combobox select do not cause the event
        // @L Yet the function is also used for IsValid check
        //    because there is no Validate-Event
        private void ComboBoxCurLang_TextChanged(object sender, RibbonControlEventArgs e)
        {
            // Both fields are mapped from the same shown name with the current UI language, so OCR
            // uses a matching folder and code.
            _curSelectedLang_FolderName = TesseractUtility.GetTrainedDataFolderName(comboBoxCurLang.Text, _curUiLang ,_lsLang);
            _curSelectedLang_Iso639 = TesseractUtility.GetIso639Name(comboBoxCurLang.Text, _curUiLang, _lsLang);
        }

        // @L This function is also used for IsValid check
        /// <summary>
        /// English name is trimmed!!
        /// </summary>
        private void ComboBoxDownloadLang_TextChanged(object sender, RibbonControlEventArgs e)
        {
            // ユーザーが入力した場合
            string downLoadLang = comboBoxDownloadLang.Text;                 
            // The shown name is mapped with the current UI language; DownloadAsync reads only this
            // code.
            _curDownLoadLang_Iso639 = TesseractUtility.GetIso639Name(downLoadLang, _curUiLang, _lsLang);
            return;

        }

        #endregion Ribbon: DownLoad Part

        /// <summary>
        /// Sets whether to use a message box , If MessageBox, use messageBox.Show and show result ocr text.
        /// </summary>
        private void CheckBoxUseMeaageBox_Click(object sender, RibbonControlEventArgs e)
        {
            // Read by every OCR path; when true, results and warnings also appear in message
            // boxes.
            _useMessageBox = checkBoxUseMeaageBox.Checked;

        }

        private void buttonInformation_Click(object sender, RibbonControlEventArgs e)
        {
            string attentionComment
                = "This addin do OCR.\r\n\r\n" 
                + " OCRを行うアドインです。\r\n\r\n"
                + "This Addin(Office to OCR) includes the work that is distributed in the Apache License 2.0.\r\n\r\n"
                + "このアドイン((Office to OCR))は、 Apache 2.0ライセンスで配布されている製作物が含まれています。" + "\r\n\r\n"
                 + "Ref bellow address. 下記アドレスを参照ください。"  + "\r\n\r\n"
                 + "http://www.apache.org/licenses/LICENSE-2.0";


            // The about box gets the bilingual notice text built above.
            AboutBox_Office_OCR abBox = new AboutBox_Office_OCR(attentionComment);

            // Shown modally, so the ribbon waits until it is closed.
            abBox.ShowDialog();
            return;

        }

        private void comboBoxMagnification_TextChanged(object sender, RibbonControlEventArgs e)
        {
            // 2.0 is passed as the fallback, matching the default magnification.
            double mag = Office_OCR_UiUtility.GetMagnification(comboBoxMagnification.Text, 2.0);
            
            // Out-of-range values show a warning and keep the previous magnification, e.g. 5.0
            // leaves 2.0 in place.
            if(mag < 0.1 | mag > 4.0)
            {
                MessageBox.Show("Set value 0.1 < val < 4.0", "Magnification", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only the clipboard and selected-image paths read this value when they scale.
            _curMagnification = mag;
        }
    }

}
