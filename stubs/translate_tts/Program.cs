// Stand-in for translate.google.com's translate_tts speech service, which can't be reached here.
// Listens on 127.0.0.1 at the port it is given (TranslateTts.exe PORT) and answers GET /translate_tts
// with speech of the q parameter in the tl language, made by espeak-ng, as audio/wav; 404 for anything else.
// Msg.TTS reaches it through the proxy setting: http_proxy=http://127.0.0.1:PORT
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

namespace TranslateTts
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("translate_tts stand-in on 127.0.0.1:" + args[0]);

            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }

                    // 프록시로 오면 절대 주소, 직접 오면 경로만 온다
                    Uri url = request.Length == 3 ? new Uri(new Uri("http://127.0.0.1/"), request[1]) : null;
                    if (request[0] == "GET" && url != null && url.AbsolutePath == "/translate_tts")
                    {
                        NameValueCollection query = HttpUtility.ParseQueryString(url.Query);
                        byte[] speech = Speak(query["q"] ?? "", query["tl"] ?? "ko");
                        Console.WriteLine("translate_tts q=" + query["q"] + " tl=" + query["tl"] + ": " + speech.Length + " bytes of audio/wav");
                        Answer(stream, "200 OK", "audio/wav", speech);
                    }
                    else
                    {
                        Answer(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("Not Found"));
                    }
                }
            }
        }

        /// <summary>
        /// espeak-ng 로 말소리(wav)를 만든다
        /// </summary>
        private static byte[] Speak(string text, string language)
        {
            ProcessStartInfo info = new ProcessStartInfo("espeak-ng", "-v " + language + " --stdout --stdin");
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;

            using (Process espeak = Process.Start(info))
            using (MemoryStream wav = new MemoryStream())
            {
                byte[] input = Encoding.UTF8.GetBytes(text);
                espeak.StandardInput.BaseStream.Write(input, 0, input.Length);
                espeak.StandardInput.Close();
                espeak.StandardOutput.BaseStream.CopyTo(wav);
                espeak.WaitForExit();
                return wav.ToArray();
            }
        }

        private static void Answer(Stream stream, string status, string contentType, byte[] body)
        {
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }
    }
}
