using System.Diagnostics;
using System.Windows.Forms;

/// <summary>
/// A text box for digits: every typed character that is not a digit is dropped. Control keys such
/// as Backspace still work.
/// </summary>
[DebuggerNonUserCode]
internal class FilteredTextBox : TextBox
{
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
        {
            e.Handled = true;
        }
        base.OnKeyPress(e);
    }
}
