using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace MIVOTO.Shared.Common.Tests
{
    public class CommonFunctionTests
    {
        private static readonly Encoding Ks = Encoding.GetEncoding("ks_c_5601-1987");

        [Fact]
        public void SaveDataTableToFileWritesRowsThatReadBack()
        {
            DataTable table = CommonFunction.GetDataTableFromText("a,b,x\r\nc,d,y", ",");
            string path = Path.GetTempFileName();
            File.Delete(path);

            string text = CommonFunction.SaveDataTableToFile(table, new[] { "Field1", "Field2" }, ",", "\r\n", path).ToString();

            Assert.Equal("a,b\r\nc,d\r\n", text);
            Assert.Equal(text, File.ReadAllText(path));
            DataTable back = CommonFunction.GetDataTableFromText(File.ReadAllText(path), ",", "\r\n");
            Assert.Equal(new[] { "Field1", "Field2" }, back.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "a", "b", "c", "d" }, back.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
            Assert.Throws<Exception>(() => CommonFunction.SaveDataTableToFile(table, new[] { "Field9" }, ",", "\r\n", path));
        }

        [Theory]
        [InlineData("가나다라마바사아자차카타파하가나다라마바사아자차카타파하가나")]
        [InlineData("가나다라마바사아자차카타파하가나다라마바사아자차카타파하가나다라마바사아자차카타파하 가나다라마")]
        [InlineData("1가나다라마바사아자차카타파하가나다라마바사아자차카타파하가나다라마바사아자차카타파하 가나다라마")]
        public void GetSMSMessageArrayCutsWholeCharactersWithinEightyBytes(string message)
        {
            string[] parts = CommonFunction.GetSMSMessageArray(message);

            Assert.All(parts, p => Assert.InRange(Ks.GetByteCount(p), 1, 80));
            Assert.Equal(message.Replace(" ", ""), string.Concat(parts).Replace(" ", ""));
            Assert.Equal(Ks.GetByteCount(message) <= 80 ? 1 : 2, parts.Length);
        }
    }
}
