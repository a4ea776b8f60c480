/*
 * Static helpers shared across the application for strings, dates, file names, launching
 * processes, DataTable handling and byte-aware splitting of Korean text. Calls share no state, and
 * each overload family forwards to its fullest overload. In the two splitting paths,
 * GetWordArrayByByte calls the recursive GetWordByByte, which joins its chunks with a
 * "^MIVOTOSplitter^" marker that callers split on again, while GetSMSMessageArray repeatedly calls
 * Get80ByteArray on the shrinking remainder. File output goes through StreamManager.Writestring,
 * and Delay keeps the Windows Forms message loop running while it waits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows.Forms;
using MIVOTO.Shared.Stream;
using System.Data;
using System.Linq;
using System.Globalization;

namespace MIVOTO.Shared.Common
{
    public static class CommonFunction
    {
        /// <summary>
        /// FilePosition
        /// </summary>
        public enum FilePosition
        {
            /// <summary>
            /// 파일명
            /// </summary>
            FileName = 0,
            /// <summary>
            /// 확장자명
            /// </summary>
            FileExt
        }

        /// <summary>
        /// FolderPosition
        /// </summary>
        public enum FolderPosition
        {
            /// <summary>
            /// 폴더
            /// </summary>
            Folder = 0,
            /// <summary>
            /// 파일
            /// </summary>
            File
        }

        /// <summary>
        /// 입력된 값에서 숫자만 리턴
        /// </summary>
        /// <param name="Value">입력값</param>
        /// <returns>숫자값만 리턴</returns>
        public static string GetOnlyNumeric(string Value)
        {            
            // char.IsNumber accepts any Unicode numeric character, such as full-width digits or
            // '½', not only 0-9. For example "A1-2b3" gives "123", and a null Value throws when
            // the foreach starts.
            string retValue = "";
            
            foreach (char strTemp in Value)
            {
                if (char.IsNumber(strTemp)) retValue += strTemp.ToString();
            }

            return retValue;
        }

        /// <summary>
        /// 문자에 특수문자 등을 원하는 길이만큼 채워준다
        /// 예) AddChar("1234",'0',8)  → 00001234
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Value"></param>
        /// <param name="addString"></param>
        /// <param name="ToCount"></param>
        /// <returns></returns>
        public static string AddChar<T>(T Value, char addString, int ToCount)
        {
            string retValue = Convert.ToString(Value);
            // ToCount becomes the number of pad characters still needed. If the text is already
            // that long or longer, it drops to zero or below, the loop adds nothing, and the text
            // is never truncated. For example AddChar(42, '0', 5) gives "00042".
            ToCount -= retValue.Length;
            for (int i = 1; i <= ToCount; i++)
            {
                retValue = addString.ToString() + retValue;
            }
            return retValue;
        }

        /// <summary>
        /// 날짜(20080205 or 2008-02-05) to DateTime(2008-02-05)
        /// </summary>
        /// <param name="dateTime">20080205 or 2008-02-05</param>
        /// <returns>DateTime(2008-02-05)</returns>
        public static DateTime? GetDateTimeFormat(string dateTime)
        {
            DateTime? retValue;

            try
            {
                // Only inputs of 8 or 10 characters are parsed and any other length gives null. A
                // null dateTime throws here, and the catch below rethrows it.
                if (dateTime.Length == 8)
                {
                    try
                    {
                        // "20080205" is rebuilt as "2008-02-05" before parsing. An impossible date
                        // such as "20081399" is caught just below and gives null.
                        retValue = Convert.ToDateTime(dateTime.Substring(0, 4) + @"-" + dateTime.Substring(4, 2) + @"-" + dateTime.Substring(6, 2));
                    }
                    catch (Exception)
                    {
                        retValue = null;
                    }
                }
                else if (dateTime.Length == 10)
                {
                    // A 10-character value goes straight to Convert.ToDateTime under the current
                    // culture. Here a parse failure is not turned into null; it reaches the caller
                    // through the outer rethrow.
                    retValue = Convert.ToDateTime(dateTime);
                }
                else
                {
                    retValue = null;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return retValue;
        }

        /// <summary>
        /// 문자의 바이트 길이 체크
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static int GetStringByteLength(string Value)
        {
            // The count depends on Encoding.Default, so the same string can give different lengths
            // on systems with different default encodings.
            return Encoding.Default.GetBytes(Value).Length;
        }

        /// <summary>
        /// 특정문자열 반복
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="Char"></param>
        /// <param name="Len"></param>
        /// <returns></returns>
        public static string Replicate(string Value, string Char, int Len)
        {
            string Returns = Value;
            // Char is appended Len times after Value, so Replicate("ab", "-", 3) gives "ab---". A
            // Len of zero or less returns Value unchanged.
            for (int i = 0; i < Len; i++)
            {
                Returns = Returns + Char;
            }

            return Returns;
        }

        /// <summary>
        /// MS만큼 딜레이
        /// </summary>
        /// <param name="MS"></param>
        /// <returns></returns>
        public static DateTime Delay(int MS)
        {
            // The method busy-waits until MS milliseconds have passed, calling
            // Application.DoEvents on each pass so the UI keeps handling messages. Event handlers
            // can therefore run inside the wait. A negative MS returns at once, and the return
            // value is the time when the wait ended.
            DateTime ThisMoment = DateTime.Now;
            TimeSpan dur = new TimeSpan(0, 0, 0, 0, MS);
            DateTime AfterWards = ThisMoment.Add(dur);

            while (AfterWards >= ThisMoment)
            {
                Application.DoEvents();
                ThisMoment = System.DateTime.Now;
            }

            return DateTime.Now;
        }

        /// <summary>
        /// HTML 태그 문자 제거
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static string RemoveHTML(string Value)
        {
            Regex rxt = new Regex("<[^>]+>");

            // </P> and <BR> become CRLF before the regex strips the remaining tags; otherwise they
            // would simply be deleted. Those replacements are case-sensitive, so "<br>" is removed
            // with no line break. For example "a<BR><b>b</b>&nbsp;c" gives "a\r\nb c".
            return rxt.Replace(Value.Replace("</P>", "\r\n").Replace("<BR>", "\r\n"), "").Replace("&nbsp;", " ");
        }

        /// <summary>
        /// RegEx 패턴 검색
        /// </summary>
        /// <param name="CheckValue"></param>
        /// <param name="sPattern"></param>
        /// <returns></returns>
        public static string GetRegExMatch(string CheckValue, string sPattern)
        {
            try
            {
                // This overload matches without regard to case.
                return GetRegExMatch(CheckValue, sPattern, RegexOptions.IgnoreCase);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// RegEx 패턴 검색
        /// </summary>
        /// <param name="CheckValue"></param>
        /// <param name="sPattern"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public static string GetRegExMatch(string CheckValue, string sPattern, RegexOptions option)
        {
            string returns = "";
            try
            {
                Regex expr = new Regex(sPattern, option);
                // Only the first match's value is returned, and "" when nothing matches. The
                // pattern is compiled on each call, so an invalid pattern throws
                // ArgumentException.
                if (expr.IsMatch(CheckValue))
                {
                    Match result = expr.Match(CheckValue);
                    returns = result.Value;
                }
                else
                {
                    returns = "";
                }

                return returns;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 폴더주소에 \ 가 없으면 추가한다
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public static string CheckFolerPathName(string Path)
        {
            // The default separator appended is "/".
            return CheckFolerPathName(Path, "/");
        }

        /// <summary>
        /// 폴더주소에 \ 가 없으면 추가한다
        /// </summary>
        /// <param name="Path"></param>
        /// <returns></returns>
        public static string CheckFolerPathName(string Path, string PathString)
        {
            // Only the last character is compared with PathString, so a PathString longer than one
            // character is always appended. For example "C:\temp" becomes "C:\temp/". An empty
            // Path throws ArgumentOutOfRangeException from Substring.
            if (!Path.Substring(Path.Length - 1, 1).Equals(PathString))
                Path = Path + PathString;

            return Path;
        }

        /// <summary>
        /// 파일명분리
        /// </summary>
        /// <param name="FullName"></param>
        /// <param name="Position"></param>
        /// <returns></returns>
        public static string SplitFileExt(string FullName, FilePosition Position)
        {
            string FileName = "";
            string FileExt = "";

            // The split is at the last dot, and it requires an index above 0. A name like
            // ".config" is therefore kept whole as FileName with an empty extension. For example
            // "a.b.txt" gives FileName "a.b" and FileExt "txt".
            if (FullName.LastIndexOf(".") > 0)
            {
                FileName = FullName.Substring(0, FullName.LastIndexOf("."));
                FileExt = FullName.Substring(FullName.LastIndexOf(".") + 1, FullName.Length - (FileName.Length + 1));
            }
            else
                FileName = FullName;

            if (Position.Equals(FilePosition.FileName)) return FileName;
            else return FileExt;
        }

        /// <summary>
        /// 파일명분리
        /// </summary>
        /// <param name="FullName"></param>
        /// <param name="Position"></param>
        /// <returns></returns>
        public static string SplitFolderFile(string FullName, FolderPosition Position)
        {
            string Folder = "";
            string File = "";

            // The split is at the last backslash. For example "C:\dir\a.txt" gives File "a.txt"
            // and Folder "C:\dir/", because CheckFolerPathName appends "/". When there is no
            // backslash, or it is only at index 0, the whole input is treated as the folder and
            // File is "".
            if (FullName.LastIndexOf("\\") > 0)
            {
                Folder = FullName.Substring(0, FullName.LastIndexOf("\\"));
                File = FullName.Substring(FullName.LastIndexOf("\\") + 1, FullName.Length - (Folder.Length + 1));
            }
            else
                Folder = FullName;

            if (Position.Equals(FolderPosition.Folder)) return CheckFolerPathName(Folder);
            else return File;
        }

        /// <summary>
        /// 프로그램 실행
        /// </summary>
        /// <param name="AppName">실행프로그램명</param>
        public static void RunApp(string AppName)
        {
            // The launched process is not waited on, and the Process object returned by
            // Process.Start is discarded. Its window is asked to open maximized.
            ProcessStartInfo pInfo;
            pInfo = new ProcessStartInfo(AppName);

            pInfo.WindowStyle = ProcessWindowStyle.Maximized;
            Process.Start(pInfo);
            pInfo = null;
        }

        /// <summary>
        /// 프로그램 실행
        /// </summary>
        /// <param name="AppName">실행프로그램명</param>
        /// <param name="Arg">아규먼트</param>
        public static void RunApp(string AppName, string Arg)
        {
            ProcessStartInfo pInfo;
            pInfo = new ProcessStartInfo(AppName);

            pInfo.WindowStyle = ProcessWindowStyle.Maximized;
            pInfo.Arguments = Arg;

            Process.Start(pInfo);
            pInfo = null;
        }

        /// <summary>
        /// 프로그램 실행
        /// </summary>
        /// <param name="AppName"></param>
        /// <param name="Arg"></param>
        /// <param name="winStatus"></param>
        public static void RunApp(string AppName, string Arg, ProcessWindowStyle winStatus)
        {
            ProcessStartInfo pInfo;
            pInfo = new ProcessStartInfo(AppName);

            pInfo.WindowStyle = winStatus;
            pInfo.Arguments = Arg;

            Process.Start(pInfo);
            pInfo = null;
        }

        /// <summary>
        /// DataTable의 컬럼을 선택
        /// </summary>
        /// <param name="Table"></param>
        /// <param name="Columns"></param>
        /// <returns></returns>
        public static DataTable GetDataSelectedColumns(DataTable Table, string[] Columns)
        {
            // The loop walks backwards so that removing column i does not shift the indices of
            // columns not yet visited. Names are matched case-sensitively, and names in Columns
            // that the table does not have are ignored. Surviving columns keep their table order,
            // not their order in Columns. The table is changed in place and the same instance is
            // returned.
            for (int i = Table.Columns.Count - 1; i >= 0; i--)
            {
                bool isChecked = false;

                foreach (string ColumnName in Columns)
                {
                    if (Table.Columns[i].ColumnName.Equals(ColumnName))
                    {
                        isChecked = true;
                        break;
                    }
                }

                if (!isChecked) Table.Columns.Remove(Table.Columns[i]);
            }

            // AcceptChanges marks every row Unchanged, so any pending row edits stop counting as
            // changes from here on.
            Table.AcceptChanges();

            return Table;
        }

        /// <summary>
        /// 데이터 테이블 컬럼 재정의
        /// </summary>
        /// <param name="Table"></param>
        /// <param name="Columns"></param>
        public static void SetDataSelectedColumns(DataTable Table, string[] Columns)
        {
            // Same column pruning as GetDataSelectedColumns, with no return value; the caller's
            // table itself is modified.
            for (int i = Table.Columns.Count - 1; i >= 0; i--)
            {
                bool isChecked = false;

                foreach (string ColumnName in Columns)
                {
                    if (Table.Columns[i].ColumnName.Equals(ColumnName))
                    {
                        isChecked = true;
                        break;
                    }
                }

                if (!isChecked) Table.Columns.Remove(Table.Columns[i]);
            }

            Table.AcceptChanges();
        }

        /// <summary>
        /// 동일한 문자열 존재여부 확인 (2개 이상이면 true, 아니면 false)
        /// 중복된값 확인
        /// </summary>
        /// <param name="Table"></param>
        /// <param name="ColumnName"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static bool IsDuplicateValue(DataTable Table, string ColumnName, object Value)
        {
            // The method counts rows whose value in ColumnName equals Value under object.Equals
            // and stops at the second hit. Types must match exactly, so a boxed int 1 does not
            // equal a long 1. An unknown column name throws.
            int i = 0;
            bool Return = false;

            foreach (DataRow r in Table.Rows)
            {
                if (r[ColumnName].Equals(Value))
                {
                    i++;
                    if (i >= 2)
                    {
                        Return = true;
                        break;
                    }
                }
            }

            return Return;
        }

        /// <summary>
        /// 텍스트로 구성된 배열 스트림을 DataTable로 변환
        /// 데이터 형식 정의는 "\t"(Tab), "\n"(Enter) 두가지를 어레이한다
        /// </summary>
        /// <param name="TextArray"></param>
        /// <returns></returns>
        public static DataTable GetDataTableFromText(string TextArray)
        {
            // Fields are split on tab and rows on CRLF by default.
            return GetDataTableFromText(TextArray, "\t", "\r\n");
        }

        /// <summary>
        /// 텍스트로 구성된 배열 스트림을 DataTable로 변환
        /// 데이터 형식 정의는 "\r\n"(Enter) 어레이한다
        /// </summary>
        /// <param name="TextArray"></param>
        /// <returns></returns>
        public static DataTable GetDataTableFromText(string TextArray, string FieldSplitChar)
        {
            return GetDataTableFromText(TextArray, FieldSplitChar, "\r\n");
        }

        /// <summary>
        /// 텍스트로 구성된 배열 스트림을 DataTable로 변환
        /// 데이터 형식 정의는 RowSplitChar,FieldSplitChar 사용자가 정의한다
        /// </summary>
        /// <param name="TextArray"></param>
        /// <returns></returns>
        public static DataTable GetDataTableFromText(string TextArray, string FieldSplitChar, string RowSplitChar)
        {
            DataTable DT = new DataTable();
            DT.Columns.Clear();

            // Blank or whitespace-only input returns a table with no columns and no rows.
            if (TextArray.Trim().Length > 0)
            {
                // StringSplitOptions.None keeps empty lines. These still ensure a Field1 column
                // exists but are skipped as rows further down. Columns are named Field1..FieldN,
                // where N is the widest row, and shorter rows leave their later cells DBNull. For
                // example "a\tb\r\nc" gives Field1 and Field2, with rows (a, b) and (c, DBNull).
                foreach (string TextRow in TextArray.Split(new string[]{RowSplitChar},StringSplitOptions.None))
                {
                    // 컬럼 생성
                    for (int i = 0; i < TextRow.Split(new string[] { FieldSplitChar }, StringSplitOptions.None).Length; i++)
                    {
                        // Later rows only add the columns that earlier, narrower rows did not
                        // create, so a name is never added twice.
                        if (DT.Columns.IndexOf("Field" + (i + 1).ToString()) < 0)
                        {
                            DT.Columns.Add("Field" + (i + 1).ToString(), typeof(string));
                        }
                    }

                    // Rows that are whitespace-only are dropped, but field values themselves are
                    // not trimmed.
                    if (TextRow.Trim().Length > 0)
                    {
                        DataRow DR = DT.NewRow();

                        for (int i = 0; i < TextRow.Split(new string[] { FieldSplitChar }, StringSplitOptions.None).Length; i++)
                        {
                            DR[i] = TextRow.Split(new string[] { FieldSplitChar }, StringSplitOptions.None)[i];
                        }

                        DT.Rows.Add(DR);
                    }
                }
            }
            // Rows end in the Unchanged state rather than Added.
            DT.AcceptChanges();

            return DT;
        }

        /// <summary>
        /// DataTable 을 파일로 저장
        /// </summary>
        /// <param name="DT"></param>
        /// <param name="FieldsArray"></param>
        /// <param name="FieldSplitChar"></param>
        /// <param name="RowSplitChar"></param>
        /// <param name="SaveFileFullPath"></param>
        /// <returns></returns>
        public static StringBuilder SaveDataTableToFile(DataTable DT, string[] FieldsArray, string FieldSplitChar, string RowSplitChar, string SaveFileFullPath)
        {
            // Writes with Encoding.Default.
            return SaveDataTableToFile(DT, FieldsArray, FieldSplitChar, RowSplitChar, SaveFileFullPath, Encoding.Default);
        }

        /// <summary>
        /// DataTable 을 파일로 저장
        /// </summary>
        /// <param name="DT"></param>
        /// <param name="FieldsArray"></param>
        /// <param name="FieldSplitChar"></param>
        /// <param name="RowSplitChar"></param>
        /// <param name="SaveFileFullPath"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static StringBuilder SaveDataTableToFile(DataTable DT, string[] FieldsArray, string FieldSplitChar, string RowSplitChar, string SaveFileFullPath, Encoding encoding)
        {
            StringBuilder strReturn = new StringBuilder();
            try
            {
                // 존재하는 컬럼인지 확인
                foreach (string ColumnName in FieldsArray)
                {
                    // Every requested column is checked before any text is built, so a missing
                    // name throws before anything is written.
                    if (!DT.Columns.Contains(ColumnName))
                    {
                        throw new Exception(ColumnName + " 컬럼이 존재하지 않습니다");
                    }
                }

                foreach (DataRow DR in DT.Rows)
                {
                    string strLine = "";
                    // Values are joined as their ToString() text, so DBNull becomes "", and
                    // separators inside values are not escaped. An empty FieldsArray leaves
                    // strLine empty, and the trim below then throws whenever FieldSplitChar is not
                    // empty.
                    foreach (string ColumnName in FieldsArray)
                    {
                        strLine += DR[ColumnName].ToString() + FieldSplitChar;
                    }

                    // 끝에 필드분리 제거
                    strLine = strLine.Substring(0, strLine.Length - FieldSplitChar.Length);
                    // Every row ends with RowSplitChar, including the last one.
                    strLine += RowSplitChar;

                    strReturn.Append(strLine);
                }

                // The whole text goes to StreamManager in a single call, and the same
                // StringBuilder is returned to the caller.
                StreamManager.Writestring(SaveFileFullPath, strReturn.ToString(), encoding);
            }
            catch (Exception)
            {
                throw;
            }

            return strReturn;
        }

        /// <summary>
        /// ByteArrayList으로 반환 (Get2Array true or false)
        /// Get2Array가 true 일경우 1,2 두행으로 넘어오며 false 일경우 1 행으로 리턴된다
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="toLength"></param>
        /// <param name="Get2Array"></param>
        /// <returns></returns>
        public static string[] GetWordArrayByByte(string Src, int toLength, bool Get2Array)
        {
            // GetWordByByte returns every chunk followed by the marker, and the split below
            // removes the markers along with any empty pieces.
            string retValue = GetWordByByte(Src, toLength, "");

            if (Get2Array)
            {
                string[] strValue = retValue.Split(new string[] { "^MIVOTOSplitter^" }, StringSplitOptions.RemoveEmptyEntries);

                string rebuildValue = "";
                // Chunks 2..n are joined with nothing between them. Chunks ["ab", "cd", "ef"]
                // therefore give ["ab", "cdef"], and any whitespace trimmed at chunk boundaries
                // stays lost.
                for (int i = 1; i <= strValue.Length - 1; i++)
                {
                    rebuildValue += strValue[i];
                }

                string[] retValue2 = new string[2] { "", "" };
                if (strValue.Length > 0)
                    retValue2[0] = strValue[0];
                else
                    retValue2[0] = "";
                retValue2[1] = rebuildValue;

                return retValue2;
            }
            else
            {
                return retValue.Split(new string[] { "^MIVOTOSplitter^" }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>
        /// ByteArrayList으로 반환 (Get2Array true or false)
        /// Get2Array가 true 일경우 1,2 두행으로 넘어오며 false 일경우 1 행으로 리턴된다
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="toLength"></param>
        /// <param name="Get2Array"></param>
        /// <returns></returns>
        public static string[] GetWordArrayByByte(string Src, int toLength, int totalLength, bool Get2Array)
        {
            // totalLength counts characters, not bytes, and the text is cut to that length before
            // chunking.
            string SrcTemp = Src;
            if (SrcTemp.Length > totalLength)
            {
                SrcTemp = Src.Remove(totalLength);
            }

            return GetWordArrayByByte(SrcTemp, toLength, Get2Array);
        }
        
        /// <summary>
        /// SMS로 보낼 메시지 배열을 반환한다
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static string[] GetSMSMessageArray(string Value)
        {
            // While the remainder is still over 80 bytes, its first part is appended with a
            // "^^::^^" marker and the trimmed second part becomes the new remainder. The remaining
            // piece of 80 bytes or less is appended after the loop, and empty pieces are dropped,
            // so an empty Value gives an empty array.
            string Temp = "";
            string tValue = Value.Trim();

            while (Get80ByteArray(tValue).Length == 2)
            {
                Temp += Get80ByteArray(tValue)[0].Trim() + "^^::^^";
                tValue = Get80ByteArray(tValue)[1].Trim();
            }

            if (Get80ByteArray(tValue) != null)
            {
                Temp += Get80ByteArray(tValue)[0].Trim() + "^^::^^";
            }

            return Temp.Split(new string[] { "^^::^^" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// 80바이트 단위로 데이터를 분리한다
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private static string[] Get80ByteArray(string Value)
        {
            // Lengths are measured in ks_c_5601-1987 bytes, and the value is trimmed first.
            Value = Value.Trim();
            Encoding ks_c_5601_1987 = Encoding.GetEncoding("ks_c_5601-1987");
            int takeLength = ks_c_5601_1987.GetByteCount(Value);

            if (takeLength <= 80)
            {
                return new string[1] { Value };
            }
            else if (takeLength > 80)
            {
                byte[] getByte = ks_c_5601_1987.GetBytes(Value);

                // 앞에서부터 글자 단위로 세어 80번째 바이트가 한글의 뒷바이트인지 확인
                int charEnd = 0;
                while (charEnd < 80) charEnd += getByte[charEnd] > 127 ? 2 : 1;

                // charEnd walks characters from the start, stepping 2 for a byte above 127, which
                // is read as a double-byte character, and 1 otherwise. If it lands on 81, a
                // two-byte character straddles the 80-byte mark, so the cut moves to 79 to keep
                // that character whole. For example, 79 ASCII bytes followed by a Hangul syllable
                // give a 79-byte first part.
                if (charEnd > 80)
                {
                    return new string[2] { ks_c_5601_1987.GetString(getByte, 0, 79), ks_c_5601_1987.GetString(getByte, 79, takeLength-79) };
                }
                else
                {
                    return new string[2] { ks_c_5601_1987.GetString(getByte, 0, 80), ks_c_5601_1987.GetString(getByte, 80, takeLength-80) };
                }
            }

            return null;
        }    

        /// <summary>
        /// 지정한 바이트 단위로 데이터를 분리한다
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private static string[] GetByteLengthArray(string Value, int bytelength)
        {
            // The decision to split uses the Encoding.Default byte count, while the split itself
            // uses ks_c_5601-1987 bytes.
            Value = Value.Trim();
            Encoding ks_c_5601_1987 = Encoding.GetEncoding("ks_c_5601-1987");
            int takeLength = ks_c_5601_1987.GetByteCount(Value);

            if (Encoding.Default.GetByteCount(Value) <= bytelength)
            {
                return new string[1] { Value };
            }
            else if (Encoding.Default.GetByteCount(Value) > bytelength)
            {
                byte[] getByte = ks_c_5601_1987.GetBytes(Value);

                // The first byte after the cut is inspected. If it is above 127 or a line feed
                // (10), and the byte after it qualifies too, the cut stays at bytelength;
                // otherwise it moves back one byte. For example "abc가" with bytelength 4 has a
                // high byte at index 4 and nothing after it, so it gives ["abc", "가"].
                if (getByte[bytelength] > 127 || getByte[bytelength] == 10) //10진수로 변환해서 한글체크
                {
                    if (getByte.Length > bytelength + 1)
                    {
                        if (getByte[bytelength + 1] > 127 || getByte[bytelength + 1] == 10) //10진수로 변환해서 한글체크
                        {
                            return new string[2] { ks_c_5601_1987.GetString(getByte, 0, bytelength), ks_c_5601_1987.GetString(getByte, bytelength, takeLength - bytelength) };
                        }
                    }

                    return new string[2] { ks_c_5601_1987.GetString(getByte, 0, bytelength-1), ks_c_5601_1987.GetString(getByte, bytelength-1, takeLength - (bytelength-1)) };
                }
                else
                {
                    return new string[2] { ks_c_5601_1987.GetString(getByte, 0, bytelength), ks_c_5601_1987.GetString(getByte, bytelength, takeLength-bytelength) };
                }
            }

            return null;
        }    

        /// <summary>
        /// ByteArrayList으로 반환
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="toLength"></param>
        /// <returns></returns>
        public static string[] GetWordArrayByByte(string Src, int toLength)
        {
            // Unlike the Get2Array overload, this returns every chunk as its own entry.
            string retValue = GetWordByByte(Src, toLength, "");

            return retValue.Split(new string[] { "^MIVOTOSplitter^" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// GetWordArrayByByte() 지원함수
        /// </summary>
        /// <param name="src"></param>
        /// <param name="toLength"></param>
        /// <param name="returnString"></param>
        /// <returns></returns>
        private static string GetWordByByte(string src, int toLength, string returnString)
        {
            // Characters in the OtherLetter category, such as Hangul and CJK ideographs, weigh
            // 1.85 and all others weigh 1.
            double currentLength = 0; // 현재 길이
            int i, charLength;

            string currentString; // 현재 문자열
            currentString = src.Trim();

            for (i = 0, charLength = currentString.Length; i < charLength; i++)
            {
                char tempChar = currentString[i];
                currentLength += char.GetUnicodeCategory(tempChar) == UnicodeCategory.OtherLetter ? 1.85 : 1;

                // The character that pushes the total past toLength starts the next chunk. The i >
                // 0 check keeps at least one character per chunk, so the recursion always advances
                // even when toLength is below 1.85. For example, with toLength 5, "가나다라" reaches
                // 5.55 at index 2 and gives chunk "가나" with rest "다라".
                if (currentLength > toLength && i > 0)
                {
                    break;
                }
            }

            // Each recursion level receives the chunks so far, each already followed by the
            // marker. The recursion depth equals the number of chunks.
            string returns = returnString + currentString.Substring(0, i) + "^MIVOTOSplitter^"; // 리턴문

            // 원본에서 Return가 완료된 문장을 제거함
            string nextString = src.Trim().Remove(0, currentString.Substring(0, i).Length);

            // Recursion stops once the remainder is blank, so trailing whitespace never forms a
            // chunk.
            if (nextString.Trim().Length > 0)
            {
                return GetWordByByte(nextString, toLength, returns);
            }
            else
            {
                return returns;
            }
        }

        /// <summary>
        /// 제어문자 제거
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string RemoveControlChar(string value)
        {
            // Every char.IsControl character, including CR, LF and tab, is dropped, and then
            // single and double quotes are removed. For example "a'b\r\n\"c" gives "abc".
            string returns = "";

            foreach (char chrValue in value.ToCharArray())
            {
                if (!char.IsControl(chrValue))
                {
                    returns += chrValue;
                }
            }

            return returns.Replace("'", "").Replace("\"", "");
        }

        /// <summary>
        /// 2자리의 두개의 문자의 위치를 바꾼다.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ChangePosition(string value)
        {
            // Each adjacent pair of characters is swapped, and a trailing odd character stays
            // last. For example "12345" gives "21435", and "" gives "".
            string result = "";
            char ContainsChar = '\0';

            char[] values = value.ToCharArray();
            for (int i = 0; i < values.Length; i++)
            {
                if (i > 0)
                {
                    // At odd i, values[i-1] still holds its original character, because earlier
                    // swaps only touched lower indices.
                    ContainsChar = values[i - 1];
                }

                if (i % 2 == 1)
                {
                    values[i - 1] = values[i];
                    values[i] = ContainsChar;

                    result += values[i - 1];
                    result += values[i];
                }
                else
                {
                    if (i == values.Length - 1)
                    {
                        result += values[i];
                    }
                }
            }

            return result;
        }
    }
}
