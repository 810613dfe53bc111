using System;
using System.Windows.Forms;

namespace SyleMex
{
    static class Program
    {
        /// <summary>
        /// Shows the setup form with the DLL name and portal URL from the command line; a missing
        /// argument is passed as null so that Form1's own default applies.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new Form1(args.Length > 0 ? args[0] : null, args.Length > 1 ? args[1] : null));
        }
    }
}
