/*
 * Shows user-facing messages for a WinForms client. Error searches an exception's Message text for
 * known fragments; for a recognised case it plays a sound and shows a fixed warning box, and for
 * anything else it falls back to the frmError dialog. Alert, Keyword and Confirm wrap
 * MessageBox.Show with a "[*] " prefix, and Debug opens a non-modal window showing text or a
 * DataTable. TTS fetches speech audio over HTTP and plays it through a shared Windows Media Player
 * instance, falling back to Alert on failure. RemoveSoapExceptionTitle strips web-service and SQL
 * wrapper prefixes so server errors read cleanly.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using DevExpress.XtraEditors;

using MIVOTO.Shared.Sound;
using MIVOTO.Shared.Common.Popup;

namespace MIVOTO.Shared.Common
{
    public static class Msg
    {

        /// <summary>
        /// Defaults to no owner form and logging enabled.
        /// </summary>
        public static void Error(Exception Ex)
        {
            Error(Ex, null, true);
        }
        public static void Error(Exception Ex, Form Frm)
        {
            Error(Ex, Frm, true);
        }

        /// <summary>
        /// Branches are tested top to bottom and the first match wins, so a message containing
        /// several fragments gets the earliest branch. Matching is by substring, so wrapped SOAP or
        /// SQL exceptions whose text embeds a fragment are still caught.
        /// </summary>
        public static void Error(Exception Ex, Form Frm, bool WriteLog)
        {
            if (Ex.Message.IndexOf("NeedUpdateException") >= 0)
            {
                SoundManager.PlaySound(soundType.Asterisk);
                // The update notice appends the server text after RemoveSoapExceptionTitle strips
                // its wrapper prefixes.
                MessageBox.Show("응용프로그램이 업데이트 되었습니다\r\n\r\n프로그램을 다시 시작하세요\r\n\r\n" + Msg.RemoveSoapExceptionTitle(Ex.Message) , "업데이트 알림", MessageBoxButtons.OK  ,MessageBoxIcon.Warning);
            }
            else if (Ex.Message.IndexOf("System.OutOfMemoryException") >= 0)
            {
                SoundManager.PlaySound(soundType.Exclamation);
                MessageBox.Show("사용자의 요청이 많습니다\r\n\r\n잠시 후 다시 시도하세요", "BottleNeck", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (Ex.Message.IndexOf("다른 프로세스와의 교착 상태가 발생") >= 0 )
            {
                // This branch and the next one show identical body text and differ only in the box
                // title.
                SoundManager.PlaySound(soundType.Exclamation);
                MessageBox.Show("해당건 혹은 관련된 내역을 다른 사용자가 처리중입니다\r\n\r\n잠시후 다시 시도하세요", "LockWait", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            else if (Ex.Message.IndexOf("잠금 요청 제한 시간이 초과되었습니다") >= 0)
            {
                SoundManager.PlaySound(soundType.Exclamation);
                MessageBox.Show("해당건 혹은 관련된 내역을 다른 사용자가 처리중입니다\r\n\r\n잠시후 다시 시도하세요", "LockTimeOut", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            else if (Ex.Message.IndexOf("요청 시간이 초과되었습니다") >= 0 )
            {
                SoundManager.PlaySound(soundType.Hand);
                MessageBox.Show("요청 시간이 초과되었습니다\n" + "\r\n" + "잠시후 다시 시도하시거나 조회시에는 조건을 조정하세요", "요청 시간이 초과되었습니다", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (Ex.Message.IndexOf("요청이 중단되었습니다. 작업 시간이 초과되었습니다") >= 0)
            {
                SoundManager.PlaySound(soundType.Hand);
                MessageBox.Show("요청이 중단되었습니다\n" + "\r\n" + "잠시후 다시 시도하시거나 조회시에는 조건을 조정하세요", "요청이 중단되었습니다", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (Ex.Message.IndexOf("스레드가 중단되었습니다") >= 0)
            {
                // Reuses the request-timeout body text, with its own title.
                SoundManager.PlaySound(soundType.Hand);
                MessageBox.Show("요청 시간이 초과되었습니다\n" + "\r\n" + "잠시후 다시 시도하시거나 조회시에는 조건을 조정하세요", "스레드가 중단되었습니다", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (Ex.Message.IndexOf("원격 서버에 연결할 수 없습니다") >= 0)
            {
                SoundManager.PlaySound(soundType.Hand);
                MessageBox.Show("원격 서버에 연결할 수 없습니다\r\n\r\n인터넷 연결상태를 확인하세요", "원격 서버에 연결할 수 없습니다", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (Ex.Message.IndexOf("기본 연결이 닫혔습니다. 유지되어야 할 연결을 서버에서 끊었습니다.") >= 0)
            {
                SoundManager.PlaySound(soundType.Hand);
                MessageBox.Show("원격 서버에 연결할 수 없습니다\r\n\r\n인터넷 연결상태 및 기타 차단 소프트웨어를 확인하세요", "사용자의 호스트 시스템의 소프트웨어의 의해 중단되었습니다", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else if (Ex.Message.IndexOf("PRIMARY KEY 제약 조건") >= 0)
            {
                SoundManager.PlaySound(soundType.Hand);
                MessageBox.Show("중복된 자료가 등록되었습니다\r\n\r\n다시 처리하시거나 이중등록을 확인하세요", "중복등록 에러", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
                //가상의 Error코드 일단 (*)붙여서던짐
            else if (Ex.Message.StartsWith("(*)", StringComparison.Ordinal))
            {
                SoundManager.PlaySound(soundType.Exclamation);
                // StartsWith with ordinal comparison needs the marker as the very first
                // characters. Replace then turns every "(*)" in the message, not just the leading
                // one, into "[*] ".
                MessageBox.Show(Ex.Message.Replace("(*)", "[*] "), "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (Ex.Message.IndexOf("!P!") >= 0)
            {
                SoundManager.PlaySound(soundType.Exclamation);
                // Example: stripped text "outer ---> Inner reason!P!tail" is cut before the first
                // "!P!" to "outer ---> Inner reason". "--->" sits at index above 0, so the text is
                // cut from there and "---> " is removed, leaving "Inner reason". An arrow at index
                // 0 is left alone.
                String str = Msg.RemoveSoapExceptionTitle(Ex.Message);
                str = str.Substring(0, str.IndexOf("!P!")).Replace("!P!", "");
                if (str.IndexOf("--->") > 0)
                {
                    str = str.Substring(str.IndexOf("--->"));
                    str = str.Replace("---> ", "");

                }

                MessageBox.Show("[*] " + str, "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            else
            {
                SoundManager.PlaySound(soundType.Hand);
                // Only this fallback dialog receives the owner form and the WriteLog flag.
                frmError Error = new frmError(Ex, Frm,WriteLog);
                Error.ShowDialog();
            }

        }

        public static void Alert(string Message)
        {
            Alert(Message, "[확인]");
        }

        public static void Alert(string Message, string Title)
        {
            MessageBox.Show("[*] " + Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        }

        public static void Keyword(string Message)
        {
            Keyword(Message, null);
        }

        public static void Keyword(string Message, Control Control)
        {
            // MessageBox.Show is modal, so focus moves to Control only after the user closes the
            // box. A null Control skips the focus step.
            MessageBox.Show("[*] " + Message, "[확인]", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            if (Control != null)
            {
                Control.Focus();
            }

        }

        public static DialogResult Confirm(string Message)
        {
            return Confirm(Message, MessageBoxButtons.YesNo);
        }

        public static DialogResult Confirm(string Message, MessageBoxButtons Buttons)
        {
            // Returns the button the user pressed; the one-argument overload offers Yes and No.
            return MessageBox.Show("[*] " + Message, "[확인]", Buttons, MessageBoxIcon.Question);
        }

        public static void Debug(string Message)
        {
            // Show is non-modal, so the caller continues while the 600 by 500 window stays open.
            XtraForm frm = new XtraForm();
            MemoEdit memo = new MemoEdit();

            frm.Text = "Debug Information";
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Width = 600;
            frm.Height = 500;

            memo.Parent = frm;
            memo.Dock = DockStyle.Fill;
            memo.Text = Message;
            frm.Show();
        }

        public static void Debug(System.Data.DataTable DT)
        {
            XtraForm frm = new XtraForm();
            DataGridView grd = new DataGridView();

            // Binds the table to a plain grid that fills the window; the table name becomes the
            // caption.
            grd.DataSource = DT;
            grd.Parent = frm;
            grd.Dock = DockStyle.Fill;

            frm.Text = DT.TableName;
            frm.StartPosition = FormStartPosition.CenterScreen ;
            frm.Width = 600;
            frm.Height = 500;
            frm.Show();
        }

        public static String RemoveSoapExceptionTitle(String message)
        {
 
            // Removes three fixed wrapper prefixes wherever they occur, then trims. For example,
            // "System.Web.Services.Protocols.SoapException: X" becomes "X". Replace is
            // case-sensitive, so differently cased prefixes stay.
            string exMessage = message.Replace("서버에서 요청을 처리할 수 없습니다. ---> ","")
                               .Replace("System.Web.Services.Protocols.SoapException: ", "")
                               .Replace("System.Data.SqlClient.SqlException:","")
                               .Trim();
            return exMessage;
        }

        /// <summary>
        /// Shared by all TTS calls, so each new call sets the URL on the same player.
        /// </summary>
        static WMPLib.WindowsMediaPlayerClass cls = new WMPLib.WindowsMediaPlayerClass();

        /// <summary>
        /// 구글 사운드 TTS
        /// </summary>
        /// <param name="Message">안녕하세요</param>
        public static void TTS(string Message)
        {
 
            try
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    // The text is URL-escaped, a null message becomes empty, and the request asks
                    // for Korean speech (tl=ko).
                    string url = @"http://translate.google.com/translate_tts?ie=UTF-8&total=1&idx=0&textlen=32&client=tw-ob&q=" + Uri.EscapeDataString(Message ?? "") + @"&tl=ko";
                    
                    // DownloadData throws on a network or HTTP failure, which jumps to the catch
                    // before the player is touched.
                    byte[] buffer = client.DownloadData(new Uri(url));
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer))
                    {
                        cls.URL = url;
                        cls.play();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure still shows the text to the user, as a warning box.
                Msg.Alert(Message);                
            }
        }
       
    }

}
