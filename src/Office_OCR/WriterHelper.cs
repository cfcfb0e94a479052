using System;

namespace Office_OCR
{
    /// <summary>
    /// LineWriterで書き出すメッセージの整形をまとめた静的なクラス
    /// </summary>
    /// =============================================================
    // クラス名     WriterHelper
    //============================================================
    public static class WriterHelper
    {
        /// <summary>
        /// メッセージを、ライターで書き出す処理に通常と異なる
        /// プレフィックスを付けて返す
        /// </summary>
        /// <remarks>
        ///　　（従来は　　メッセージ＋ "\r\n"）
        /// </remarks>
        ///<param name="message">ライターで書く予定のメッセージ</param>
        /// =============================================================
        //　関数名　FormatWriter
        //　説明　日時のプレフィックスと改行を付けて返す
        //　引数　string字列
        //　戻り値　string字列
        //============================================================
        public static string FormatWriter(string message)
        {
            // DateTime.Now gives local time. The prefix is always 28 characters: a 23-character
            // timestamp with milliseconds plus "  >  ". In a custom format, "/" and ":" become the
            // current culture's date and time separators. "\r\n" ends each line, so messages
            // appended in turn each start on a new line.
            return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff  >  ") + message + "\r\n";
        }
    }

}
