/*
 * Runs the main window only if no other process holds the named mutex, so just one instance talks
 * to the control unit.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Logic;

namespace VSControl {

	static class Program {
												 
		/// <summary>
		/// Main entry point for the application.
		/// </summary>
		[STAThread]
        static void Main(String[] args) {
            Mutex mutex = new Mutex(false, "manikinHidMutex");
            // The 1 ms timeout fails almost at once when another process owns the mutex.
            if (mutex.WaitOne(1, false)) {
                new CommandLineArgs(args);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new VSControl.Gui.MainForm()); 
                // Keeps the mutex alive until the form closes, so garbage collection cannot free
                // it early.
                GC.KeepAlive(mutex);
            } else {
                MessageBox.Show("Only one program that communicates with the Control Unit can be run at the same time. This program will exit");
            }
        }
    }
}
