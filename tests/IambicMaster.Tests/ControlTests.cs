/*
 * Drives the main window through its controls and checks what each change reaches. A new speed
 * must show up at the keyer process, unticking display must hide the echo box and its label, and
 * the call box's key-press handler must refuse some characters. Each test runs inside
 * Ui.WithMainForm, which opens and closes the window.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IambicMaster.Tests
{
    public class ControlTests
    {
        [Fact]
        public void ANewSpeedReachesTheKeyer()
        {
            Ui.WithMainForm((keyer, form) =>
            {
                Ui.Get<NumericUpDown>(form, "speedNumeric").Value = 33;
                // One speed change makes the keyer print two lines, and each is waited for.
                keyer.WaitFor("speed 33");
                keyer.WaitFor("buffered speed 33");
            });
        }

        [Fact]
        public void UntickingDisplayHidesTheEcho()
        {
            Ui.WithMainForm((keyer, form) =>
            {
                Ui.Get<CheckBox>(form, "checkBoxEcho").Checked = false;
                Assert.False(Ui.Get<TextBox>(form, "textBoxEcho").Visible);
                Assert.False(Ui.Get<Label>(form, "labelStaticEcho").Visible);
            });
        }

        [Fact]
        public void TheCallBoxTakesLettersDigitsSlashAndBackspaceOnly()
        {
            Ui.WithMainForm((keyer, form) =>
            {
                TextBox call = Ui.Get<TextBox>(form, "textBoxCall");
                // Each character goes through the handler alone and is kept when Handled returns
                // true. Here a, Z, 7, / and backspace pass and the last four are refused.
                string refused = new string("aZ7/\b- .;".Where(c =>
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    Ui.Call(form, "textBoxCall_KeyPress", call, e);
                    return e.Handled;
                }).ToArray());
                Assert.Equal("- .;", refused);
            });
        }
    }
}
