/*
 * Writes an exception as labelled lines (type, source, target method, message and stack trace)
 * into a caller-supplied StringBuilder, then recurses down the inner-exception chain.
 */
using System;
using System.Text;

namespace MIVOTO.Shared.Common
{
    /// <summary>
    /// 코드
    /// </summary>
    public static class ExceptionBuilder
    {
        /// <summary>
        /// 오류 로그를 추가한다
        /// </summary>
        /// <param name="strErr">logfile</param>
        /// <param name="Ex">익셉션</param>
        public static void AppendErrorLog(StringBuilder strErr, Exception Ex)
        {
            strErr.AppendLine(@"▶ Exception : " + Ex.GetType().ToString());
            strErr.AppendLine(@"▶ Source : " + Ex.Source);
            strErr.AppendLine(@"▶ TargetSite : " + Ex.TargetSite);
            strErr.AppendLine(@"▶ Message : " + Ex.Message);
            strErr.AppendLine(@"▶ StackTrace :");
            strErr.AppendLine(Ex.StackTrace);

            // Inner exceptions follow the outer one, each after a blank line, so the output runs
            // outermost to innermost.
            if (Ex.InnerException != null)
            {
                strErr.AppendLine("");
                AppendErrorLog(strErr, Ex.InnerException);
            }
        }
    }
}
