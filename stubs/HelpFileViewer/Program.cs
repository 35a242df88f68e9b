// Stand-in for HelpFileViewer.exe, the help viewer program: a window titled with the words after
// the first argument that shows the help file named by the first argument.
using System;
using System.IO;
using System.Windows.Forms;

namespace HelpFileViewer
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Form form = new Form();
            form.Text = String.Join(" ", args, 1, Math.Max(0, args.Length - 1));
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            string file = args.Length > 0 ? args[0] : "";
            label.Text = file + (File.Exists(file) ? "\n" + new FileInfo(file).Length + " bytes" : "\nnot found");
            form.Controls.Add(label);
            Console.WriteLine("HelpFileViewer.exe: " + file + " (" + form.Text + ")");
            Application.Run(form);
        }
    }
}
