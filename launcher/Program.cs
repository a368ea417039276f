// The host's part: boots the stand-in device with the app and drives it from standard input.
using System;
using Android.Host;

namespace RenbeFenLite.Launcher
{
    /// <summary>
    /// RenbeFenLite.Launcher [--activity NAME]: starts the app (or the named activity, as
    /// "am start" would) and runs the device's commands from standard input until "quit" or
    /// the end of the input, printing the screen after each. The app's own console output
    /// (its log) goes to standard error.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string activity = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--activity" && i + 1 < args.Length)
                    activity = args[++i];
                else
                {
                    Console.Error.WriteLine("usage: RenbeFenLite.Launcher [--activity NAME]");
                    return 2;
                }
            }
            // The screens go to standard output; what the app itself writes to the console goes to
            // standard error, as its log.
            var screen = Console.Out;
            Console.SetOut(Console.Error);
            using (var device = new Device(typeof(uk.co.RenbeFen.SplashActivity).Assembly))
            {
                screen.Write(device.Boot(activity));
                screen.Flush();
                device.Run(Console.In, screen);
            }
            return 0;
        }
    }
}
