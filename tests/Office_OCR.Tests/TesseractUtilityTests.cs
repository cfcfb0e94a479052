/*
 * Checks the language table and its lookups directly, without the ribbon. It covers the table size
 * and one full entry, Search on each column, name-to-code and name-to-folder lookups for each UI
 * language, and the listing of subfolders.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Office_OCR.Tests
{
    public class TesseractUtilityTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own fresh table.
        /// </summary>
        private readonly List<TesseractLang> _table = TesseractUtility.MakeTesseractLangsList();

        [Fact]
        public void TheTableGivesCodeNamesFolderAndFile()
        {
            Assert.Equal(129, _table.Count);
            TesseractLang japanese = _table[60];
            Assert.Equal(new[] { "jpn", "日本語", "Japanese", "Japanese", "jpn.traineddata" },
                new[] { japanese.LangIso639, japanese.LangJpn, japanese.LangEng, japanese.TrainedDataFolderName, japanese.TrainedDataFileName });
            // Search on the Eng column matches names exactly as they are stored, such as these
            // three.
            Assert.Equal("hye.traineddata", TesseractUtility.Search("Hye", LangProperty.Eng, _table).TrainedDataFileName);
            Assert.Equal("aze_cyrl", TesseractUtility.Search("Azerbaijani_Cryl", LangProperty.Eng, _table).LangIso639);
            Assert.Equal("syr.traineddata", TesseractUtility.Search("Syr", LangProperty.Eng, _table).TrainedDataFileName);
        }

        [Fact]
        public void SearchGivesTheEntryAnEmptyOneOrNull()
        {
            Assert.Equal("deu", TesseractUtility.Search("Deutsch", LangProperty.TrainedDataFolderName, _table).LangIso639);
            // A name that is not in the table gives an entry with an empty code, while an empty or
            // null list gives null.
            Assert.Equal(string.Empty, TesseractUtility.Search("Klingon", LangProperty.Eng, _table).LangIso639);
            Assert.Null(TesseractUtility.Search("English", LangProperty.Eng, new List<TesseractLang>()));
            Assert.Null(TesseractUtility.Search("English", LangProperty.Eng, null));
        }

        [Fact]
        public void NamesAreLookedUpInTheUiLanguage()
        {
            Assert.Equal("jpn", TesseractUtility.GetIso639Name("日本語", "JPN", _table));
            Assert.Equal("eng", TesseractUtility.GetIso639Name("English", "ENG", _table));
            // The UI code picks the column that is searched. An English name under JPN, an unknown
            // code, or a lower-case code all give an empty string.
            Assert.Equal(string.Empty, TesseractUtility.GetIso639Name("English", "JPN", _table));
            Assert.Equal(string.Empty, TesseractUtility.GetIso639Name("English", "FRA", _table));
            Assert.Equal("English", TesseractUtility.GetTrainedDataFolderName("英語", "JPN", _table));
            Assert.Equal("Japanese", TesseractUtility.GetTrainedDataFolderName("Japanese", "ENG", _table));
            Assert.Equal(string.Empty, TesseractUtility.GetTrainedDataFolderName("英語", "eng", _table));
        }

        [Fact]
        public void ExistingDirsOfAMissingFolderIsNull()
        {
            Assert.Null(TesseractUtility.MakeCurrentExistDirs(Path.Combine(Path.GetTempPath(), "no-such-folder-ocr")));
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ocr-dirs", "English")).Parent.FullName;
            // Only the subfolder names come back, not full paths.
            Assert.Equal(new[] { "English" }, TesseractUtility.MakeCurrentExistDirs(folder));
            Directory.Delete(folder, true);
        }
    }
}
