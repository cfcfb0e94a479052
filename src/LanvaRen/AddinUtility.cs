//
//  パス及びファイル取得ユーティリティ
//　このユーティリティは、Environment.SpecialFolder.CommonApplicationDataを使用するため

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace LanvaRen
{
    /// <summary>
    /// OfficeAddinユーティリティ
    /// ・ProgramDataパス取得
    /// ・ProgramDataパス生成
    /// ・ファイルの存在チェック
    /// </summary>
    public static class AddinUtility
    {
        /// <summary>
        /// 定数値
        /// </summary>
        private const string ExcelName = "EXCEL";
        /// <summary>
        /// The upper-case *Name constants are what officeName is compared against after ToUpper, so
        /// "excel", "Excel" and "EXCEL" all match; each selects the mixed-case folder name held in
        /// the matching *Path constant.
        /// </summary>
        private const string WordName = "WORD";
        private const string PowerpointName = "POWERPOINT";
        private const string OutlookName = "OUTLOOK";
        private const string CommonName = "COMMON";
        /// <summary>
        /// The *Path constants are the folder names actually written into paths, and they are
        /// public, so callers can also pass them as officeName: "PowerPoint" upper-cases to
        /// "POWERPOINT" and selects itself.
        /// </summary>
        public const string ExcelPath = "Excel";
        public const string WordPath = "Word";
        public const string PowerpointPath = "PowerPoint";
        public const string OutlookPath = "Outlook";
        public const string CommonPath = "Common";

        /// <summary>
        /// Program Dataへのパスを返却
        /// 　Win7  : C:\ProgramData\ZaltaDor\AddinName
        /// 　WinXp : C:\Documents and Settings\All Users\Application Data\ZaltaDor\AddinName
        /// </summary>
        /// <returns>Program Dataへのパス（traling "\"は付けない）。エラー等はString.Empty</returns>
        public static string GetProgramDataPath(string addin)
        {
            // The result has no trailing separator. For example, addin "OCR" gives
            // "<CommonApplicationData>\ZaltaDor\OCR". This method itself never returns
            // String.Empty.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ZaltaDor\" + addin;
        }

        /// <summary>
        /// Program Dataへのパスをアドインごと
        /// 　Win7  : C:\ProgramData\ZaltaDor\AddinName\Office
        /// 　WinXp : C:\Documents and Settings\All Users\Application Data\ZaltaDor\AddinName\Office
        /// </summary>
        /// <returns>Program Dataへのパス（traling "\"は付けない）。エラー等はString.Empty</returns>
        public static string GetProgramDataPathEachAddin(string addin, string officeName)
        {
            // Only empty strings are rejected here; a null officeName is not caught and reaches
            // ToUpper below.
            if (addin == String.Empty)
                return String.Empty;
            else if (officeName == String.Empty)
                return String.Empty;

            String strupr = officeName.ToUpper();
            String initPath = String.Empty;

            // Example: addin "OCR" and officeName "word" become "WORD" and give
            // "<CommonApplicationData>\ZaltaDor\OCR\Word".
            switch (strupr)
            {
                case ExcelName:
                    initPath = AddinUtility.GetProgramDataPath(addin) + @"\" + ExcelPath;
                    break;
                case WordName:
                    initPath = AddinUtility.GetProgramDataPath(addin) + @"\" + WordPath;
                    break;
                case PowerpointName:
                    initPath = AddinUtility.GetProgramDataPath(addin) + @"\" + PowerpointPath;
                    break;
                case OutlookName:
                    initPath = AddinUtility.GetProgramDataPath(addin) + @"\" + OutlookPath;
                    break;
                case CommonName:
                    initPath = AddinUtility.GetProgramDataPath(addin) + @"\" + CommonPath;
                    break;
                // Any other name, e.g. "Access", yields String.Empty, which every caller in this
                // class treats as failure.
                default:
                    initPath = String.Empty;
                    break;
            }
            return initPath;
        }

        /// <summary>
        /// Program Dataへのパスを返却及び、当該パスが存在しない場合は、パスを生成する。
        /// 　Win7  : C:\ProgramData\ZaltaDor\AddinName\Office
        ///             + lowerFolder
        /// 　WinXp : C:\Documents and Settings\All Users\Application Data\ZaltaDor\AddinName\Office
        ///             + lowerFolder
        /// </summary>
        /// <returns>Program Dataへのパス（traling "\"は付けない）。エラー等はString.Empty</returns>
        public static Tuple<bool, string> CheckAndMakeProgramDataPath(string addin, string officeName, string lowerFolder = "")
        {
            // These guards let the method return the (false, String.Empty) pair directly; an empty
            // result from GetProgramDataPathEachAddin is mapped to the same pair just below.
            if (addin == String.Empty)
                return new Tuple<bool, string>(false, String.Empty);
            else if (officeName == String.Empty)
                return new Tuple<bool, string>(false, String.Empty);

            String initPath = GetProgramDataPathEachAddin(addin, officeName);
            if (initPath == String.Empty)
                return new Tuple<bool, string>(false, String.Empty);
            // With the default empty lowerFolder the office folder itself is the target; otherwise
            // one more level is appended, e.g. "...\OCR\Excel\Data".
            if (lowerFolder != "")
                initPath = initPath + @"\" + lowerFolder;

            Boolean ret = false;
            try
            {
                if (Directory.Exists(initPath))
                {
                    ret = true;
                }
                else
                {
                    // CreateDirectory also creates any missing parent folders, such as ZaltaDor
                    // and the add-in folder.
                    Directory.CreateDirectory(initPath);
                    ret = true;

                }
                // GetDirectoryName strips the last segment, so the caller receives the parent of
                // the folder just checked or created: with lowerFolder "Data" that is
                // "...\OCR\Excel", and with no lowerFolder it is "...\OCR".
                initPath = Path.GetDirectoryName(initPath);
            }
            catch (Exception)
            {
                // 権限がない場合はここに来る
                // Any exception, such as missing permission, gives (false, String.Empty).
                return new Tuple<bool, string>(false, String.Empty);
            }
            // ret is set to true on both branches, so a false first item only ever comes from the
            // early returns or the catch.
            return new Tuple<bool, string>(ret, initPath);

        }
        /// <summary>
        /// Creates path with any missing parents unless it already exists, and reports true in both
        /// cases; any exception is swallowed and gives false.
        /// </summary>
        public static bool MakeFolder(string path)
        {
            bool ret = false;
            try
            {
                if (Directory.Exists(path))
                {
                    ret = true;
                }
                else
                {
                    Directory.CreateDirectory(path);
                    ret = true;

                }
                path = Path.GetDirectoryName(path);
            }
            catch (Exception)
            {
                // 権限がない場合はここに来る
            }
            return ret;

        }
        /// <summary>
        /// Program Dataへのパスを返却、及びファイルの存在をチェックする。
        /// 　Win7  : C:\ProgramData\ZaltaDor\AddinName\Office
        ///             + lowerFolder
        ///             + "\" + fileName
        /// 　WinXp : C:\Documents and Settings\All Users\Application Data\ZaltaDor\AddinName\Office
        ///             + lowerFolder
        ///             + "\" + fileName
        /// </summary>
        /// <returns>Program Dataへのパス（traling "\"は付けない）。エラー等はString.Empty</returns>
        public static Tuple<bool, string> CheckAndMakeProgramDataFile(string addin, string officeName, string lowerFolder, string fileName)
        {
            // Nothing is created here. The method only builds the file path and tests File.Exists,
            // then returns (exists, path) so a caller can create the file at that path when the
            // flag is false.
            if (addin == String.Empty)
                return new Tuple<bool, string>(false, String.Empty);
            else if (officeName == String.Empty)
                return new Tuple<bool, string>(false, String.Empty);

            String initPath = GetProgramDataPathEachAddin(addin, officeName);
            if (initPath == String.Empty)
                return new Tuple<bool, string>(false, String.Empty);
            // With an empty fileName neither lowerFolder nor a file name is appended, and the
            // office folder path itself goes to File.Exists. That gives false for a directory, so
            // the result is (false, officeFolder). Otherwise lowerFolder "Data" and fileName
            // "a.txt" give "...\OCR\Excel\Data\a.txt", with lowerFolder inserted as is.
            if (fileName != "")
            {
                initPath = initPath + @"\" + lowerFolder + @"\" + fileName;
            }
            Boolean ret = false;
            try
            {
                if (File.Exists(initPath))
                {
                    ret = true;
                }
            }
            catch (Exception)
            {
                // 権限がない場合はここに来る
                return new Tuple<bool, string>(false, String.Empty);
            }
            // Unlike the folder variant, the full file path is returned rather than its parent,
            // and it is returned even when the file does not exist.
            return new Tuple<bool, string>(ret, initPath);
        }

        public static bool CheckAndMakeProgramData_UnzipFile(string addin, string officeName, string lowerFolder, string fileNameWithExtinsion)
        {
            // Builds the same path as CheckAndMakeProgramDataFile but returns only the existence
            // flag, with every failure collapsed to false.
            if (addin == String.Empty)
                return false;
            else if (officeName == String.Empty)
                return false;

            String initPath = GetProgramDataPathEachAddin(addin, officeName);
            if (initPath == String.Empty)
                return false;
            if (fileNameWithExtinsion != "")
            {
                initPath = initPath + @"\" + lowerFolder + @"\" + fileNameWithExtinsion;
            }

            Boolean ret = false;
            try
            {
                if (File.Exists(initPath))
                {
                    ret = true;
                }
            }
            catch (Exception)
            {
                // 権限がない場合はここに来る
                return false;
            }
            return ret;
        }
        public static bool CheckAndDeleteAllFiles(string addin, string officeName, string lowerFolder, int fileLimit, string extnsion)
        {
            // Deletes every matching file in the subfolder, but only once their count exceeds
            // fileLimit. For example, fileLimit 10 with 11 matches deletes all 11, while exactly
            // 10 matches deletes none. True means the folder existed and the pass finished.
            if (addin == String.Empty)
                return false;
            else if (officeName == String.Empty)
                return false;

            String initPath = GetProgramDataPathEachAddin(addin, officeName);
            if (initPath == String.Empty)
                return false;

            // extnsion is used as an EnumerateFiles search pattern, so it needs a wildcard such as
            // "*.png" to match by extension.
            initPath = initPath + @"\" + lowerFolder + @"\";


            Boolean ret = false;
            try
            {
                // A missing folder returns false without creating anything.
                if (Directory.Exists(initPath))
                {
                    DirectoryInfo di = new DirectoryInfo(initPath);
                    // ToList materialises the listing first, so no file is deleted while the
                    // directory enumeration is still running.
                    List<FileInfo> lsFiles = di.EnumerateFiles(extnsion, SearchOption.TopDirectoryOnly)
                        .ToList();
                    if (lsFiles.Count > fileLimit)
                    {
                        foreach (var file in lsFiles)
                        {
                            //属性を標準に変更してから、削除する
                            file.Attributes = FileAttributes.Normal;
                            // Attributes were reset to Normal just before, because File.Delete
                            // refuses a read-only file.
                            File.Delete(file.FullName);
                        }
                    }
                    ret = true;
                }
            }
            catch (Exception)
            {
                // 権限がない場合はここに来る
                // A failure partway through the loop leaves the earlier deletions in place.
                return false;
            }
            return ret;
        }

    }
}
