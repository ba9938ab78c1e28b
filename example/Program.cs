// The start, doing the phone platform's part: set up the stand-in platform, create and start the app, run the text screen on the console.
using System;
using System.Text;
using Melretix.Host;

namespace Melretix.Example
{
    public static class Program
    {
        public static void Main()
        {
            Console.OutputEncoding = Encoding.UTF8;
            Console.InputEncoding = Encoding.UTF8;
            HostPlatform.Init();
            var screen = TextScreen.Start();
            screen.Run(Console.In, Console.Out);
        }
    }
}
