/*
 * Runs each test against a small HTTP server on a loopback port, which the constructor starts and
 * Dispose closes, and points the add-in at it through an environment variable. The tests then
 * drive the ribbon to download a language, ask for one the table lacks, and call the downloader
 * directly for a file the server does not hold.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Office_OCR.Tests
{
    /// <summary>
    /// Downloads from a server on this machine that holds afr.traineddata, a copy of Debian's
    /// English trained data, and nothing else.
    /// </summary>
    public sealed class DownloadTests : IDisposable
    {
        private const string Served = "/usr/share/tesseract-ocr/5/tessdata/eng.traineddata";
        private readonly HttpListener _server = new HttpListener();
        private readonly string _address;

        public DownloadTests()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once so that
            // HttpListener can take that port for its prefix, which must end in a slash.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            _address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            _server.Prefixes.Add(_address);
            _server.Start();
            // Serves requests one at a time on a pool thread while the listener is listening. Only
            // the path /afr.traineddata gets the file's bytes; any other path gets a 404 with no
            // body.
            Task.Run(() =>
            {
                while (_server.IsListening)
                {
                    HttpListenerContext context = _server.GetContext();
                    byte[] served = File.ReadAllBytes(Served);
                    if (context.Request.Url.AbsolutePath == "/afr.traineddata")
                        context.Response.OutputStream.Write(served, 0, served.Length);
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            });
            // The first test compares the downloaded bytes with the served file, which shows that
            // the download takes its base address from this variable.
            Environment.SetEnvironmentVariable("OFFICE_OCR_TRAINEDDATA_URL", _address);
        }

        public void Dispose()
        {
            // Cleared before the server closes so that a later test class does not download from a
            // server that is gone.
            Environment.SetEnvironmentVariable("OFFICE_OCR_TRAINEDDATA_URL", null);
            _server.Close();
        }

        [Fact]
        public void DownloadLandsAndTheLanguageCanBeChosen()
        {
            string folder = Path.Combine(StartTests.TrainedData, "Afrikaans");
            // Remembered so that the finally block removes the Afrikaans folder only when this
            // test made it.
            bool existed = Directory.Exists(folder);
            try
            {
                using (var word = new WordWindow())
                {
                    word.Enter("comboBoxDownloadLang", "アフリカーンス語");
                    // dialogs: 1 keeps the window pumping until the awaited download has shown its
                    // one message box.
                    var shown = WordWindow.Answering(() => word.Click("buttonDownloadLangData"), dialogs: 1);
                    Assert.Equal(new[] { "Success to Download OCR trained data" }, shown);
                    Assert.Equal(File.ReadAllBytes(Served), File.ReadAllBytes(Path.Combine(folder, "afr.traineddata")));
                    Assert.Contains("アフリカーンス語", word.Input<ComboBox>("comboBoxCurLang").Items.Cast<object>().Select(item => item.ToString()));
                }
            }
            finally
            {
                if (!existed && Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnUnknownLanguageWritesNothing()
        {
            using (var word = new WordWindow())
            {
                string[] before = Directory.GetFileSystemEntries(StartTests.TrainedData);
                word.Enter("comboBoxDownloadLang", "xyz");
                var shown = WordWindow.Answering(() => word.Click("buttonDownloadLangData"), dialogs: 1);
                Assert.Equal(new[] { "No exist such a Language" }, shown);
                Assert.Equal(before, Directory.GetFileSystemEntries(StartTests.TrainedData));
            }
        }

        [Fact]
        public async Task AFileTheServerLacksIsAFailedDownload()
        {
            string destination = Path.GetTempFileName();
            Assert.False(await new DownLoader().ReadFromUrlAsync(new Uri(_address + "eng.traineddata"), destination));
            File.Delete(destination);
        }
    }
}
