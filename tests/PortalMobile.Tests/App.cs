using System;
using System.Threading.Tasks;
using Xunit;

// The app keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PortalMobile.Tests
{
    /// <summary>Starts the app on the phone as the program does, and drives it with the phone's commands.</summary>
    static class App
    {
        public static Phone.Device Start()
        {
            var phone = new Phone.Device();
            phone.Start();
            return phone;
        }

        /// <summary>Runs the commands, one a line as the program reads them; returns the last screen.</summary>
        public static string Go(this Phone.Device phone, string commands)
        {
            var screen = "";
            foreach (var command in commands.Split('\n'))
                screen = phone.Run(command);
            return screen;
        }

        /// <summary>The rows of the lists on a screen.</summary>
        public static int Rows(string screen) => screen.Split("\n- ").Length - 1;

        /// <summary>Runs an action on the phone's UI thread, for what no tap reaches. The phone turns that thread only while
        /// it runs a command, so the action is queued and a swipe runs it (the swipe toggles only the start page's
        /// drawer). Returns the screen after it.</summary>
        public static string OnUi(this Phone.Device phone, Func<Task> action)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => action());
            return phone.Swipe();
        }
    }
}
