/*
 * Drives TcpPortDialog through its own controls in xUnit tests. Press shows the form, fills text
 * boxes found by Box in their Controls order, then clicks a button and reports whether another
 * form appeared. Tests then check DialogResult, and after OK the Address, PortNumber and PortName
 * values. The last test checks how PortName tracks the address box.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace QuasaVio.DriverWizard {

public class TcpPortDialogTests {

    // Fills the address, port number and port name boxes (null leaves one as it is), presses the
    // button and tells whether a warning showed; the timer closes it, as the person would.
    static bool Press(TcpPortDialog dialog, IButtonControl button, params string[] texts) {
        dialog.Show();
        for (int i = 0; i < texts.Length; i++)
            if (texts[i] != null) Box(dialog, i).Text = texts[i];
        bool warned = false;
        Timer timer = new Timer();
        timer.Interval = 50;
        // The tick can only run while PerformClick is still pumping messages, as a modal warning
        // does. The first open form other than the dialog counts as the warning.
        timer.Tick += delegate {
            foreach (Form form in Application.OpenForms)
                if (form != dialog) { warned = true; form.Close(); return; }
        };
        timer.Start();
        button.PerformClick();
        // Disposing stops the timer, so a tick cannot close forms in a later test.
        timer.Dispose();
        return warned;
    }

    // The address, port number and port name boxes, in that order.
    static TextBox Box(TcpPortDialog dialog, int index) {
        foreach (Control control in dialog.Controls)
            if (control is TextBox && index-- == 0) return (TextBox)control;
        return null;
    }

    [Theory]
    [InlineData(" 10.0.0.5 ", "10.0.0.5")]
    [InlineData("printer-2", "printer-2")]
    public void OkReturnsTheDetailsWithTheSuggestedName(string typed, string address) {
        using (TcpPortDialog dialog = new TcpPortDialog()) {
            Assert.False(Press(dialog, dialog.AcceptButton, typed, "515"));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(address, dialog.Address);
            Assert.Equal(515, dialog.PortNumber);
            Assert.Equal("IP_" + address, dialog.PortName);
        }
    }

    [Theory]
    [InlineData("", "9100", null)]
    [InlineData("my printer", "9100", null)]
    [InlineData("10.0.0.5", "0", null)]
    [InlineData("10.0.0.5", "65536", null)]
    [InlineData("10.0.0.5", "abc", null)]
    [InlineData("10.0.0.5", "", null)]
    [InlineData("10.0.0.5", "9100", "   ")]
    public void BadInputWarnsAndKeepsTheDialogOpen(string address, string port, string name) {
        using (TcpPortDialog dialog = new TcpPortDialog()) {
            Assert.True(Press(dialog, dialog.AcceptButton, address, port, name));
            // None means the rejected OK click did not close the dialog.
            Assert.Equal(DialogResult.None, dialog.DialogResult);
        }
    }

    [Fact]
    public void CancelTakesNothing() {
        using (TcpPortDialog dialog = new TcpPortDialog()) {
            Assert.False(Press(dialog, dialog.CancelButton, "10.0.0.5"));
            Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
        }
    }

    [Fact]
    public void TheNameFollowsTheAddressUntilEditedWithoutTyping() {
        using (TcpPortDialog dialog = new TcpPortDialog()) {
            dialog.Show();
            Box(dialog, 0).Text = "10.0.0.5";
            Box(dialog, 0).Text = "10.0.0.50";
            Assert.Equal("IP_10.0.0.50", dialog.PortName);
            // Giving the name box focus before setting its text marks it as edited, so the later
            // address change leaves PortName alone.
            Box(dialog, 2).Focus();
            Box(dialog, 2).Text = "front-desk";
            Box(dialog, 0).Text = "10.0.0.51";
            Assert.Equal("front-desk", dialog.PortName);
        }
    }
}
}
