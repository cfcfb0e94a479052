using System;
using System.Windows.Forms;

namespace Office_OCR
{
    /// <summary>
    /// イベント引数
    /// </summary>
    /// =============================================================
    // クラス名      MyEventArgs
    // 説明         テキストボックスに文字を書くイベントアーギュメント
    // 作成日        2022年6月6日
    //============================================================
    public class MyEventArgs : EventArgs
    {
        #region イベント引数のフィールドを定義
        /// <summary>
        /// 文字をおくるフィールド
        /// </summary>
        public string Message { get; set; }


        /// <summary>
        /// Message stays null until the sender assigns it.
        /// </summary>
        public MyEventArgs()
        {

        }

        #endregion
    }
    /// <summary>
    /// テキストボックスにメッセージを書くクラス
    /// Messageを渡されたら書くのが役割
    /// 書くメッセージに関しては、他クラスが担当
    /// </summary>
    /// =============================================================
    // クラス名     LineWriter
    // 説明         テキストボックスにメッセージを書くクラス
    // 　          　Messageを渡されたら書くのが役割
    // 作成日       2022年6月6日
    //============================================================
    public class LineWriter
    {
        #region イベント引数を定義
        /// <summary>
        /// イベント引数を定義し、他クラスが使用できるように
        /// </summary>
        public event EventHandler<MyEventArgs> WriteLined;

        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// =============================================================
        // 　関数名     LineWriter
        // 　説明       コンストラクタ
        //============================================================
        public LineWriter()
        {

        }

        /// <summary>
        /// Sendから来たメッセージをイベント引数に代入
        /// Sendから来たメッセージをテキストボックスに書く
        /// </summary>
        /// <param name="message">書くメッセージ</param>
        /// =============================================================
        // 　関数名     WriteLine
        // 　説明       Sendから来たメッセージをイベント引数に代入
        // 　          　Sendから来たメッセージをテキストボックスに書く
        //============================================================
        public void WriteLine(string message)
        {
            // A new argument object is created for each line, so handlers may keep it without it
            // being overwritten by later lines.
            MyEventArgs arg = new MyEventArgs();
            arg.Message = message;
            // The message is passed on unchanged. No timestamp or line break is added here.
            OnWriteLine(arg);
        }

        /// <summary>
        /// WriteLinedがnullのときは処理しない。
        /// </summary>
        /// <param name="e">イベント引数</param>
        /// =============================================================
        // 　関数名    OnWriteLine
        // 　説明       WriteLinedがnullのときは処理しない
        //============================================================
        protected virtual void OnWriteLine(MyEventArgs e)
        {
            // The delegate is read once, so a handler removed during the call cannot cause a null
            // reference. With no subscribers, the message is dropped silently. Handlers run
            // synchronously on the calling thread, one after another.
            WriteLined?.Invoke(this, e);
        }
    }
}
