namespace Office_OCR
{
    /// <summary>
    /// TesseractUtility.Search で検索する TesseractLang の項目
    /// </summary>
    public enum LangProperty
    {
        Iso639,
        Jpn,
        Eng,
        TrainedDataFolderName,
        TrainedDataFileName
    }
}
