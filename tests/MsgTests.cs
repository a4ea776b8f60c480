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

        private static int FreePort()
        {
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
                service.StandardOutput.ReadLine();
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
                StringWriter player = new StringWriter();
                TextWriter error = Console.Error;
                Console.SetError(player);

                string alert = Modal.Read(() => Msg.TTS("안녕하세요"), Modal.Caption);

                Console.SetError(error);
                service.Kill();
                Assert.Null(alert);
                Assert.StartsWith("translate_tts q=안녕하세요 tl=ko: ", service.StandardOutput.ReadToEnd());
                Assert.Contains("play http://translate.google.com/translate_tts?", player.ToString());
                Assert.Contains("&q=" + Uri.EscapeDataString("안녕하세요"), player.ToString());
            }
        }

        [Fact]
        public void TTSAlertsTheTextWhenTheServiceCannotBeReached()
        {
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", FreePort());

            Assert.Equal("[확인]|[*] 안녕하세요", Modal.Read(() => Msg.TTS("안녕하세요"), Modal.Caption));
        }
    }
}
