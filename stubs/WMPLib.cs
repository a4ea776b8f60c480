// Stand-in for Windows Media Player's COM component (WMPLib), which Mono lacks.
// It keeps the URL and, on play(), says on standard error what it was asked to play.
using System;

namespace WMPLib
{
    public class WindowsMediaPlayerClass
    {
        public string URL { get; set; }

        public void play()
        {
            Console.Error.WriteLine("WMPLib stand-in: play " + URL);
        }
    }
}
