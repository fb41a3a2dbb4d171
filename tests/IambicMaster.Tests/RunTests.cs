/*
 * Drives the main form through whole runs with a scripted keyer, then checks the scoring labels,
 * the saved score records and the scores dialog. Each test clicks Start, reads the target text,
 * keys it back through the keyer and waits for the form to move on before reading labels. The
 * score tests wrap their work in a ScoresFile, so records written or seeded here are read back
 * through its Records property.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IambicMaster.Tests
{
    public class RunTests
    {
        [Fact]
        public void TrialsScorePerfectOrPartialAndAbortUnlocksTheControls()
        {
            // The trailing arguments set Speed to 20 for this run, and the score formula below
            // uses that value.
            Ui.WithMainForm((keyer, form) =>
            {
                TextBox target = Ui.Get<TextBox>(form, "textBoxTarget");
                Label status = Ui.Get<Label>(form, "labelStatus");
                ComboBox mode = Ui.Get<ComboBox>(form, "comboBoxQsoFormat");
                Ui.Click(form, "cmdStart");
                // Starting a run locks the QSO format choice until the run is stopped.
                Assert.False(mode.Enabled);
                // Sprint: call, then the other station's call, number, name and QTH, its call first or last
                string first = target.Text;
                // The target ends with a space, and keying the whole text sends that space too.
                Assert.Matches(@"^[\w/]+ ([\w/]+ \d+ [A-Z]+ [A-Z]+|\d+ [A-Z]+ [A-Z]+ [\w/]+) $", first);
                keyer.Key(first);
                // Keying the exact text makes the first trial perfect, which starts a streak of
                // one.
                Ui.Until(() => status.Text == "Trial: 2 out of 10", "the second trial");
                Assert.Equal("Perfect: 1 (100.0 %)", Ui.Get<Label>(form, "labelAccuracy").Text);
                Assert.Equal("Current Streak: 1", Ui.Get<Label>(form, "labelCurrentStreak").Text);

                string second = target.Text;
                // The extra "EE " keyed before the second target makes that trial imperfect.
                // Perfect stays at 1 of 2 trials (50.0 %), and the streak resets while the longest
                // streak stays 1.
                keyer.Key("EE " + second);
                Ui.Until(() => status.Text == "Trial: 3 out of 10", "the third trial");
                Assert.Equal("Perfect: 1 (50.0 %)", Ui.Get<Label>(form, "labelAccuracy").Text);
                Assert.Equal("Current Streak: 0", Ui.Get<Label>(form, "labelCurrentStreak").Text);
                Assert.Equal("Longest Streak: 1", Ui.Get<Label>(form, "labelLongestStreak").Text);
                // At speed 20 a perfect trial earns 20 per character. The imperfect one earns 90 %
                // of that, scaled by its length over the length keyed, which is 3 characters
                // longer. For a 30-character second target: 0.9 * 30 * 20 * 30 / 33 ≈ 490.9.
                double score = first.Length * 20 + 0.9 * second.Length * 20 * second.Length / (second.Length + 3);
                double possible = (first.Length + second.Length) * 20;
                Assert.Equal(String.Format("Score: {0:F1} ({1:P1})", score, score / possible),
                             Ui.Get<Label>(form, "labelTotalScore").Text);

                // Clicking Start during a run aborts it: the button text returns to Start, the
                // format choice unlocks and the target clears.
                Ui.Click(form, "cmdStart");
                Assert.Equal("Start", Ui.Get<Button>(form, "cmdStart").Text);
                Assert.True(mode.Enabled);
                Assert.Equal("", target.Text);
            }, "Speed", 20);
        }

        [Fact]
        public void TheLastTrialAddsOneRecordToTheScoresAndShowsThem()
        {
            using (ScoresFile scores = new ScoresFile())
            {
                // Counting first means the test only checks that one record is appended, whatever
                // the file already holds.
                int before = scores.Records.Length;
                // Mode index 1 gives Sweepstakes and length index 0 gives 10 trials, matching the
                // record checked below.
                Ui.WithMainForm((keyer, form) =>
                {
                    int listed = -1;
                    // The handler is registered before the run because the scores dialog opens
                    // when the last trial ends. It counts the listed rows carrying this test's
                    // call, then closes the dialog.
                    Ui.OnDialog<ScoresForm>(dialog =>
                    {
                        listed = Ui.Get<ListView>(dialog, "listView1").Items.Cast<ListViewItem>().Count(item => item.Text == "K1TEST");
                        dialog.Close();
                    });
                    Ui.Click(form, "cmdStart");
                    for (int trial = 0; trial < 10; trial++)
                    {
                        // Sweepstakes: call, number, precedence, the other station's call, check, section
                        string target = Ui.Get<TextBox>(form, "textBoxTarget").Text;
                        Assert.Matches(@"^[\w/]+ \d+ [QABUMS] [\w/]+ \d\d [A-Z]+ $", target);
                        keyer.Key(target);
                        // The form's private count field moves past the trial index once the keyed
                        // trial has been scored.
                        Ui.Until(() => Ui.Get<int>(form, "count") != trial, "the trial to be scored");
                    }
                    Assert.Equal("Start", Ui.Get<Button>(form, "cmdStart").Text);
                    string[] records = scores.Records;
                    Assert.Equal(before + 1, records.Length);
                    // The new record is a list of semicolon-separated fields that begins with
                    // call, mode and trial count and ends with a UTC timestamp. Keying every trial
                    // exactly gives 10 perfect and 100.0 % in both percentage fields.
                    Assert.Matches(@"^K1TEST;Sweepstakes;10;25;False;\d+\.\d;10;100\.0 %;100\.0 %;\d{4}-\d\d-\d\d \d\d:\d\d:\d\dZ$", records.Last());
                    // The dialog lists every stored record for this call, mode and length, not
                    // only the new one.
                    Assert.Equal(records.Count(r => r.StartsWith("K1TEST;Sweepstakes;10;")), listed);
                }, "Call", "K1TEST", "Echo", "False", "ModeIndex", 1, "LengthIndex", 0);
            }
        }

        [Fact]
        public void ScoresListTheChosenModeAndLengthHighestFirstAndSortByTheClickedColumn()
        {
            using (ScoresFile scores = new ScoresFile())
            {
                // The seeded records are two Sprint runs of 10 trials, one Sprint run of 25 and
                // one Sweepstakes run of 25.
                scores.Records = new[] {
                    "K1AA;Sprint;10;20;True;99.5;3;40.0 %;30.0 %;2026-12-01 10:00:00Z",
                    "K1BB;Sprint;10;30;False;1000.0;9;90.0 %;80.0 %;2026-12-02 10:00:00Z",
                    "K1CC;Sprint;25;25;True;500.0;5;50.0 %;50.0 %;2026-12-03 10:00:00Z",
                    "K1DD;Sweepstakes;25;25;True;700.0;7;70.0 %;70.0 %;2026-12-04 10:00:00Z" };
                // Indices 0 and 0 pick Sprint and 10 trials, so only K1AA and K1BB show.
                ScoresForm form = new ScoresForm(0, 0);
                form.Show();
                try
                {
                    ListView list = Ui.Get<ListView>(form, "listView1");
                    Func<string> calls = () => String.Join(" ", list.Items.Cast<ListViewItem>().Select(item => item.Text));
                    // K1BB leads because 1000.0 beats 99.5 as a number. Compared as text in
                    // descending order, "99.5" would come first.
                    Assert.Equal("K1BB K1AA", calls());
                    // The columns reorder the record fields: call, timestamp, score, the two
                    // percentages without their sign, then the seventh field, the fourth field and
                    // the echo flag.
                    Assert.Equal(new[] { "K1BB", "2026-12-02 10:00:00Z", "1000.0", "90.0", "80.0", "9", "30", "False" },
                                 list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text));

                    // Clicking the score column once sorts ascending, and a second click on the
                    // same column flips it back to descending.
                    Ui.Call(form, "listView1_ColumnClick", list, new ColumnClickEventArgs(2));
                    Assert.Equal("K1AA K1BB", calls());
                    Ui.Call(form, "listView1_ColumnClick", list, new ColumnClickEventArgs(2));
                    Assert.Equal("K1BB K1AA", calls());

                    // Changing either combo refilters the list at once. Length index 1 (25 trials)
                    // leaves K1CC, and switching the format then leaves K1DD, which shows the
                    // length choice is kept.
                    Ui.Get<ComboBox>(form, "comboBoxRunLength").SelectedIndex = 1;
                    Assert.Equal("K1CC", calls());
                    Ui.Get<ComboBox>(form, "comboBoxQsoFormat").SelectedIndex = 1;
                    Assert.Equal("K1DD", calls());
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
