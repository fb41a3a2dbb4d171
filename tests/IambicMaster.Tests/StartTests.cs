/*
 * Checks what the main form does at start. It opens the keyer on the saved port, sends the saved
 * speed and loads the operator lists. When the saved port cannot be opened, the port prompt
 * explains why and retries with the port typed in.
 */
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IambicMaster.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensTheKeyerOnTheSavedPortAndSendsTheSavedSpeed()
        {
            Ui.WithMainForm((keyer, form) =>
            {
                keyer.WaitFor("echo test");
                keyer.WaitFor("host open");
                keyer.WaitFor("mode 0x40");
                // Speed 27 comes from the setting passed at the end of the call.
                keyer.WaitFor("speed 27");
                Assert.Equal(27m, Ui.Get<NumericUpDown>(form, "speedNumeric").Value);
                // the shipped data files give records with at least two calls each
                Assert.True(Ui.Get<List<SprintOp>>(form, "sprintOps").Select(op => op.Call).Distinct().Count() >= 2);
                Assert.True(Ui.Get<List<SweepstakesOp>>(form, "ssOps").Select(op => op.Call).Distinct().Count() >= 2);
            }, "Speed", 27);
        }

        [Fact]
        public void PortPromptSaysWhyAndRetryOpensThePortTyped()
        {
            using (StandIn keyer = new StandIn())
            {
                // A path that does not exist makes the first open fail, so the port prompt appears
                // during start.
                Ui.SavedSettings("/tmp/iambic-master-no-such-port");
                string message = null;
                Ui.OnDialog<FormSerialPort>(dialog =>
                {
                    message = Ui.Get<Label>(dialog, "labelMessage").Text;
                    dialog.comboBoxPortName.Text = StandIn.Port;
                    Ui.Click(dialog, "buttonRetry");
                });
                MainForm form = Ui.Start();
                form.Close();
                Assert.Contains("The serial port could not be opened.", message);
                keyer.WaitFor("host open");
                // After the retry succeeds, the typed port name is written back to the registry.
                Assert.Equal(StandIn.Port, Registry.GetValue(Ui.KeyName, "PortName", null));
            }
        }
    }
}
