/*
 * Tests AddinUtility's path building and its folder and file helpers against real folders under
 * the machine-wide application data folder. xUnit makes a new instance for each test and disposes
 * it afterwards. Every test therefore starts without the test add-in's folder and can create files
 * in it freely.
 */
using System;
using System.IO;
using LanvaRen;
using Xunit;

namespace Office_OCR.Tests
{
    public sealed class AddinUtilityTests : IDisposable
    {
        private const string Addin = "LanvaRen-Tests";
        private static readonly string ProgramData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ZaltaDor\" + Addin;

        public void Dispose()
        {
            // Recursive delete after an Exists check, because some tests, such as the pure path
            // test, never create the folder.
            if (Directory.Exists(ProgramData))
                Directory.Delete(ProgramData, true);
        }

        [Fact]
        public void PathsPerAddinAndOfficeName()
        {
            // Office names match in any case and come back in a fixed spelling ("word" gives Word,
            // "POWERPOINT" gives PowerPoint).
            Assert.Equal(ProgramData, AddinUtility.GetProgramDataPath(Addin));
            Assert.Equal(ProgramData + @"\Word", AddinUtility.GetProgramDataPathEachAddin(Addin, "word"));
            Assert.Equal(ProgramData + @"\PowerPoint", AddinUtility.GetProgramDataPathEachAddin(Addin, "POWERPOINT"));
            // An unknown office name, an empty add-in name or an empty office name gives
            // string.Empty rather than an exception.
            Assert.Equal(string.Empty, AddinUtility.GetProgramDataPathEachAddin(Addin, "Visio"));
            Assert.Equal(string.Empty, AddinUtility.GetProgramDataPathEachAddin(string.Empty, "Word"));
            Assert.Equal(string.Empty, AddinUtility.GetProgramDataPathEachAddin(Addin, string.Empty));
        }

        [Fact]
        public void FoldersAreCheckedAndMade()
        {
            // The sub-folder is created, but the returned path is the office folder only (here
            // ...\Excel, not ...\Excel\data). Both sides go through GetFullPath, so only the
            // location has to match.
            Tuple<bool, string> made = AddinUtility.CheckAndMakeProgramDataPath(Addin, "Excel", "data");
            Assert.True(made.Item1);
            Assert.Equal(Path.GetFullPath(ProgramData + @"\Excel"), Path.GetFullPath(made.Item2));
            Assert.True(Directory.Exists(ProgramData + @"\Excel\data"));
            // An unknown office name creates nothing and returns (false, string.Empty).
            Assert.Equal(new Tuple<bool, string>(false, string.Empty), AddinUtility.CheckAndMakeProgramDataPath(Addin, "Visio", "data"));
            Assert.True(AddinUtility.MakeFolder(ProgramData + @"\Excel\more"));
            Assert.True(Directory.Exists(ProgramData + @"\Excel\more"));
        }

        [Fact]
        public void FileChecksGiveThePathEvenWhenTheFileIsMissing()
        {
            string file = ProgramData + @"\Common\data\a.zip";
            // "common" is spelled Common in the result, and a missing file still returns its full
            // path, with false.
            Assert.Equal(new Tuple<bool, string>(false, file), AddinUtility.CheckAndMakeProgramDataFile(Addin, "common", "data", "a.zip"));
            Assert.False(AddinUtility.CheckAndMakeProgramData_UnzipFile(Addin, "common", "data", "a.zip"));
            AddinUtility.MakeFolder(ProgramData + @"\Common\data");
            File.WriteAllText(file, "zip");
            Assert.Equal(new Tuple<bool, string>(true, file), AddinUtility.CheckAndMakeProgramDataFile(Addin, "common", "data", "a.zip"));
            // The file holds plain text, not a zip archive, yet true is expected once it exists.
            Assert.True(AddinUtility.CheckAndMakeProgramData_UnzipFile(Addin, "common", "data", "a.zip"));
        }

        [Fact]
        public void AllMatchingFilesAreDeletedOncePastTheLimit()
        {
            // Before the Word\Temp folder exists, the call returns false.
            Assert.False(AddinUtility.CheckAndDeleteAllFiles(Addin, "Word", "Temp", 2, "*.png"));
            string folder = ProgramData + @"\Word\Temp\";
            AddinUtility.MakeFolder(folder);
            File.WriteAllText(folder + "keep.txt", "");
            File.WriteAllText(folder + "1.png", "");
            File.WriteAllText(folder + "2.png", "");
            // Two .png files against a limit of 2 are not past the limit, so true is returned and
            // all three files stay.
            Assert.True(AddinUtility.CheckAndDeleteAllFiles(Addin, "Word", "Temp", 2, "*.png"));
            Assert.Equal(3, Directory.GetFiles(folder).Length);
            File.WriteAllText(folder + "3.png", "");
            // With three .png files, 3 > 2, so every .png file is deleted, not just the extra one;
            // keep.txt does not match "*.png" and remains.
            Assert.True(AddinUtility.CheckAndDeleteAllFiles(Addin, "Word", "Temp", 2, "*.png"));
            Assert.Equal(new[] { "keep.txt" }, Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName));
        }
    }
}
