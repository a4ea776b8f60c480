/*
 * Drives the Msg dialogs and checks what they show, using Modal.Read to read and close each modal
 * window from a timer while the call blocks. Error is checked for its popup text, the error log it
 * writes, and the fixed boxes chosen for known message patterns; Alert, Keyword and Confirm are
 * checked for captions, focus and answers, and Debug for its modeless windows. TTS runs against
 * the local translate_tts program, reached through WebRequest.DefaultWebProxy, with standard error
 * captured to see what the player was asked to play.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVOTO.Common.ApplicationInformation;
using Popup = MIVOTO.Shared.Common.Popup;
using Xunit;

namespace MIVOTO.Shared.Common.Tests
{
    public class MsgTests
    {
        /// <summary>
        /// The exception is thrown and caught so that it carries a stack trace, which the log
        /// assertion below looks for.
        /// </summary>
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
            // The log is deleted so the entry count below covers only these two calls.
            File.Delete(ApplicationInformation.GetErrorLogFile());
            ApplicationInformation.NM_USER = "홍길동";
            ApplicationInformation.CD_USER = "hong";
            ApplicationInformation.NM_CUST = "미보토";
            Form frm = new Form { Name = "frmOrder", Text = "주문" };
            Exception ex = Thrown("주문을 저장하지 못했습니다");

            foreach (bool developer in new[] { true, false })
            {
                ApplicationInformation.IsDeveloper = developer;
                // Any modal form other than frmError reads as null; the popup shows ex.ToString()
                // for a developer and only the message otherwise.
                string shown = Modal.Read(() => Msg.Error(ex, frm, developer), f => f is Popup.frmError ? f.Controls.OfType<MemoEdit>().Single().Text : null);
                Assert.Equal(developer ? ex.ToString() : ex.Message, shown);
            }

            string log = File.ReadAllText(ApplicationInformation.GetErrorLogFile());
            Assert.Contains("▶ UserName : 홍길동", log);
            Assert.Contains("▶ UserID : hong(미보토)", log);
            Assert.Contains("▶ Form : frmOrder (주문)", log);
            Assert.Contains("▶ Message : 주문을 저장하지 못했습니다", log);
            Assert.Contains(ex.StackTrace, log);
            // Splitting on "▶ UserName" leaves one section after the first, so only one of the two
            // Error calls adds a log entry.
            Assert.Single(log.Split(new[] { "▶ UserName" }, StringSplitOptions.None).Skip(1));
        }

        /// <summary>
        /// Known patterns get a fixed box: an update notice, a "(*)" prefix turned into "[*] ", the
        /// text after "---&gt; " cut at "!P!", and a primary key violation shown as a duplicate
        /// notice; none of them writes the log.
        /// </summary>
        [Theory]
        [InlineData("System.Web.Services.Protocols.SoapException: 서버에서 요청을 처리할 수 없습니다. ---> NeedUpdateException: 1.2", "업데이트 알림|응용프로그램이 업데이트 되었습니다\r\n\r\n프로그램을 다시 시작하세요\r\n\r\nNeedUpdateException: 1.2")]
        [InlineData("(*)거래처를 선택하세요", "확인|[*] 거래처를 선택하세요")]
        [InlineData("서버에서 요청을 처리할 수 없습니다. ---> 재고가 부족합니다!P! 위치: 저장", "확인|[*] 재고가 부족합니다")]
        [InlineData("System.Exception: 바깥 ---> 재고가 부족합니다!P!", "확인|[*] 재고가 부족합니다")]
        [InlineData("PRIMARY KEY 제약 조건 'PK_ORDER'을(를) 위반했습니다.", "중복등록 에러|중복된 자료가 등록되었습니다\r\n\r\n다시 처리하시거나 이중등록을 확인하세요")]
        public void ErrorShowsKnownMessagesInABox(string message, string shown)
        {
            File.Delete(ApplicationInformation.GetErrorLogFile());

            Assert.Equal(shown, Modal.Read(() => Msg.Error(new Exception(message)), Modal.Caption));
            Assert.False(File.Exists(ApplicationInformation.GetErrorLogFile()));
        }

        private static Button Press(Form box, string answer)
        {
            Button button = box.Controls.OfType<Button>().First(b => b.Text == answer);
            // PerformClick sets the form's DialogResult, so Modal.Read does not close the box a
            // second time.
            button.PerformClick();
            return button;
        }

        [Fact]
        public void AlertsAndQuestions()
        {
            // The caption is "[확인]" unless a second argument gives one.
            Assert.Equal("[확인]|[*] 저장되었습니다", Modal.Read(() => Msg.Alert("저장되었습니다"), Modal.Caption));
            Assert.Equal("저장|[*] 저장되었습니다", Modal.Read(() => Msg.Alert("저장되었습니다", "저장"), Modal.Caption));

            using (Form frm = new Form())
            {
                TextBox first = new TextBox { Parent = frm }, keyword = new TextBox { Parent = frm, Top = 30 };
                // The form is shown and focus placed on the first box, so focus on keyword
                // afterwards can only come from Keyword.
                frm.Show();
                first.Focus();
                Assert.Equal("[확인]|[*] 검색어를 입력하세요", Modal.Read(() => Msg.Keyword("검색어를 입력하세요", keyword), Modal.Caption));
                Assert.True(keyword.Focused);
            }

            DialogResult answer = DialogResult.None;
            // Confirm also defaults to the "[확인]" caption, its default buttons include Yes, and
            // the pressed button comes back as the result.
            Assert.Equal("[확인]|[*] 삭제할까요?", Modal.Read(() => answer = Msg.Confirm("삭제할까요?"), Modal.Caption));
            Modal.Read(() => answer = Msg.Confirm("삭제할까요?"), box => Press(box, "Yes"));
            Assert.Equal(DialogResult.Yes, answer);
            Modal.Read(() => answer = Msg.Confirm("삭제할까요?", MessageBoxButtons.OKCancel), box => Press(box, "OK"));
            Assert.Equal(DialogResult.OK, answer);
        }

        [Fact]
        public void DebugShowsTextAndTables()
        {
            System.Data.DataTable table = CommonFunction.GetDataTableFromText("a\tb\r\nc\td");
            table.TableName = "주문";

            // Debug opens modeless windows and returns at once, so the test finds them in
            // Application.OpenForms and closes them itself.
            Msg.Debug("값 = 1");
            Msg.Debug(table);

            Form text = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Debug Information");
            Assert.Equal("값 = 1", text.Controls.OfType<MemoEdit>().Single().Text);
            Form grid = Application.OpenForms.Cast<Form>().Single(f => f.Text == "주문");
            Assert.Same(table, grid.Controls.OfType<DataGridView>().Single().DataSource);
            Assert.True(text.Visible && grid.Visible);
            text.Close();
            grid.Close();
        }

        private static int FreePort()
        {
            // Binding port 0 lets the system pick a free port, which is released again for the
            // service, or left unused so that nothing answers.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void TTSFetchesSpeechForItsTextAndPlaysIt()
        {
            int port = FreePort();
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TranslateTts.exe") + "\" " + port);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.StandardOutputEncoding = Encoding.UTF8;
            using (Process service = Process.Start(info))
            {
                // The service prints one line once it is listening, so reading that line waits
                // until it can take requests.
                service.StandardOutput.ReadLine();
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
                StringWriter player = new StringWriter();
                TextWriter error = Console.Error;
                // The player writes what it is asked to play to standard error, which is captured
                // here.
                Console.SetError(player);

                string alert = Modal.Read(() => Msg.TTS("안녕하세요"), Modal.Caption);

                Console.SetError(error);
                service.Kill();
                // A null result means no modal box appeared, so the speech was fetched without
                // falling back to an alert.
                Assert.Null(alert);
                Assert.StartsWith("translate_tts q=안녕하세요 tl=ko: ", service.StandardOutput.ReadToEnd());
                // The played address carries the text percent-encoded as UTF-8 in q.
                Assert.Contains("play http://translate.google.com/translate_tts?", player.ToString());
                Assert.Contains("&q=" + Uri.EscapeDataString("안녕하세요"), player.ToString());
            }
        }

        [Fact]
        public void TTSAlertsTheTextWhenTheServiceCannotBeReached()
        {
            // Nothing listens on the free port, so the request fails and TTS shows its text in an
            // alert instead.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", FreePort());

            Assert.Equal("[확인]|[*] 안녕하세요", Modal.Read(() => Msg.TTS("안녕하세요"), Modal.Caption));
        }
    }
}
