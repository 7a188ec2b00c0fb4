/*
 * Checks the registration form's input rules through its named controls. The id and the two key
 * parts unlock in order, and the id box filters typed characters. A click in part one pastes a key
 * from the clipboard, and the licence check throws instead of passing. Protected event methods are
 * called by reflection, so no real keyboard or mouse is needed.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Exchanger;
using Xunit;

public class RegFormTests
{
    private static void Raise(Control control, string handler, object args)
    {
        // Invoke dispatches virtually, so the text box's own override of the Control method runs.
        typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new[] { args });
    }

    [Fact]
    public void EachFullPartUnlocksTheNextAndAShortIdLocksThemAgain()
    {
        using (var form = new RegForm())
        {
            var id = MainFormTests.Find<TextBox>(form, "idTextBox");
            var part1 = MainFormTests.Find<TextBox>(form, "ser1TextBox");
            var part2 = MainFormTests.Find<TextBox>(form, "ser2TextBox");
            var ok = MainFormTests.Find<Button>(form, "okButton");
            Assert.False(part1.Enabled || part2.Enabled || ok.Enabled);

            // Twelve digits unlock part one; eleven, set at the end, locks every later field
            // again.
            id.Text = "123456789012";
            Assert.True(part1.Enabled);
            Assert.False(part2.Enabled);
            part1.Text = "ABCDEFGH";
            Assert.True(part2.Enabled);
            Assert.False(ok.Enabled);
            part2.Text = "0123456789ABCDEF";
            Assert.True(ok.Enabled);

            id.Text = "12345678901";
            Assert.False(part1.Enabled || part2.Enabled || ok.Enabled);
        }
    }

    [Fact]
    public void TheIdBoxDropsTypedCharactersThatAreNotDigits()
    {
        using (var form = new RegForm())
        {
            var id = MainFormTests.Find<TextBox>(form, "idTextBox");
            foreach (var key in new[] { 'a', '7', '\b' })
            {
                var press = new KeyPressEventArgs(key);
                Raise(id, "OnKeyPress", press);
                // Only the letter is marked handled: a digit passes, and '\b' is a control
                // character, so Backspace passes too.
                Assert.Equal(key == 'a', press.Handled);
            }
        }
    }

    [Fact]
    public void AClickInPartOnePastesOnlyAnEightDashSixteenKey()
    {
        using (var form = new RegForm())
        {
            var part1 = MainFormTests.Find<TextBox>(form, "ser1TextBox");
            var part2 = MainFormTests.Find<TextBox>(form, "ser2TextBox");
            MainFormTests.Find<TextBox>(form, "idTextBox").Text = "123456789012";
            var click = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

            // The extra dash breaks the eight-dash-sixteen shape, so nothing is pasted and part
            // one stays empty.
            Clipboard.SetText("ABCDEFGH-0123-456789ABCDEF");
            Raise(part1, "OnMouseDown", click);
            Assert.Equal("", part1.Text);

            Clipboard.SetText("ABCDEFGH-0123456789ABCDEF");
            Raise(part1, "OnMouseDown", click);
            Assert.Equal("ABCDEFGH", part1.Text);
            Assert.Equal("0123456789ABCDEF", part2.Text);
            Assert.True(MainFormTests.Find<Button>(form, "okButton").Enabled);
        }
    }

    [Fact]
    public void TheLicenceCheckLetsNoKeyPass()
    {
        // The exception escapes ValidateLicense instead of turning into false, so even a
        // well-formed key cannot pass.
        Assert.Throws<COMException>(() => LicenseManager.ValidateLicense("123456789012", "ABCDEFGH", "0123456789ABCDEF"));
    }
}
