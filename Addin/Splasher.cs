/*
 * Shows a Splash form on its own background STA thread with its own message loop, leaving the
 * caller's thread free. Show starts that thread once; Close ends it and resets the shared static
 * fields so Show can run again; Status passes text to the form.
 */
using iNotepad.Forms.Other;
using System.Threading;
using System.Windows.Forms;

namespace iNotepad.Addin
{
    public class Splasher
    {
        private static Splash MySplash;
        private static Thread MyThread;
        /// <summary>
        /// Application.Run blocks until the form closes, and then the thread ends.
        /// </summary>
        private static void ShowThread()
        {
            MySplash = new Splash();
            Application.Run(MySplash);
        }

        public static void Show()
        {
            if( MyThread != null)
                return;

            MyThread = new Thread(new ThreadStart(Splasher.ShowThread));
            MyThread.IsBackground = true;
            MyThread.TrySetApartmentState(ApartmentState.STA);
            MyThread.Start();
            // Waits for the splash window, so that Status and Close right after Show reach it.
            while (MySplash == null || !MySplash.IsHandleCreated)
                Thread.Sleep(10);
        }

        public static void Close()
        {            
            if( MyThread == null )
                return;

            try
            {
                // Close must run on the thread that owns the form; errors are ignored so that the
                // fields below are still reset.
                MySplash.Invoke((MethodInvoker)MySplash.Close);
            }
            catch
            {}

            MyThread = null;
            MySplash = null;
        }
        public static string Status
        {
            get
            {
                if( MySplash == null )
                    return string.Empty;
                return MySplash.StatusInfo;
            }
            set
            {
                if ( MySplash != null )
                    MySplash.StatusInfo = value;
            }
        }
    }
}
