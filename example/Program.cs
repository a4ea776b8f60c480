/*
 * Fills the static user fields of ApplicationInformation, then tries CommonFunction,
 * PersonalInformation and Msg in turn: tab-separated text becomes a table saved to a temp file, a
 * long message is split into SMS parts, and a timer is set to close open windows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MIVOTO.Common.ApplicationInformation;
using MIVOTO.Shared.Common;

namespace Example
{
    /// <summary>
    /// 응용프로그램이 MIVOTO.Shared.Common 을 쓰는 예제
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            ApplicationInformation.NM_USER = "홍길동";
            ApplicationInformation.CD_USER = "hong";
            ApplicationInformation.NM_CUST = "미보토상사";
            ApplicationInformation.NO_USERIP = "127.0.0.1";

            DataTable orders = CommonFunction.GetDataTableFromText("A001\t홍길동\t01012345678\r\nA002\t김철수\t0212345678");
            string file = Path.Combine(Path.GetTempPath(), "orders.txt");
            // File.Delete does nothing when the file is absent, so no earlier orders.txt is left
            // for the save.
            File.Delete(file);
            Console.Write(CommonFunction.SaveDataTableToFile(orders, new[] { "Field1", "Field2" }, ",", "\r\n", file));
            Console.WriteLine("saved to " + file);

            foreach (string part in CommonFunction.GetSMSMessageArray("[미보토상사] 홍길동 고객님, 주문하신 A001 상품이 오늘 출발합니다. 도착 예정일은 12월 14일이며 배송 조회는 고객센터로 문의하세요."))
            {
                Console.WriteLine("SMS: " + part);
            }

            Console.WriteLine(string.Format(new PersonalInformation("CUST_NAME"), "{0}", "홍길동"));
            Console.WriteLine(string.Format(new PersonalInformation("PHONE_NUMBER"), "{0}", "01012345678"));

            // 열린 창은 3초 뒤 스스로 닫는다 (xvfb-run 에서도 끝나도록)
            Timer close = new Timer { Interval = 3000 };
            // ToList copies the open forms first, because closing a form removes it from
            // Application.OpenForms during the loop.
            close.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
            close.Start();

            Msg.TTS("주문이 저장되었습니다");
            try
            {
                // The missing file makes ReadAllText throw FileNotFoundException, which gives
                // Msg.Error a real exception.
                File.ReadAllText("no-such-order.txt");
            }
            catch (Exception ex)
            {
                Msg.Error(ex);
            }
            Console.WriteLine("error log: " + ApplicationInformation.GetErrorLogFile());
            // ReadAllText throws if no Error.log exists in the application folder at this point.
            Console.Write(File.ReadAllText(ApplicationInformation.GetErrorLogFile()));
        }
    }
}
