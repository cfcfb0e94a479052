/*
 * Builds a fixed table of the languages Tesseract can read and looks entries up by any one of
 * their fields. MakeLangList holds the raw rows as "code,Japanese name,English name" strings.
 * MakeTesseractLangsList splits each row into a TesseractLang record. Search, GetIso639Name and
 * GetTrainedDataFolderName then look up the list that the caller passes in. Nothing is cached, so
 * the caller must first call MakeTesseractLangsList and keep its result. MakeCurrentExistDirs is
 * separate: it lists the immediate subfolder names of a path. Failures are caught and come back as
 * null or as a blank record, never as an exception from the try blocks.
 */
using System;
using System.Collections.Generic;
using Tesseract;
using System.IO;

namespace Office_OCR
{
    /// <summary>
    /// Tesseract Ocrサービス関連の独自機能を纏めたクラス。
    /// </summary>
    ///============================================================
    // 関数名       TesseractUtility
    // 説明         Tesseract Ocrサービス関連の独自機能を纏めたクラスをまとめる
    // 引数         なし
    // 戻り値        なし
    //============================================================
    public static class TesseractUtility
    {
        /// <summary>
        /// テッセラクトOCRエンジンが認識する画像ファイル拡張子文字列
        /// </summary>
        public const string ImageFileExt = ".png";
        /// <summary>
        /// 認識させる言語の定数
        /// </summary>
        private const string LangJapanese = "JPN";
        /// <summary>
        /// GetIso639Name and GetTrainedDataFolderName compare the display-language code against
        /// these two constants with ordinal, case-sensitive ==. So "jpn" or "Jpn" matches neither
        /// constant.
        /// </summary>
        private const string LangEnglish = "ENG";


