using System;
using System.IO;
using System.Text;

namespace MIVOTO.Shared.Stream
{
    /// <summary>
    /// 파일 입출력
    /// </summary>
    public static class StreamManager
    {
        /// <summary>
        /// 파일 끝에 한 줄로 추가한다 (파일이 없으면 만든다)
        /// </summary>
        /// <param name="FileName">파일 경로</param>
        /// <param name="Value">내용</param>
        public static void Writestring(string FileName, string Value)
        {
            Writestring(FileName, Value, Encoding.Default);
        }

        /// <summary>
        /// 파일 끝에 한 줄로 추가한다 (파일이 없으면 만든다)
        /// </summary>
        /// <param name="FileName">파일 경로</param>
        /// <param name="Value">내용</param>
        /// <param name="encoding">인코딩</param>
        public static void Writestring(string FileName, string Value, Encoding encoding)
        {
            // 이미 줄바꿈으로 끝나면 그대로 추가
            File.AppendAllText(FileName, Value.EndsWith("\n", StringComparison.Ordinal) ? Value : Value + Environment.NewLine, encoding);
        }
    }
}
