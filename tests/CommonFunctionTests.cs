/*
 * Checks the CommonFunction helpers with xUnit facts and theories, each calling a helper with
 * fixed input and comparing its result with the expected value. The groups cover text cleanup,
 * date parsing, path splitting, starting processes, a delay that keeps pumping window messages,
 * building DataTables from text, selecting and saving columns, and cutting text by byte width.
 * Tests that touch disk get a name from Path.GetTempFileName and delete that file first, so a file
 * that exists afterwards can only have been made by the code under test.
 */
using System;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MIVOTO.Shared.Common.Tests
{
    public class CommonFunctionTests
    {
        /// <summary>
        /// Byte counts for the SMS limit are taken in ks_c_5601-1987, where each Hangul syllable
        /// takes two bytes and each ASCII character one.
        /// </summary>
        private static readonly Encoding Ks = Encoding.GetEncoding("ks_c_5601-1987");

        [Fact]
        public void TextHelpers()
        {
            // Only the digits survive, so "010-12a34" becomes "0101234"; 1234 is then padded on
            // the left with '0' to eight characters, and "a" gets "-" appended three times.
            Assert.Equal("0101234", CommonFunction.GetOnlyNumeric("010-12a34"));
            Assert.Equal("00001234", CommonFunction.AddChar(1234, '0', 8));
            Assert.Equal("a---", CommonFunction.Replicate("a", "-", 3));
            // Tags are dropped, </P> becomes a line break and &nbsp; a space.
            Assert.Equal("첫줄\r\n둘 째", CommonFunction.RemoveHTML("<P><B>첫줄</B></P>둘&nbsp;째"));
            // Tab, both quote marks, CR and LF are all removed.
            Assert.Equal("abc", CommonFunction.RemoveControlChar("a\t'b\"\r\nc"));
            // Adjacent characters swap in pairs, and the odd last "e" stays where it is.
            Assert.Equal("badce", CommonFunction.ChangePosition("abcde"));
            // Without options the match ignores case, so the first hit is the lowercase "ab12";
            // RegexOptions.None makes it case-sensitive and it finds "AB12"; no match gives an
            // empty string.
            Assert.Equal("ab12", CommonFunction.GetRegExMatch("xx ab12 AB12", "AB[0-9]+"));
            Assert.Equal("AB12", CommonFunction.GetRegExMatch("xx ab12 AB12", "AB[0-9]+", System.Text.RegularExpressions.RegexOptions.None));
            Assert.Equal("", CommonFunction.GetRegExMatch("xx", "[0-9]+"));
            // The byte length is expected to agree with the platform default encoding, not with a
            // fixed one.
            Assert.Equal(Encoding.Default.GetByteCount("가a"), CommonFunction.GetStringByteLength("가a"));
        }

        /// <summary>
        /// Eight digits and ten characters with dashes both parse; month 13 or a seven-character
        /// string gives null instead of throwing.
        /// </summary>
        [Theory]
        [InlineData("20080205", "2008-02-05")]
        [InlineData("2008-02-05", "2008-02-05")]
        [InlineData("20081345", null)]
        [InlineData("2008025", null)]
        public void GetDateTimeFormatReadsEightOrTenCharacters(string text, string expected)
        {
            Assert.Equal(expected == null ? (DateTime?)null : DateTime.Parse(expected), CommonFunction.GetDateTimeFormat(text));
        }

        [Fact]
        public void FileAndFolderNames()
        {
            // A folder path gains a trailing "/" by default and is left alone when it already ends
            // with the separator passed in.
            Assert.Equal("/work/", CommonFunction.CheckFolerPathName("/work"));
            Assert.Equal(@"C:\work\", CommonFunction.CheckFolerPathName(@"C:\work\", @"\"));
            // The split is at the last dot, so "report.2008.xls" gives the name "report.2008" and
            // the extension "xls"; with no dot the extension is empty.
            Assert.Equal("report.2008", CommonFunction.SplitFileExt("report.2008.xls", CommonFunction.FilePosition.FileName));
            Assert.Equal("xls", CommonFunction.SplitFileExt("report.2008.xls", CommonFunction.FilePosition.FileExt));
            Assert.Equal("", CommonFunction.SplitFileExt("README", CommonFunction.FilePosition.FileExt));
            // The folder part is expected as "C:\work/", the text up to the last backslash with
            // "/" added.
            Assert.Equal(@"C:\work/", CommonFunction.SplitFolderFile(@"C:\work\a.txt", CommonFunction.FolderPosition.Folder));
            Assert.Equal("a.txt", CommonFunction.SplitFolderFile(@"C:\work\a.txt", CommonFunction.FolderPosition.File));
        }

        [Fact]
        public void RunAppStartsTheProgramWithItsArguments()
        {
            // The temporary files are deleted so that their later existence can only come from
            // touch started by RunApp.
            string first = Path.GetTempFileName(), second = Path.GetTempFileName();
            File.Delete(first);
            File.Delete(second);

            CommonFunction.RunApp("touch", "\"" + first + "\"");
            CommonFunction.RunApp("touch", "\"" + second + "\"", ProcessWindowStyle.Hidden);

            // The files may appear only after RunApp returns, so the test polls up to 100 times at
            // 50 ms, about five seconds, before asserting.
            for (int i = 0; i < 100 && !(File.Exists(first) && File.Exists(second)); i++) Thread.Sleep(50);
            Assert.True(File.Exists(first) && File.Exists(second));
            // A program that can't be found surfaces as the Win32Exception from starting the
            // process rather than being swallowed.
            Assert.Throws<System.ComponentModel.Win32Exception>(() => CommonFunction.RunApp("no-such-program-" + Guid.NewGuid()));
        }

        [Fact]
        public void DelayKeepsTheWindowsLive()
        {
            int ticks = 0;
            // A Windows Forms timer ticks only while window messages are pumped, so a tick during
            // Delay shows that Delay keeps the message loop running; its return value must also be
            // at least 300 ms after the start.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 })
            {
                timer.Tick += (s, e) => ticks++;
                timer.Start();
                DateTime start = DateTime.Now;

                Assert.True(CommonFunction.Delay(300) - start >= TimeSpan.FromMilliseconds(300));
            }
            Assert.True(ticks > 0);
        }

        [Fact]
        public void SelectedColumnsAndDuplicateValues()
        {
            // Columns are named Field1, Field2 and so on by position, and both rows hold "x" in
            // Field3.
            DataTable table = CommonFunction.GetDataTableFromText("a\t1\tx\r\nb\t2\tx");

            // GetDataSelectedColumns returns the same table with the other columns removed in
            // place, and SetDataSelectedColumns narrows it again.
            Assert.Same(table, CommonFunction.GetDataSelectedColumns(table, new[] { "Field1", "Field3" }));
            Assert.Equal(new[] { "Field1", "Field3" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            CommonFunction.SetDataSelectedColumns(table, new[] { "Field3" });
            Assert.Equal("Field3", table.Columns.Cast<DataColumn>().Single().ColumnName);
            // A value counts as a duplicate when more than one row holds it: once row 1 changes to
            // "y", "x" appears once and the answer is false.
            Assert.True(CommonFunction.IsDuplicateValue(table, "Field3", "x"));
            table.Rows[1]["Field3"] = "y";
            Assert.False(CommonFunction.IsDuplicateValue(table, "Field3", "x"));
        }

        [Fact]
        public void GetDataTableFromTextSplitsRowsAndFields()
        {
            // The blank line is skipped and the trailing line break adds no row; the column count
            // follows the widest row, so the two-field row gets DBNull in Field3.
            DataTable tabs = CommonFunction.GetDataTableFromText("a\tb\r\n\r\nc\td\te\r\n");
            Assert.Equal(3, tabs.Columns.Count);
            Assert.Equal(new object[] { "a", "b", DBNull.Value, "c", "d", "e" }, tabs.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));

            // The field separator comes before the row separator; text of only spaces gives a
            // table with no rows.
            DataTable custom = CommonFunction.GetDataTableFromText("a;b|c;d", ";", "|");
            Assert.Equal(new[] { "a", "b", "c", "d" }, custom.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
            Assert.Equal(0, CommonFunction.GetDataTableFromText("  ").Rows.Count);
        }

        [Fact]
        public void SaveDataTableToFileWritesRowsThatReadBack()
        {
            // Saving Field1 and Field2 writes each row followed by the row separator and returns
            // the same text, so reading the file back with those separators restores exactly those
            // two columns.
            DataTable table = CommonFunction.GetDataTableFromText("a,b,x\r\nc,d,y", ",");
            string path = Path.GetTempFileName();
            File.Delete(path);

            string text = CommonFunction.SaveDataTableToFile(table, new[] { "Field1", "Field2" }, ",", "\r\n", path).ToString();

            Assert.Equal("a,b\r\nc,d\r\n", text);
            Assert.Equal(text, File.ReadAllText(path));
            DataTable back = CommonFunction.GetDataTableFromText(File.ReadAllText(path), ",", "\r\n");
            Assert.Equal(new[] { "Field1", "Field2" }, back.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "a", "b", "c", "d" }, back.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
            // An unknown column name throws exactly System.Exception, not a subclass.
            Assert.Throws<Exception>(() => CommonFunction.SaveDataTableToFile(table, new[] { "Field9" }, ",", "\r\n", path));
        }

        /// <summary>
        /// The first message is 30 syllables, 60 bytes, so it stays whole; the second is 93 bytes
        /// and the third 94, so each splits in two.
        /// </summary>
        [Theory]
        [InlineData("가나다라마바사아자차카타파하가나다라마바사아자차카타파하가나")]
        [InlineData("가나다라마바사아자차카타파하가나다라마바사아자차카타파하가나다라마바사아자차카타파하 가나다라마")]
        [InlineData("1가나다라마바사아자차카타파하가나다라마바사아자차카타파하가나다라마바사아자차카타파하 가나다라마")]
        public void GetSMSMessageArrayCutsWholeCharactersWithinEightyBytes(string message)
        {
            // In the third case the leading "1" makes the byte count odd, so a cut at exactly 80
            // bytes would halve a syllable; every part must still be a whole-character string of 1
            // to 80 bytes.
            string[] parts = CommonFunction.GetSMSMessageArray(message);

            Assert.All(parts, p => Assert.InRange(Ks.GetByteCount(p), 1, 80));
            // Spaces are ignored when the parts are rejoined, since a cut may drop or move the
            // space.
            Assert.Equal(message.Replace(" ", ""), string.Concat(parts).Replace(" ", ""));
            Assert.Equal(Ks.GetByteCount(message) <= 80 ? 1 : 2, parts.Length);
        }

        [Fact]
        public void GetWordArrayByByteSplitsByDisplayWidth()
        {
            // Hangul counts as two in the width, so a width of 4 holds two syllables; true keeps
            // the whole remainder in the last piece, a second limit of 6 stops after six
            // characters in all, and a width of 1 still gives each syllable its own piece.
            Assert.Equal(new[] { "abcd", "efgh", "ij" }, CommonFunction.GetWordArrayByByte("abcdefghij", 4));
            Assert.Equal(new[] { "가나", "다라", "마" }, CommonFunction.GetWordArrayByByte("가나다라마", 4));
            Assert.Equal(new[] { "abcd", "efghij" }, CommonFunction.GetWordArrayByByte("abcdefghij", 4, true));
            Assert.Equal(new[] { "abcd", "ef" }, CommonFunction.GetWordArrayByByte("abcdefghij", 4, 6, false));
            Assert.Equal(new[] { "가", "나" }, CommonFunction.GetWordArrayByByte("가나", 1));
        }
    }
}
