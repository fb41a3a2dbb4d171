/*
 * Checks that choices made in the keyer dialog and on the main form reach the keyer and survive a
 * restart, and that the About box shows the expected text. Each dialog handler is registered
 * before the click that opens its dialog, because the handler runs while that dialog is open and
 * must close it or press OK. The keyer's log is then awaited for the lines each change should
 * produce.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IambicMaster.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void KeyerDialogOkSendsTheChoicesToTheKeyer()
        {
            Ui.WithMainForm((keyer, form) =>
            {
                Ui.OnDialog<FormWinkeyer>(dialog =>
                {
                    // Every control is set before OK, so one OK click sends all the choices
                    // together.
                    Ui.Get<ComboBox>(dialog, "comboBoxKeyMode").SelectedItem = "Ultimatic";
                    Ui.Get<ComboBox>(dialog, "comboBoxSidetoneFrequency").SelectedItem = "800 Hz";
                    Ui.Get<ComboBox>(dialog, "comboBoxUltimaticPriority").SelectedItem = "Dah";
                    Ui.Get<CheckBox>(dialog, "checkBoxPTTEnable").Checked = true;
                    Ui.Get<CheckBox>(dialog, "checkBoxPaddleSwap").Checked = true;
                    Ui.Get<CheckBox>(dialog, "checkBoxContestSpacing").Checked = false;
                    Ui.Click(dialog, "buttonOK");
                });
                Ui.Click(form, "button1");
                // These waits show that OK wrote the new choices to the keyer, not just to the
                // dialog.
                keyer.WaitFor("mode 0x68");
                keyer.WaitFor("pin 0x43");
                keyer.WaitFor("sidetone 0x05");
                // The form's private winkey object must also hold the chosen values, read back as
                // their display strings.
                Winkeyer winkey = Ui.Get<Winkeyer>(form, "winkey");
                Assert.Equal("Ultimatic", winkey.KeyMode);
                Assert.Equal("800 Hz", winkey.SidetoneFrequency);
                Assert.Equal("Dah", winkey.UltimaticPriority);
                Assert.True(winkey.PTTEnable && winkey.PaddleSwap && !winkey.ContestSpacing);
            });
        }

        [Fact]
        public void ClosingSavesTheSettingsAndTheNextStartLoadsThem()
        {
            using (StandIn keyer = new StandIn())
            {
                // The saved settings point at the keyer's port, so both starts in this test open
                // it.
                Ui.SavedSettings(StandIn.Port);
                MainForm form = Ui.Start();
                Ui.Get<NumericUpDown>(form, "speedNumeric").Value = 31;
                Ui.Get<TextBox>(form, "textBoxCall").Text = "K1ABC";
                Ui.Get<CheckBox>(form, "checkBoxEcho").Checked = false;
                Ui.Get<ComboBox>(form, "comboBoxQsoFormat").SelectedIndex = 1;
                Ui.Get<ComboBox>(form, "comboBoxRunLength").SelectedIndex = 2;
                Ui.OnDialog<FormWinkeyer>(dialog =>
                {
                    Ui.Get<ComboBox>(dialog, "comboBoxKeyMode").SelectedItem = "Iambic A";
                    Ui.Click(dialog, "buttonOK");
                });
                Ui.Click(form, "button1");
                // Closing the form saves the settings. Waiting for host close ensures the first
                // session has finished with the keyer before the second start.
                form.Close();
                keyer.WaitFor("host close");
                // Clearing the log keeps lines from the first session from satisfying the waits
                // after the restart.
                keyer.Clear();

                form = Ui.Start();
                try
                {
                    keyer.WaitFor("host open");
                    keyer.WaitFor("mode 0x51");
                    // The second start must send the reloaded mode and speed 31 to the keyer, and
                    // every changed control must come back with its saved value.
                    keyer.WaitFor("speed 31");
                    Assert.Equal(31m, Ui.Get<NumericUpDown>(form, "speedNumeric").Value);
                    Assert.Equal("K1ABC", Ui.Get<TextBox>(form, "textBoxCall").Text);
                    Assert.False(Ui.Get<CheckBox>(form, "checkBoxEcho").Checked);
                    Assert.Equal(1, Ui.Get<ComboBox>(form, "comboBoxQsoFormat").SelectedIndex);
                    Assert.Equal(2, Ui.Get<ComboBox>(form, "comboBoxRunLength").SelectedIndex);
                    Assert.Equal("Iambic A", Ui.Get<Winkeyer>(form, "winkey").KeyMode);
                }
                finally
                {
                    // Closing in finally keeps a failed assertion from leaving the form open.
                    form.Close();
                }
            }
        }

        [Fact]
        public void AboutNamesTheProgramItsVersionAndCompany()
        {
            Ui.WithMainForm((keyer, form) =>
            {
                string text = null;
                Ui.OnDialog<AboutBox1>(about =>
                {
                    // The text of every control is joined in child order, so the expected string
                    // also fixes the order of the labels and the OK button.
                    text = string.Join("|", about.Controls.Cast<Control>().Select(c => c.Text));
                    about.Close();
                });
                Ui.Click(form, "aboutToolStripMenuItem");
                Assert.Equal("Iambic Master|Version 1.0.0|CALNEDOR|OK", text);
            });
        }
    }
}
