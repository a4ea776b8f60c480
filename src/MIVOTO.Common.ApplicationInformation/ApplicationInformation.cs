using System;
using System.IO;

namespace MIVOTO.Common.ApplicationInformation
{
    /// <summary>
    /// 응용프로그램과 로그인 사용자 정보
    /// </summary>
    public static class ApplicationInformation
    {
        /// <summary>
        /// 개발자 여부
        /// </summary>
        public static bool IsDeveloper;

        /// <summary>
        /// 사용자명
        /// </summary>
        public static string NM_USER = "";

        /// <summary>
        /// 사용자ID
        /// </summary>
        public static string CD_USER = "";

        /// <summary>
        /// 거래처명
        /// </summary>
        public static string NM_CUST = "";

        /// <summary>
        /// 사용자 IP
        /// </summary>
        public static string NO_USERIP = "";

        /// <summary>
        /// 오류 로그 파일 (응용프로그램 폴더)
        /// </summary>
        /// <returns>파일 경로</returns>
        public static string GetErrorLogFile()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error.log");
        }
    }
}
