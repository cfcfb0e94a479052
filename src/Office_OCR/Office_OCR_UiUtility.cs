/*
 * Fills and labels the OCR ribbon controls. Language combos are filled from a TesseractLang list
 * or from the folders found under the trained-data path, and a magnification combo offers x 1.0 to
 * x 2.5. SetOcrUi applies Japanese or English captions and returns the code "JPN" or "ENG". The
 * other methods take that code as curUiLang to choose item labels and the open-file dialog texts.
 * GetMagnification turns a combo text such as "x 1.5" back into a number.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Tools.Ribbon;
using System.IO;
using System.Windows.Forms;

namespace Office_OCR
{
    public static class Office_OCR_UiUtility
    {
        /// <summary>
        /// For any curUiLang other than these two codes, item labels stay unset and
        /// GetOpenFileDialog returns null.
        /// </summary>
        private const string LangJapanese = "JPN";
        private const string LangEnglish = "ENG";

        public static void SetDownLoadComboData(
              RibbonComboBox comboBoxDownloadLanguage
              , List<TesseractLang> lsLang
              , string curUiLang
              , Microsoft.Office.Tools.Ribbon.RibbonFactory ribbonFactory)
        {
            //レジストリの言語設定(インストール済み言語)を取得しコンボボックスにアイテム追加
            comboBoxDownloadLanguage.Items.Clear();

            // One item per entry in list order, so an item's index in the combo matches the
            // entry's index in lsLang.
            foreach (var ob in lsLang)
            {
                RibbonDropDownItem item = ribbonFactory.CreateRibbonDropDownItem();
                if (curUiLang == LangJapanese)
                    item.Label = ob.LangJpn;
                else if (curUiLang == LangEnglish)
                    item.Label = ob.LangEng;
                comboBoxDownloadLanguage.Items.Add(item);
            }
        }

        /// <summary>
        /// 読み取り対象の言語情報をコンボボックスに設定
        /// </summary>
        public static void SetCurLangComboData(
            RibbonComboBox comboBoxCurLanguage
            , string trainedDataPath
            , List<TesseractLang> lsLang
            , string curUiLang 
            , Microsoft.Office.Tools.Ribbon.RibbonFactory ribbonFactory)
        {
            //パス配下にあるフォルダを取得し、フォルダ名をコンボボックスに表示する
            List<string> lsDirs = TesseractUtility.MakeCurrentExistDirs(trainedDataPath);

            //leaveLangを除いた言語ディレクトリ名称を取得し、現在所有している言語をコンボ登録する
            comboBoxCurLanguage.Items.Clear();

            // Search maps each folder name back to its TesseractLang through
            // TrainedDataFolderName, and the items follow the order of the folders returned by
            // MakeCurrentExistDirs.
            foreach (var dirstr in lsDirs)
            {
                RibbonDropDownItem item = ribbonFactory.CreateRibbonDropDownItem();
                TesseractLang display = TesseractUtility.Search(dirstr, LangProperty.TrainedDataFolderName, lsLang);

                if (curUiLang == LangJapanese)
                    item.Label = display.LangJpn;
                else if (curUiLang == LangEnglish)
                    item.Label = display.LangEng;
                comboBoxCurLanguage.Items.Add(item);
            }
        }

        ///<summary>
        /// 画像拡大倍率コンボを表示
        /// </summary>
        public static void SetMagnification(
            RibbonComboBox comboBoxMagnification
            , Microsoft.Office.Tools.Ribbon.RibbonFactory ribbonFactory
            , string curMagnification)
        {
            //倍率設定コンボのリストアップ

            comboBoxMagnification.Items.Clear();
            // Counting with integers 10..25 gives 16 labels from "x 1.0" to "x 2.5" without
            // summing 0.1 repeatedly; e.g. i = 15 gives 1.5, formatted as "x 1.5".
            for (int i = 10; i <= 25; i++)
            {
                RibbonDropDownItem item = ribbonFactory.CreateRibbonDropDownItem();

                double magnification = i * 0.1;
                item.Label = "x " + magnification.ToString("F1");

                comboBoxMagnification.Items.Add(item);
            }
            // Text is assigned directly, so the shown value need not be one of the listed items.
            comboBoxMagnification.Text = curMagnification;

        }

        public static double GetMagnification(string curMagnification, double defaultValue = 2.0)
        {
            double ret = defaultValue;
            try
            {
                // Removing "x" and trimming turns "x 1.5" into "1.5". A failed TryParse sets ret
                // to 0, which is why defaultValue is returned explicitly instead of ret.
                if (!double.TryParse(curMagnification.Replace("x", "").Trim(), out ret))
                {
                    return defaultValue;
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                // A null curMagnification throws at Replace before TryParse runs, so ret still
                // holds defaultValue here.
                return ret;
            }
            return ret;

        }

        /// <summary>
        /// Sets every caption in one language and returns the matching code, which the caller keeps
        /// as curUiLang for the other methods.
        /// </summary>
        public static string SetOcrUi(
              bool englishUI
              , RibbonButton buttonFromFile
              , RibbonButton buttonFromImage
              , RibbonButton buttonDownloadLangData
              , RibbonButton buttonFromClipboard
              , RibbonComboBox comboBoxCurLang
              , RibbonComboBox comboBoxMagnification
              , RibbonComboBox comboBoxDownloadLang
              , RibbonCheckBox checkBoxShowOcrPrompt
              , RibbonCheckBox checkBoxSwitchEnglishUI
              , RibbonCheckBox checkBoxUseMeaageBox)
        {
            //UIモードに応じてUI表示
            if (englishUI == true)
            {
                comboBoxCurLang.Label = "Lang.";
                comboBoxDownloadLang.Label = "Lang.";
                comboBoxMagnification.Label = "Magnification";
                buttonFromClipboard.Label = "From Clipboard";
                buttonFromFile.Label = "From File";
                buttonFromImage.Label = "By Selected Image";
                buttonDownloadLangData.Label = "Download";
                checkBoxSwitchEnglishUI.Label = "English UI";
                checkBoxShowOcrPrompt.Label = "Show OCR Prompt";
                checkBoxUseMeaageBox.Label = "Use Message Box OCR";

                return LangEnglish;
            }
            else
            {
                comboBoxCurLang.Label = "言語";
                comboBoxDownloadLang.Label = "言語";
                comboBoxMagnification.Label = "画像倍率";
                buttonFromClipboard.Label = "クリップボードから";
                buttonFromFile.Label = "ファイルを開く";
                buttonFromImage.Label = "選択画像で";
                buttonDownloadLangData.Label = "ダウンロード";
                checkBoxSwitchEnglishUI.Label = "英語 UI";
                checkBoxShowOcrPrompt.Label = "OCRパネル表示";
                checkBoxUseMeaageBox.Label = "メッセージボックスの表示";
                return LangJapanese;
            }
        }
        public static OpenFileDialog GetOpenFileDialog(string curUiLang)
        {
            // The Japanese and English dialogs differ only in default file name and texts; any
            // other code returns null, so callers have to check the result before showing it.
            if (curUiLang == LangJapanese)
                return new OpenFileDialog
                {
                    FileName = "default.jpg",
                    InitialDirectory = @"C:\",
                    Filter = "イメージファイル (*.png, *.jpg, *.gif, *bmp)|*.png;*.jpg;*.gif;*bmp",
                    FilterIndex = 2,
                    Title = "開くファイルを選択してください",
                    RestoreDirectory = true,
                    CheckFileExists = true,
                    CheckPathExists = true,
                    Multiselect = false
                };
            else if (curUiLang == LangEnglish)
                return new OpenFileDialog
                {
                    FileName = "default.png",
                    InitialDirectory = @"C:\",
                    Filter = "ImageFile (*.png, *.jpg, *.gif, *bmp)|*.png;*.jpg;*.gif;*bmp",
                    FilterIndex = 2,
                    Title = "Select file",
                    RestoreDirectory = true,
                    CheckFileExists = true,
                    CheckPathExists = true,
                    Multiselect = false
                };
            return null;
        }




    }
}