        /// <summary>
        /// Tesseract言語定義のリストを作成する。
        /// </summary>
        private static List<string> MakeLangList()
        {
            // Order matters, because Search stops at the first row that matches. The split is on
            // the ASCII comma only, so the ideographic comma "、" inside the Catalan and Romanian
            // Japanese names stays within one field. Spaces around the English names (as in "
            // Uzbekistan" or "Swahili ") are kept verbatim and must be matched exactly.
            var list = new List<string>
            {
                //Listの中は”trainedDataファイル名,日本語,英語”
                "afr,アフリカーンス語,Afrikaans",
                "amh,アムハラ語,Amharic",
                "ara,アラビア語,Arabic",
                "asm,アッサム語,Assamese",
                "aze,アゼルバイジャン語,Azerbaijani",
                "aze_cyrl,アゼルバイジャン Cryl,Azerbaijani_Cryl",
                "bel,ベラルーシ語,Belarusian",
                "ben,ベンガル語,Bengali",
                "bod,チベット語,Tibetan",
                "bos,ボスニア語,Bosnian",
                "bre,ブルトン語,Breton",
                "bul,ブルガリア語,Bulgarian",
                "cat,カタルーニャ語、バレンシア語,Catalan",
                "ceb,Ceb,Ceb",
                "ces,チェコ語,Czech",
                "chi_sim,中国語 簡体字,Chinese_Simple",
                "chi_sim_vert,中国語 簡体字 縦書き,Chinese_Simple_Vert",
                "chi_tra,中国語 繁体字,Chinese_Trad",
                "chi_tra_vert,中国語 繁体字 縦書き,Chinese_Trad_Vert",
                "chr,Chr,Chr",
                "cos,コルシカ語,Corsu",
                "cym,ウェールズ語,Cymraeg",
                "dan,デンマーク語,Dansk",
                "dan_old,デンマーク 古語,Dansk_Old",
                "deu,ドイツ語,Deutsch",
                "deu_frk,ドイツ語 Frk,Deutsch_Frk",
                "div,ディベヒ語,Dhivehi",
                "dzo,ゾンカ語,Dzongkha",
                "ell,ギリシア語,Greek",
                "eng,英語,English",
                "enm,Enm,Enm",
                "epo,エスペラント,Esperanto",
                "equ,Equ,Equ",
                "est,エストニア語,Estonian",
                "eus,バスク語,Basque",
                "fao,フェロー語,Faroe",
                "fas,ペルシア語,Farsi_Persian",
                "fil,フィリピノ語,Filipino",
                "fin,フィンランド語,Finnish",
                "fra,フランス語,French",
                "frk,Frk,Frk",
                "frm,中期フランス語,Middle_French",
                "fry,西フリジア語,West_Frisian ",
                "gla,スコットランド・ゲール語,Gàidhlig",
                "gle,アイルランド語,Gaeilge",
                "glg,ガリシア語,Galego",
                "grc,Grc,Grc",
                "guj,グジャラート語,Gujarati",
                "hat,ハイチ語,Haitian",
                "heb,ヘブライ語,Hebrew",
                "hin,ヒンディー語,Hindi",
                "hrv,Hrv,Hrv",
                "hun,ハンガリー語,Hungary",
                "hye,Hye,Hye",
                "iku,イヌクティトゥット語,Inuktitut",
                "ind,インドネシア語,Indonesia",
                "isl,アイスランド語,ICELANDIC ",
                "ita,イタリア語,Italiano",
                "ita_old,イタリア 古語,Italiano_Old",
                "jav,ジャワ語,Javanese",
                "jpn,日本語,Japanese",
                "jpn_vert,日本語 縦書き,Japanese_Vert",
                "kan,カンナダ語,Kannada",
                "kat,グルジア語,Georgian",
                "kat_old,グルジア 古語,Georgian_Old",
                "kaz,カザフ語,Kazakhstan",
                "khm,クメール語,Khmer ",
                "kir,キルギス語,Kyrgyz",
                "kmr,Kmg,Kmr",
                "kor,韓国語,Korean",
                "kor_vert,韓国語　縦書き,Korean_Vert",
                "lao,ラーオ語,laos",
                "lat,ラテン語,latina ",
                "lav,ラトビア語,latvia",
                "lit,リトアニア語,Lithuanian",
                "ltz,ルクセンブルク語,Luxemburgisch",
                "mal,マラヤーラム語,Malayalam",
                "mar,マラーティー語,Marathi",
                "mkd,マケドニア語,Macedonia",
                "mlt,マルタ語,Malta",
                "mon,モンゴル語,Mongolian",
                "mri,Mri,Mri",
                "msa,マレー語,Malay",
                "mya,ビルマ語,Burmese",
                "nep,ネパール語,Nepali",
                "nld,オランダ語,Nederlands",
                "nor,ノルウェー語,norsk",
                "oci,オック語,Occitan",
                "ori,オリヤー語,Oriya",
                "osd,Osd,Osd",
                "pan,パンジャーブ語,Panjabi",
                "pol,ポーランド語,polski",
                "por,ポルトガル語,Portuguese",
                "pus,パシュトー語,Pashto",
                "que,ケチュア語,Quechua",
                "ron,ルーマニア語、モルドバ語,Romania",
                "rus,ロシア語,Russian",
                "san,サンスクリット,Sanskrit",
                "sin,Sin,Sin",
                "slk,スロバキア語,Slovak",
                "slk_frak,スロバキア語 Frak,Slovak_Frak",
                "slv,スロベニア語,Slovenia",
                "snd,シンド語,Sindhi",
                "spa,スペイン語,Spanish",
                "spa_old,スペイン 古語,Spanish Old",
                "sqi,Sqi,Sqi",
                "srp,セルビア語,Serbian",
                "srp_latn,セルビア Latn,Serbian_Latn",
                "sun,スンダ語,Sunda",
                "swa,スワヒリ語,Swahili ",
                "swe,スウェーデン語,Swedish",
                "Syr,Syr,Syr",
                "tam,タミル語,Tamil",
                "tat,タタール語,Tatar",
                "tel,テルグ語,Telugu",
                "tgk,タジク語,Tajik",
                "tgl,タガログ語,Tagalog ",
                "tha,タイ語,Thai",
                "tir,ティグリニャ語,Tigrinya",
                "ton,トンガ語,Tonga",
                "tur,トルコ語,Turkish",
                "uig,ウイグル語,Uyghur",
                "ukr,ウクライナ語,Ukrainian",
                "urd,ウルドゥー語,Urdu",
                "uzb,ウズベク語, Uzbekistan",
                "uzb_cyrl,ウズベク語 Cyrl,Uzbekistan_Cyrl",
                "vie,ベトナム語,Vietnam",
                "yid,イディッシュ語,Yiddish",
                "yor,ヨルバ語,Yoruba"};
            // A new list is built on every call, so callers cannot share or corrupt one instance.
            return list;
        }

