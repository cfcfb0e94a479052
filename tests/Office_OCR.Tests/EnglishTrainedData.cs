using System;
using System.IO;

namespace Office_OCR.Tests
{
    /// <summary>
    /// Puts Debian's English trained data where a download would, for the tests that read pictures,
    /// and removes it afterwards if it was not there before.
    /// </summary>
    public sealed class EnglishTrainedData : IDisposable
    {
        public static readonly string Picture = Path.GetFullPath(Path.Combine("data", "hello.png"));
        private static readonly string Folder = Path.Combine(StartTests.TrainedData, "English");
        private readonly bool _made = !Directory.Exists(Folder);

        public EnglishTrainedData()
        {
            if (_made)
            {
                Directory.CreateDirectory(Folder);
                File.Copy("/usr/share/tesseract-ocr/5/tessdata/eng.traineddata", Path.Combine(Folder, "eng.traineddata"));
            }
        }

        public void Dispose()
        {
            if (_made)
                Directory.Delete(Folder, true);
        }
    }
}
