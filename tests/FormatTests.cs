/*
 * Checks the text ExceptionBuilder.AppendErrorLog writes for an exception chain, and the
 * field-name masking PersonalInformation applies when passed as the format provider of
 * string.Format.
 */
using System;
using System.Text;
using Xunit;

namespace MIVOTO.Shared.Common.Tests
{
    public class FormatTests
    {
        [Fact]
        public void AppendErrorLogWritesInnerExceptionsToo()
        {
            StringBuilder log = new StringBuilder();

            // The inner exception's lines must follow the outer message, so the log runs from the
            // outer exception inward.
            ExceptionBuilder.AppendErrorLog(log, new InvalidOperationException("바깥", new ArgumentException("안쪽")));

            string text = log.ToString();
            Assert.Contains("▶ Exception : System.InvalidOperationException" + Environment.NewLine, text);
            Assert.Contains("▶ Message : 바깥", text);
            Assert.True(text.IndexOf("▶ Exception : System.ArgumentException", StringComparison.Ordinal) > text.IndexOf("▶ Message : 바깥", StringComparison.Ordinal));
            Assert.Contains("▶ Message : 안쪽", text);
        }

        /// <summary>
        /// Names keep their first character and phone fields their first three digits; amount and
        /// rate fields, matched regardless of case, are fully starred; other fields pass through.
        /// The 18-character address keeps its first 12 characters, while the 9-character one is
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData("CUST_NAME", "홍길동", "홍**")]
        [InlineData("CUST_NAME", "홍", "홍")]
        [InlineData("HOME_ADDR", "서울특별시 강남구 테헤란로 123", "서울특별시 강남구 테헤******")]
        [InlineData("HOME_ADDR", "서울특별시 강남구", "서울특별시 강남구")]
        [InlineData("PHONE_NUMBER", "01012345678", "010********")]
        [InlineData("PHONE_NUMBER", "010", "010")]
        [InlineData("HOME_TEL", "0212345678", "021*******")]
        [InlineData("HP_CEL", "0101234", "010****")]
        [InlineData("PR_AMOUNT", "150000", "******")]
        [InlineData("rt_rate", "3.5", "***")]
        [InlineData("RT_UNI", "3.5", "3.5")]
        [InlineData("CD_USER", "hong", "hong")]
        public void PersonalInformationMasksByFieldName(string field, string value, string expected)
        {
            Assert.Equal(expected, string.Format(new PersonalInformation(field), "{0}", value));
        }
    }
}
