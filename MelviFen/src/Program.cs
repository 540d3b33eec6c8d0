/*
 * Starts the Windows Forms application as a single instance: a named mutex keyed on the product
 * name is created and owned at startup. If this process is the first to own it, the main form
 * runs; otherwise a warning box is shown and Main returns.
 */
using System;
using System.Windows.Forms;
using PWGCOMMAND;
namespace MelviFen
{
    /// <summary>
    /// Classe principale di avvio del programma.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Static field holding the named mutex, so it stays referenced while the form runs.
        /// </summary>
        private static System.Threading.Mutex m;

        /// <summary>
		/// Punto principale di ingresso dell'applicazione.
		/// </summary>
		[STAThread]
        static void Main()
        {
            Boolean First = false;

            // First becomes true only when this call creates the mutex with that name.
            m = new System.Threading.Mutex(true, Application.ProductName, out First);

            if (First)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new MainForm());
            }
            else
            {

                MessageBox.Show("Application is already running", "Warning",
                   MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
    }
}
