/*
 * Downloads a URL to a local file through WebClient and copies the response stream in 4 KB chunks.
 * The bytes written so far are counted in a public field that callers can read while the copy
 * runs. ReadFromUrlAsync resets that counter, hands both streams to CopyFilesAsync, and turns any
 * exception into a false result.
 */
using System;
using System.Threading.Tasks;
using System.Net;
using System.IO;


namespace Office_OCR
{
    public class DownLoader
    {
        /// <summary>
        /// Running total of bytes written by the current download. It is reset only after the
        /// response stream opens and the destination file is created, so it keeps the previous
        /// download's count until then.
        /// </summary>
        public int totalDownLoadByte;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DownLoader()
        {
            totalDownLoadByte = 0;
        }

        /// <summary>
        /// ファイルをダウンロードし結果を bool 型で返す
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="destPath">保存先のパス</param>
        /// <returns>ダウンロードが正常に終了すれば true を返す。失敗した場合は false を返す</returns>
        public async Task<bool> ReadFromUrlAsync(Uri url, string destPath)
        {
            // ServicePointManager.SecurityProtocol is process-wide, so the TLS setting made here
            // also applies to later connections elsewhere in the add-in.
            try
            {
                //Webサーバにアクセスする
                using (System.Net.WebClient webClient = new System.Net.WebClient())
                {
                    //Tls1.1/Tls1.2でアクセスする
                    System.Net.ServicePointManager.SecurityProtocol =
                        System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls11;

                    //Streamを開き、読み込んだデータの保存する
                    using (Stream stream = await webClient.OpenReadTaskAsync(url))
                    {

                        //ファイル書き込みのストリーム
                        using (FileStream Destination = File.Create(destPath))
                        {
                            totalDownLoadByte = 0;
                            //ストリームを書き出す
                            await CopyFilesAsync(stream, Destination);
                            // Returning inside the using blocks still disposes the file and
                            // response streams before the caller sees true.
                            return true;
                        }
                    }

                }
            }
            catch (System.Exception ec)
            {
                //ダウンロードエラー
                ec.ToString();
            }
            // Reached only after an exception; a destination file already created by File.Create
            // stays on disk.
            return false;
        }

        private async Task CopyFilesAsync(Stream Source, FileStream Destination)
        {
            //4KBずつ読み込み繰り返し処理
            byte[] buffer = new byte[4096];
            int numRead;
            // A ReadAsync result of 0 marks end of stream; a chunk may be shorter than 4096 bytes,
            // so only numRead bytes are written and counted.
            while ((numRead = await Source.ReadAsync(buffer, 0, buffer.Length)) != 0)
            {
                //書き込む
                await Destination.WriteAsync(buffer, 0, numRead);
                totalDownLoadByte += numRead;
            }
        }
    }
}
