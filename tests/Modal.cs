using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// 창을 띄우는 테스트가 서로 겹치지 않게 한다
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MIVOTO.Shared.Common.Tests
{
    /// <summary>
    /// 모달 창이 뜨면 읽고 닫는다
    /// </summary>
    internal static class Modal
    {
        /// <summary>
        /// show 가 띄운 모달 창을 read 로 읽은 뒤 닫는다
        /// </summary>
        public static T Read<T>(Action show, Func<Form, T> read)
        {
            T result = default(T);
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last open modal form is the innermost dialog.
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (form == null) return;
                    // Stopping first keeps a read that opens another dialog from re-entering this
                    // handler.
                    timer.Stop();
                    result = read(form);
                    // A pressed button already set DialogResult and closes the box itself.
                    if (form.DialogResult == DialogResult.None) form.Close();
                };
                timer.Start();
                // show blocks in its own modal loop, and the timer ticks inside it.
                show();
            }
            return result;
        }

        /// <summary>
        /// 메시지 박스의 제목과 내용
        /// </summary>
        public static string Caption(Form box)
        {
            // This reads a private field of the message box form, so it breaks if that field is
            // renamed.
            return box.Text + "|" + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }
    }
}