        /// <summary>
        /// 対象フォルダに存在するフォルダ名の一覧を作成する
        /// </summary>
        ///============================================================
        // 関数名       MakeCurrentExistDirs
        // 説明         対象フォルダに存在するフォルダ名の一覧を作成する
        // 引数         path 対象フォルダのパス
        // 戻り値        フォルダ名の一覧（失敗時はnull）
        //============================================================
        public static List<string> MakeCurrentExistDirs(string path)
        {
            // Any exception from DirectoryInfo or GetDirectories is swallowed here, including a
            // null, invalid, missing or inaccessible path, and null is returned. Callers must tell
            // null (failure) apart from an empty list (a folder with no subfolders).
            try
            {
                //あるフォルダからそのフォルダ下にあるディレクトリを抽出します。
                DirectoryInfo di = new DirectoryInfo(path);
                // The "*" pattern with TopDirectoryOnly returns only the direct children, not
                // nested folders.
                DirectoryInfo[] dis = di.GetDirectories("*", SearchOption.TopDirectoryOnly);
                List<string> lsstr = new List<string>();
                for (int i = 0; i < dis.Length; i++)
                {
                    // Only the bare folder name is stored, not the full path. For example, a
                    // subfolder "jpn" under "tessdata" adds "jpn".
                    lsstr.Add(dis[i].Name);
                }
                return lsstr;
            }
            catch (Exception)
            {
            }
            return null;
        }




