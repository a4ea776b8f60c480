using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVOTO.Common.ApplicationInformation;
using Popup = MIVOTO.Shared.Common.Popup;
using Xunit;

namespace MIVOTO.Shared.Common.Tests
{
    public class MsgTests
    {
        private static Exception Thrown(string message)
        {
            try
            {
                throw new InvalidOperationException(message);
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        [Fact]
        public void ErrorOpensThePopupAndWritesTheLog()
        {
            File.Delete(ApplicationInformation.GetErrorLogFile());
            ApplicationInformation.NM_USER = "홍길동";
            ApplicationInformation.CD_USER = "hong";
            ApplicationInformation.NM_CUST = "미보토";
            Form frm = new Form { Name = "frmOrder", Text = "주문" };
            Exception ex = Thrown("주문을 저장하지 못했습니다");

            foreach (bool developer in new[] { true, false })
            {
                ApplicationInformation.IsDeveloper = developer;
                string shown = Modal.Read(() => Msg.Error(ex, frm, developer), f => f is Popup.frmError ? f.Controls.OfType<MemoEdit>().Single().Text : null);
                Assert.Equal(developer ? ex.ToString() : ex.Message, shown);
            }

            string log = File.ReadAllText(ApplicationInformation.GetErrorLogFile());
            Assert.Contains("▶ UserName : 홍길동", log);
            Assert.Contains("▶ UserID : hong(미보토)", log);
            Assert.Contains("▶ Form : frmOrder (주문)", log);
            Assert.Contains("▶ Message : 주문을 저장하지 못했습니다", log);
            Assert.Contains(ex.StackTrace, log);
            Assert.Single(log.Split(new[] { "▶ UserName" }, StringSplitOptions.None).Skip(1));
        }
    }
}
