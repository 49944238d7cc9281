using System;
using System.Windows.Forms;

namespace KeyboardMapping
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // A missing key argument counts as invalid, so the hook is never installed.
            if (args.Length == 0 || !License.AuthenticateLicense(args[0]))
            {
                MessageBox.Show("The licence key is not valid.", "KeyboardMapping");
                return;
            }

            // Application.Run with no form runs the message loop until exit; KeyboardInput is
            // disposed after that.
            using (new KeyboardInput())
            {
                Application.Run();
            }
        }
    }
}
