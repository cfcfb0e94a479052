namespace Office_OCR
{
    partial class Ribbon_Word : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Ribbon_Word()
            : base(Globals.Factory.GetRibbonFactory())
        {      
            InitializeComponent();        
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ribbon_Word));
            this.tab_OCR = this.Factory.CreateRibbonTab();
            this.groupOCR = this.Factory.CreateRibbonGroup();
            this.buttonFromClipboard = this.Factory.CreateRibbonButton();
            this.buttonFromFile = this.Factory.CreateRibbonButton();
            this.buttonFromImage = this.Factory.CreateRibbonButton();
            this.comboBoxCurLang = this.Factory.CreateRibbonComboBox();
            this.comboBoxMagnification = this.Factory.CreateRibbonComboBox();
            this.editBoxResultOCR = this.Factory.CreateRibbonEditBox();
            this.groupOCRData = this.Factory.CreateRibbonGroup();
            this.buttonDownloadLangData = this.Factory.CreateRibbonButton();
            this.comboBoxDownloadLang = this.Factory.CreateRibbonComboBox();
            this.groupSettingAndInfo = this.Factory.CreateRibbonGroup();
            this.checkBoxSwitchEnglishUI = this.Factory.CreateRibbonCheckBox();
            this.checkBoxUseMeaageBox = this.Factory.CreateRibbonCheckBox();
            this.checkBoxShowOcrPrompt = this.Factory.CreateRibbonCheckBox();
            this.buttonInformation = this.Factory.CreateRibbonButton();
            this.tab_OCR.SuspendLayout();
            this.groupOCR.SuspendLayout();
            this.groupOCRData.SuspendLayout();
            this.groupSettingAndInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_OCR
            // 
            this.tab_OCR.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab_OCR.Groups.Add(this.groupOCR);
            this.tab_OCR.Groups.Add(this.groupOCRData);
            this.tab_OCR.Groups.Add(this.groupSettingAndInfo);
            this.tab_OCR.Label = "OCR";
            this.tab_OCR.Name = "tab_OCR";
            // 
            // groupOCR
            // 
            this.groupOCR.Items.Add(this.buttonFromClipboard);
            this.groupOCR.Items.Add(this.buttonFromFile);
            this.groupOCR.Items.Add(this.buttonFromImage);
            this.groupOCR.Items.Add(this.comboBoxCurLang);
            this.groupOCR.Items.Add(this.comboBoxMagnification);
            this.groupOCR.Items.Add(this.editBoxResultOCR);
            this.groupOCR.Label = "OCR";
            this.groupOCR.Name = "groupOCR";
            // 
            // buttonFromClipboard
            // 
            this.buttonFromClipboard.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonFromClipboard.Label = "From Clipboard";
            this.buttonFromClipboard.Name = "buttonFromClipboard";
            this.buttonFromClipboard.OfficeImageId = "ConversationGroupClipboard";
            this.buttonFromClipboard.ShowImage = true;
            this.buttonFromClipboard.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ButtonFromClipboard_Click);
            // 
            // buttonFromFile
            // 
            this.buttonFromFile.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonFromFile.Label = "From File";
            this.buttonFromFile.Name = "buttonFromFile";
            this.buttonFromFile.OfficeImageId = "FileOpen";
            this.buttonFromFile.ShowImage = true;
            this.buttonFromFile.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ButtonFromFile_Click);
            // 
            // buttonFromImage
            // 
            this.buttonFromImage.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonFromImage.Image = ((System.Drawing.Image)(resources.GetObject("buttonFromImage.Image")));
            this.buttonFromImage.Label = "Selected Image";
            this.buttonFromImage.Name = "buttonFromImage";
            this.buttonFromImage.ShowImage = true;
            this.buttonFromImage.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ButtonFromImage_Click);
            // 
            // comboBoxCurLang
            // 
            this.comboBoxCurLang.Label = "Lang.";
            this.comboBoxCurLang.Name = "comboBoxCurLang";
            this.comboBoxCurLang.SizeString = "フォークランド（マルビナス）諸島";
            this.comboBoxCurLang.Text = null;
            this.comboBoxCurLang.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ComboBoxCurLang_TextChanged);
            // 
            // comboBoxMagnification
            // 
            this.comboBoxMagnification.Label = "Magnification";
            this.comboBoxMagnification.Name = "comboBoxMagnification";
            this.comboBoxMagnification.Text = null;
            this.comboBoxMagnification.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.comboBoxMagnification_TextChanged);
            // 
            // editBoxResultOCR
            // 
            this.editBoxResultOCR.Label = "Result";
            this.editBoxResultOCR.MaxLength = 1024;
            this.editBoxResultOCR.Name = "editBoxResultOCR";
            this.editBoxResultOCR.ScreenTip = "Short Result";
            this.editBoxResultOCR.SizeString = "フォークランド（マルビナス）諸島                                                                ";
            this.editBoxResultOCR.Text = null;
            // 
            // groupOCRData
            // 
            this.groupOCRData.Items.Add(this.buttonDownloadLangData);
            this.groupOCRData.Items.Add(this.comboBoxDownloadLang);
            this.groupOCRData.Label = "Trained Data";
            this.groupOCRData.Name = "groupOCRData";
            // 
            // buttonDownloadLangData
            // 
            this.buttonDownloadLangData.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonDownloadLangData.Image = ((System.Drawing.Image)(resources.GetObject("buttonDownloadLangData.Image")));
            this.buttonDownloadLangData.Label = "DownLoad";
            this.buttonDownloadLangData.Name = "buttonDownloadLangData";
            this.buttonDownloadLangData.ShowImage = true;
            this.buttonDownloadLangData.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ButtonDownloadLangData_Click);
            // 
            // comboBoxDownloadLang
            // 
            this.comboBoxDownloadLang.Label = "Lang.";
            this.comboBoxDownloadLang.Name = "comboBoxDownloadLang";
            this.comboBoxDownloadLang.SizeString = "フォークランド（マルビナス）諸島";
            this.comboBoxDownloadLang.Text = null;
            this.comboBoxDownloadLang.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ComboBoxDownloadLang_TextChanged);
            // 
            // groupSettingAndInfo
            // 
            this.groupSettingAndInfo.Items.Add(this.checkBoxSwitchEnglishUI);
            this.groupSettingAndInfo.Items.Add(this.checkBoxUseMeaageBox);
            this.groupSettingAndInfo.Items.Add(this.checkBoxShowOcrPrompt);
            this.groupSettingAndInfo.Items.Add(this.buttonInformation);
            this.groupSettingAndInfo.Label = "Setting and Info";
            this.groupSettingAndInfo.Name = "groupSettingAndInfo";
            // 
            // checkBoxSwitchEnglishUI
            // 
            this.checkBoxSwitchEnglishUI.Label = "English UI";
            this.checkBoxSwitchEnglishUI.Name = "checkBoxSwitchEnglishUI";
            this.checkBoxSwitchEnglishUI.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CheckBoxSwitchEnglishUI_Click);
            // 
            // checkBoxUseMeaageBox
            // 
            this.checkBoxUseMeaageBox.Label = "Use Message Box OCR";
            this.checkBoxUseMeaageBox.Name = "checkBoxUseMeaageBox";
            this.checkBoxUseMeaageBox.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CheckBoxUseMeaageBox_Click);
            // 
            // checkBoxShowOcrPrompt
            // 
            this.checkBoxShowOcrPrompt.Checked = true;
            this.checkBoxShowOcrPrompt.Label = "Show OCR Prompt";
            this.checkBoxShowOcrPrompt.Name = "checkBoxShowOcrPrompt";
            this.checkBoxShowOcrPrompt.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CheckBoxShowOcrPrompt_Click);
            // 
            // buttonInformation
            // 
            this.buttonInformation.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonInformation.Label = "Information";
            this.buttonInformation.Name = "buttonInformation";
            this.buttonInformation.OfficeImageId = "InformationDialog";
            this.buttonInformation.ShowImage = true;
            this.buttonInformation.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonInformation_Click);
            // 
            // Ribbon_Word
            // 
            this.Name = "Ribbon_Word";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab_OCR);
            this.Close += new System.EventHandler(this.Ribbon_Word_Close);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.Ribbon_Word_Load);
            this.tab_OCR.ResumeLayout(false);
            this.tab_OCR.PerformLayout();
            this.groupOCR.ResumeLayout(false);
            this.groupOCR.PerformLayout();
            this.groupOCRData.ResumeLayout(false);
            this.groupOCRData.PerformLayout();
            this.groupSettingAndInfo.ResumeLayout(false);
            this.groupSettingAndInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab_OCR;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupOCR;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupOCRData;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxCurLang;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxDownloadLang;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupSettingAndInfo;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxSwitchEnglishUI;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxShowOcrPrompt;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox checkBoxUseMeaageBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox editBoxResultOCR;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBoxMagnification;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonFromClipboard;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonFromFile;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonFromImage;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonDownloadLangData;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonInformation;
    }

    partial class ThisRibbonCollection
    {
        internal Ribbon_Word Ribbon_Word
        {
            get { return this.GetRibbon<Ribbon_Word>(); }
        }
    }
}
