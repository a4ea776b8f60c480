/*
 * Error popup that formats the exception with ExceptionBuilder, can append it with user, IP and
 * form context to the error log file through StreamManager, and then shows it. When the
 * application's developer flag is set, the window is taller and shows the full Ex.ToString();
 * otherwise it shows only the message.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Text;
using MIVOTO.Shared.Stream;

namespace MIVOTO.Shared.Common.Popup
{
    /// <summary>
    /// 오류 팝업창
    /// </summary>
    public partial class frmError : XtraForm
    {
        /// <summary>
        /// InitializeComponent must run first so that memoEdit1 exists before its Text is set.
        /// Logging happens here in the constructor, whether or not the form is ever shown. Frm may
        /// be null; it only feeds the log header.
        /// </summary>
        public frmError(Exception Ex, Form Frm, bool WriteLog)
        {           
            InitializeComponent();

            StringBuilder strErr = new StringBuilder();       

            ExceptionBuilder.AppendErrorLog(strErr, Ex);       

            if (WriteLog)
                WriteErrorLog(strErr, Frm);

            if (MIVOTO.Common.ApplicationInformation.ApplicationInformation.IsDeveloper)
            {
                // Setting Height here overrides the designer's small client size.
                this.Height = 175;
                this.memoEdit1.Text = Ex.ToString();
            }
            else
            {
                this.Height = 80;
                this.memoEdit1.Text = Ex.Message;
            }
        }

        private void WriteErrorLog(StringBuilder strErr, Form Frm)
        {
            // Any failure while logging is swallowed so the popup still opens, which means a log
            // entry can be left partly written.
            try
            {
                // Each line is a separate Writestring call against a freshly evaluated
                // GetErrorLogFile(). The timestamp uses a 12-hour clock with the culture's AM/PM
                // marker.
                StreamManager.Writestring(MIVOTO.Common.ApplicationInformation.ApplicationInformation.GetErrorLogFile(), @"▶ [" + DateTime.Now.ToString("yyyy-MM-dd tt hh:mm:ss") + "]");
                StreamManager.Writestring(MIVOTO.Common.ApplicationInformation.ApplicationInformation.GetErrorLogFile(), @"▶ UserName : " + MIVOTO.Common.ApplicationInformation.ApplicationInformation.NM_USER);
                StreamManager.Writestring(MIVOTO.Common.ApplicationInformation.ApplicationInformation.GetErrorLogFile(), @"▶ UserID : " + MIVOTO.Common.ApplicationInformation.ApplicationInformation.CD_USER + "(" + MIVOTO.Common.ApplicationInformation.ApplicationInformation.NM_CUST + ")");
                StreamManager.Writestring(MIVOTO.Common.ApplicationInformation.ApplicationInformation.GetErrorLogFile(), @"▶ IP Address : " + MIVOTO.Common.ApplicationInformation.ApplicationInformation.NO_USERIP);
                if (Frm != null)
                {
                    StreamManager.Writestring(MIVOTO.Common.ApplicationInformation.ApplicationInformation.GetErrorLogFile(), @"▶ Form : " + Frm.Name + " (" + Frm.Text + ")");
                }
                StreamManager.Writestring(MIVOTO.Common.ApplicationInformation.ApplicationInformation.GetErrorLogFile(), @"▶ ProcessID : " + System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
                StreamManager.Writestring(MIVOTO.Common.ApplicationInformation.ApplicationInformation.GetErrorLogFile(), strErr.ToString());
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The button is also the form's Accept and Cancel button, so Enter and Escape close the
        /// form too.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)       
        {
            this.Close();
        }
    }
}
