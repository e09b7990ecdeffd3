using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace QuasaVio.DriverWizard {

// Collects the details for a Standard TCP/IP port: the printer's address, and the port name
// the spooler should use.
internal sealed class TcpPortDialog : Form {

    private TextBox txtAddress, txtPort, txtName;
    private bool nameEdited;

    public string Address { get { return txtAddress.Text.Trim(); } }
    public string PortName { get { return txtName.Text.Trim(); } }
    public int PortNumber {
        // Anything that is not an integer, including an empty box, reads as 0, so OK refuses it
        // as it does 0, negative and values above 65535.
        get { int p; return int.TryParse(txtPort.Text.Trim(), out p) ? p : 0; }
    }

    public TcpPortDialog() {
        Text = "Create Port";
        Font = new Font("Microsoft Sans Serif", 8.25f);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        AutoScaleMode = AutoScaleMode.Dpi;
        ClientSize = new Size(340, 170);

        Label lblType = new Label();
        lblType.Text = "Standard TCP/IP port (network printer)";
        lblType.SetBounds(14, 12, 310, 18);
        Controls.Add(lblType);

        Label lblAddr = new Label();
        lblAddr.Text = "Printer IP address:";
        lblAddr.SetBounds(14, 42, 120, 18);
        Controls.Add(lblAddr);
        txtAddress = new TextBox();
        txtAddress.SetBounds(140, 39, 180, 20);
        Controls.Add(txtAddress);

        Label lblPort = new Label();
        lblPort.Text = "Port number:";
        lblPort.SetBounds(14, 70, 120, 18);
        Controls.Add(lblPort);
        txtPort = new TextBox();
        txtPort.SetBounds(140, 67, 80, 20);
        txtPort.Text = "9100";
        Controls.Add(txtPort);

        Label lblName = new Label();
        lblName.Text = "Port name:";
        lblName.SetBounds(14, 98, 120, 18);
        Controls.Add(lblName);
        txtName = new TextBox();
        txtName.SetBounds(140, 95, 180, 20);
        Controls.Add(txtName);

        // Suggest a port name from the address unless the user has typed their own.
        txtAddress.TextChanged += delegate { if (!nameEdited) txtName.Text = "IP_" + txtAddress.Text.Trim(); };
        // Any change made in the name box counts, typed, deleted, pasted or cut; the suggestion is
        // written while the address box has the focus, so it does not.
        txtName.TextChanged += delegate { if (txtName.Focused) nameEdited = true; };

        Button ok = new Button();
        ok.Text = "OK";
        ok.SetBounds(164, 134, 75, 23);
        ok.Click += new EventHandler(OkClick);
        Controls.Add(ok);

        Button cancel = new Button();
        cancel.Text = "Cancel";
        cancel.DialogResult = DialogResult.Cancel;
        cancel.SetBounds(248, 134, 75, 23);
        Controls.Add(cancel);

        AcceptButton = ok;
        CancelButton = cancel;
    }

    private void OkClick(object sender, EventArgs e) {
        IPAddress ip;
        // A parsed IP is always accepted; any other text passes as a host name unless it is empty
        // or contains a space. For example "printer-2" passes and "my printer" is refused.
        if (!IPAddress.TryParse(Address, out ip) && (Address.Length == 0 || Address.IndexOf(' ') >= 0)) {
            MessageBox.Show(this, "Please enter the printer's IP address or host name.", Text,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        // PortName and PortNumber are trimmed, so a name of only spaces counts as empty.
        if (PortName.Length == 0 || PortNumber <= 0 || PortNumber > 65535) {
            MessageBox.Show(this, "Please enter a port name and a port number between 1 and 65535.", Text,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        // Setting DialogResult closes the modal dialog; returning early leaves it open for
        // correction.
        DialogResult = DialogResult.OK;
    }
}
}