        /// <summary>
        /// Tesseract用言語対応表リストを作成する。
        /// </summary>
        ///============================================================
        // 関数名       MakeTesseractLangsList
        // 説明         Tesseract用言語対応表リストを作成する
        // 引数         なし
        // 戻り値        言語対応表リスト（失敗時はnull）
        //============================================================
        public static List<TesseractLang> MakeTesseractLangsList()
        {
            // Any exception while building the table makes the method return null instead of a
            // partial list.
            try
            {
                //初期化漏れの対策で、データのリロードは、最初に、newしてから行う
                List<TesseractLang> lsTesseractLangs = new List<TesseractLang>();
                // The rows come from MakeLangList, so the result always has one record per row, in
                // the same order.
                var lang = MakeLangList();
                foreach (var item in lang)
                {
                    //定義文をカンマで切り出しすると、必ず３つの文字列が取得できる
                    string[] para = item.Split(',');
                    //trainedDataファイル名は、小文字で処理させるのが正義だが、念を入れて小文字化する
                    string trainedDataFolderName = para[0].ToLower();
                    // The constructor arguments are (iso639, jpn, eng, folder, file), so the
                    // English name is passed twice. Traced for "jpn,日本語,Japanese": LangIso639
                    // "jpn", LangJpn "日本語", LangEng "Japanese", TrainedDataFolderName "Japanese",
                    // TrainedDataFileName "jpn.traineddata". The code is lowercased first, so the
                    // row "Syr" is stored as "syr" / "syr.traineddata".
                    lsTesseractLangs.Add(new TesseractLang(trainedDataFolderName, para[1], para[2], para[2], trainedDataFolderName + ".traineddata"));
                }
                return lsTesseractLangs;
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// 指定された項目の値で、言語対応表から言語を検索する
        /// </summary>
        ///============================================================
        // 関数名       Search
        // 説明         指定された項目の値で、言語対応表から言語を検索する
        // 引数         name 検索する値、property 検索する項目、tessLangList 言語対応表
        // 戻り値        見つかった言語（リストが空の場合はnull）
        //============================================================
        public static TesseractLang Search(string name, LangProperty property, List<TesseractLang> tessLangList)
        {
            // There are three outcomes. A null or empty list returns null. No match returns a
            // blank record. An exception also returns a blank record, at the end of the method.
            try
            {
                // GetIso639Name and GetTrainedDataFolderName read a property from this result
                // without a null check. Their list must therefore be non-null and non-empty, or
                // they throw NullReferenceException.
                if (tessLangList == null) return null;
                if (tessLangList.Count == 0) return null;

                // Starting from a blank record means that a miss returns an object whose fields
                // are all String.Empty, not null.
                TesseractLang ret=new TesseractLang();

                foreach(TesseractLang item in tessLangList)
                {
                    bool hit = false;
                    // The property argument picks which field is compared with name, using exact,
                    // case-sensitive string equality. A LangProperty value not listed below hits
                    // default, never matches, and leaves the blank record.
                    switch (property)
                    {
                        //Propertyで指定された名前からTesseractLang型オブジェクトを取得する
                        case LangProperty.Iso639:
                            // Codes were lowercased when the table was built, so "JPN" does not
                            // find the Japanese entry, but "jpn" does.
                            if (item.LangIso639 == name)
                            {
                                ret = item;
                                hit = true;
                            }
                            break;
                        case LangProperty.Jpn:
                            if (item.LangJpn == name)
                            {
                                ret = item;
                                hit = true;
                            }
                            break;
                        case LangProperty.Eng:
                            if (item.LangEng == name)
                            {
                                ret = item;
                                hit = true;
                            }
                            break;
                        // Because of how MakeTesseractLangsList fills the records, this field
                        // holds the English name. A search for "Japanese" here hits the jpn row,
                        // while a search for "jpn" does not.
                        case LangProperty.TrainedDataFolderName:
                            if (item.TrainedDataFolderName == name)
                            {
                                ret = item;
                                hit = true;
                            }
                            break;
                        // This field is the code plus ".traineddata", e.g. "eng.traineddata" for
                        // the English row.
                        case LangProperty.TrainedDataFileName:
                            if (item.TrainedDataFileName == name)
                            {
                                ret = item;
                                hit = true;
                            }
                            break;
                        default:
                            break;
                    }
                    // The loop ends at the first hit. If two rows share a value in the chosen
                    // field, the earlier row wins.
                    if (hit == true) break;
                }
                return  ret;
            }
            catch (Exception)
            {
            }
            // This line is reached only when an exception was caught inside the try block.
            return new TesseractLang();
        }

        /// <summary>
        /// 言語対応表を参照して、ISO639略称を返す
        /// </summary>
        ///============================================================
        // 関数名       GetIso639Name
        // 説明         言語対応表を参照して、ISO639略称を返す
        // 引数         langName 言語名、curLang 言語名の表示言語、lsLang 言語対応表
        // 戻り値        ISO639略称
        //============================================================
        public static string GetIso639Name(string langName, string curLang, List<TesseractLang> lsLang)
        {
                // If curLang is neither "JPN" nor "ENG", neither branch runs. The blank record
                // then stays, and the method returns String.Empty.
                TesseractLang lang = new TesseractLang();
                // The two ifs are independent, but the constants differ, so at most one search
                // runs.
                if (curLang == LangJapanese)
                {
                    //日本語
                    lang = Search(langName, LangProperty.Jpn, lsLang);
                }
                if (curLang == LangEnglish)
                {
                    //英語
                    lang = Search(langName, LangProperty.Eng, lsLang);
                }
                // Traced: with ("英語", "JPN") the Jpn search hits the eng row and the method
                // returns "eng". With ("English", "ENG") it returns the same. An unknown name
                // gives String.Empty.
                return lang.LangIso639;
        }
        /// <summary>
        /// 言語対応表を参照して、TrainedDataのフォルダ名を返す
        /// </summary>
        ///============================================================
        // 関数名       GetTrainedDataFolderName
        // 説明         言語対応表を参照して、TrainedDataのフォルダ名を返す
        // 引数         langName 言語名、curLang 言語名の表示言語、lsLang 言語対応表
        // 戻り値        TrainedDataのフォルダ名
        //============================================================
        public static string GetTrainedDataFolderName(string langName, string curLang, List<TesseractLang> lsLang)
        {
                // This method follows the same branching as GetIso639Name and differs only in
                // which field it returns.
                TesseractLang lang = new TesseractLang();
                if (curLang == LangJapanese)
                {
                    //日本語
                    lang = Search(langName,LangProperty.Jpn, lsLang);
                }
                if (curLang == LangEnglish)
                {
                    //英語
                    lang = Search(langName, LangProperty.Eng, lsLang);
                }
                // Given how the records are built, this returns the English name. For example,
                // ("日本語", "JPN") yields "Japanese", not "jpn". Use TrainedDataFileName or
                // LangIso639 when the file or code is needed.
                return lang.TrainedDataFolderName;
        }

    }



    /// <summary>
    /// Tesseractが認識させられる言語の構造体
    /// </summary>
    public class TesseractLang
    {
        //Tesseractが認識させられる言語と構成データを保管する構造体
        ///========================================================================
        // クラス名     TesseractLang
        // 説明         Tesseractが認識させられる言語の構造体
        //========================================================================

        /// <summary>
        /// プロパティ略称Iso639
        /// 例："jpn"（日本語）、"eng"（英語）
        /// </summary>
        private string _langIso639;

        /// <summary>
        /// プロパティ日本語言語名称
        /// なお、参照表にデータがない場合、空を返す
        /// 例："日本語"、"英語"
        /// </summary>
        private string _langJpn;

        /// <summary>
        /// プロパティ英語言語名称
        /// なお、参照表にデータがない場合、空を返す
        /// 例："Japanese"、"English"
        /// </summary>
        private string _langEng;

        /// <summary>
        /// プロパティTesseractに格納するtrainedDataフォルダ名
        /// 例："jpn"、"eng"
        /// </summary>
        private string _trainedDataFolderName;

        /// <summary>
        /// プロパティTesseractに格納するtrainedDataファイル名
        /// 例："jpn.traineddata"、"eng.traineddata"
        /// </summary>
        private string _trainedDataFileName;

        ///========================================================================
        // プロパティ名                  LangIso639
        //========================================================================
        public string LangIso639
        {
            get { return _langIso639; }
            set { _langIso639 = value; }
        }

        ///========================================================================
        // プロパティ名                  LangJpn
        //========================================================================
        public string LangJpn
        {
            get { return _langJpn; }
            set { _langJpn = value; }
        }

        ///========================================================================
        // プロパティ名                  LangEng
        //========================================================================
        public string LangEng
        {
            get { return _langEng; }
            set { _langEng = value; }
        }

        ///========================================================================
        // プロパティ名                  TrainedDataFolderName
        //========================================================================
        public string TrainedDataFolderName
        {
            get { return _trainedDataFolderName; }
            set { _trainedDataFolderName = value; }
        }

        ///========================================================================
        // プロパティ名                  TrainedDataFileName
        //========================================================================
        public string TrainedDataFileName
        {
            get { return _trainedDataFileName; }
            set { _trainedDataFileName = value; }
        }

        /// <summary>
        /// プロパティを全設定するコンストラクタ
        /// </summary>
        ///============================================================
        // 関数名       　　TesseractLang
        // 説明       　　  プロパティを全設定するコンストラクタ
        // 引数                各プロパティの値
        // 戻り値       　　  なし
        //============================================================
        public TesseractLang(string iso639, string jpn, string eng, string tarinedDataFolderName, string tarinedDataFileName)
        {
           
            // The fields are assigned positionally, with no validation or case change. Any
            // lowercasing is done by the caller, as MakeTesseractLangsList does for the code.
            _langIso639 = iso639;
            _langJpn = jpn;
            _langEng = eng;
            _trainedDataFolderName = tarinedDataFolderName;
            _trainedDataFileName = tarinedDataFileName;

        }

        //初期化するTesseractLangエレメント
        ///============================================================
        // 関数名       TesseractLang
        // 説明         初期化するTesseractLangエレメント
        // 引数         なし
        // 戻り値        なし
        //============================================================
        public TesseractLang()
        {
           
            // Every field starts as String.Empty, so reading any property of a default record
            // never yields null. Search relies on this to signal "not found".
            _langIso639 = String.Empty;
            _langJpn = String.Empty;
            _langEng = String.Empty;
            _trainedDataFolderName = String.Empty;
            _trainedDataFileName = String.Empty;
        }
    }
}
