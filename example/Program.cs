using System;
using System.Windows.Forms;

namespace QuasaVio.DriverWizard {

// Opens the Create Port dialog and prints what it returns, as a caller of the dialog would.
static class Program {

    [STAThread]
    static void Main() {
        using (TcpPortDialog dialog = new TcpPortDialog()) {
            if (dialog.ShowDialog() == DialogResult.OK)
                Console.WriteLine(dialog.PortName + " " + dialog.Address + ":" + dialog.PortNumber);
            else
                Console.WriteLine("Cancelled");
        }
    }
}
}
