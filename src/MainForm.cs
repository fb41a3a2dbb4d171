/*
 * Runs a timed keying drill against a Winkeyer. The constructor restores saved settings from the
 * registry, then keeps trying to open the keyer's port until it opens or the user quits. Load
 * copies those settings into the controls and the keyer, and parses the two operator lists. Start
 * builds a random exchange, and each fragment the keyer echoes is marshalled onto the UI thread
 * into AddDataMethod, which finds the target in the echo, scores the trial and moves to the next.
 * A finished run is appended to a scores file. The field count is the shared state: -1 means idle,
 * otherwise it holds the number of trials completed.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;

namespace IambicMaster
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// Filled once in MainForm_Load from sprint.txt, three fields per record; GenerateQsoData draws
    /// from it and from ssOps.
    /// </summary>
    List<SprintOp> sprintOps = new List<SprintOp>();
    List<SweepstakesOp> ssOps = new List<SweepstakesOp>();
    Winkeyer winkey;
    Random random = new Random();
    /// <summary>
    /// While this is -1, AddDataMethod only displays echoed text and does no scoring;
    /// cmdStart_Click sets it to 0 and it returns to -1 at completion or abort.
    /// </summary>
    int count = -1;
    /// <summary>
    /// Replaced from the run-length combo on every Start; a run ends when count reaches this value.
    /// </summary>
    int runLength = 50;
    /// <summary>
    /// Multiplies every score increment and every possible-score increment, so it cancels out of
    /// the percentage; it is reset to 1.0 on each Start.
    /// </summary>
    double echoScaleFactor = 1.0;
    string targetStr;
    double score;
    string echoStr;
    int currentStreak;
    int longestStreak;
    /// <summary>
    /// The sum of length × speed × factor over completed trials; totalScore divided by this is the
    /// percentage shown beside the score.
    /// </summary>
    double possibleScore;
    double totalScore;
    int perfectCount;
    IambicMasterDefaults defaults;
    /// <summary>
    /// Registry.GetValue and SetValue take a full path that starts with the root key name, so no
    /// RegistryKey object is opened here.
    /// </summary>
    string keyName = "HKEY_CURRENT_USER\\Software\\CALNEDOR\\Iambic Master";
    
    public MainForm()
    {
      InitializeComponent();

      // make folders if needed
      string dirName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" +
                       Application.CompanyName + @"\" + Application.ProductName;
      // Has no effect when the folder already exists; it makes sure the folder holding scores.txt
      // is there before a run completes.
      Directory.CreateDirectory(dirName);
      
      defaults = new IambicMasterDefaults();
      // Must run before the port loop, because the first port tried is the saved PortName.
      LoadDefaults();
      
      // open winkeyer port
      winkey = new Winkeyer();
      string port = defaults.PortName;
      // If Open throws, FormSerialPort is shown. Retry tries the port chosen in that dialog,
      // Cancel or Abort ends the process, and any other result tries the same port again.
      while (!winkey.IsOpen)
      {
        try
        {
          winkey.Open(port);
          // PortName is recorded only after Open succeeds, so SaveDefaults stores a port that
          // opened.
          defaults.PortName = port;
        }
        catch (Exception e)
        {
          FormSerialPort form = new FormSerialPort(port, e);
          DialogResult result = form.ShowDialog();
          switch (result)
          {
            case DialogResult.Retry:
              port = form.comboBoxPortName.Text;
              break;
            
            case DialogResult.Cancel:
            case DialogResult.Abort:
              Environment.Exit(0);
              break;
          }
          form.Dispose();
        }
      }

      // bind events
      winkey.DataReceived += new EventHandler<WinkeyerDataReceivedEventArgs>(WinKeyDataReceivedHandler);
      winkey.PaddleEcho = true;
    }
    
    private void WinKeyDataReceivedHandler(object sender, WinkeyerDataReceivedEventArgs e)
    {
      // Invoke runs AddDataMethod on the thread that owns textBoxEcho and waits for it to finish,
      // so echoStr and the counters are only touched on the UI thread.
      textBoxEcho.Invoke(myDelegate, new object[] { e.Message });
    }

    public delegate void AddDataDelegate(String myString);
    public AddDataDelegate myDelegate;

    private void MainForm_Load(object sender, EventArgs e)
    {
      // set up the delegate
      myDelegate = new AddDataDelegate(AddDataMethod);
      
      // set up labels
      labelStatus.Text = String.Format("Trial: {0} out of {1}", 0, 0);
      labelTotalScore.Text = String.Format("Score: {0:F1} ({1:P1})", 0, 0);
      labelAccuracy.Text = String.Format("Perfect: {0} ({1:P1})", 0, 0);
      labelCurrentStreak.Text = String.Format("Current Streak: {0}", 0);
      labelLongestStreak.Text = String.Format("Longest Streak: {0}", 0);
      
      // read defaults
      speedNumeric.Value = defaults.Speed;
      textBoxCall.Text = defaults.Call;
      // Echo is kept as a string, and only a stored value overrides the designer's checked state;
      // changing Checked raises checkBoxEcho_CheckedChanged, which shows or hides the echo box.
      if (defaults.Echo != null)
        checkBoxEcho.Checked = Convert.ToBoolean(defaults.Echo);
      comboBoxQsoFormat.SelectedIndex = defaults.ModeIndex;
      comboBoxRunLength.SelectedIndex = defaults.LengthIndex;
      winkey.KeyMode = defaults.KeyMode;
      winkey.SidetoneFrequency = defaults.SidetoneFrequency;
      winkey.UltimaticPriority = defaults.UltimaticPriority;
      winkey.KeyOut1Enable = Convert.ToBoolean(defaults.KeyOut1Enable);
      winkey.KeyOut2Enable = Convert.ToBoolean(defaults.KeyOut2Enable);
      winkey.SidetoneEnable = Convert.ToBoolean(defaults.SidetoneEnable);
      winkey.PTTEnable = Convert.ToBoolean(defaults.PTTEnable);
      winkey.PaddleSwap = Convert.ToBoolean(defaults.PaddleSwap);
      winkey.AutoSpace = Convert.ToBoolean(defaults.AutoSpace);
      winkey.ContestSpacing = Convert.ToBoolean(defaults.ContestSpacing);

      // set up data
      winkey.Speed = (int)speedNumeric.Value;
      using (StreamReader sr = new StreamReader("sprint.txt"))
      {
        String fileStr = sr.ReadToEnd();

        // A record is three semicolon-separated fields ending in CRLF, and the first may contain
        // '/'; for example "X1/P;NAME;QTH\r\n" gives groups "X1/P", "NAME" and "QTH". Text that
        // doesn't fit this shape, such as a line ending in LF only, is skipped without error.
        Regex re = new Regex(@"([\w/]+);(\w+);(\w+)\r\n");
        MatchCollection mc = re.Matches(EncryptedString.Decrypt(fileStr));
        
        // group 0 is full match
        for (int i = 0; i < mc.Count; i++)
          sprintOps.Add(new SprintOp(mc[i].Groups[1].Value, mc[i].Groups[2].Value, mc[i].Groups[3].Value));
      }
      using (StreamReader sr = new StreamReader("ss.txt"))
      {
        String fileStr = sr.ReadToEnd();
        
        // Same scheme as sprint.txt, but with four fields per record.
        Regex re = new Regex(@"([\w/]+);(\w+);(\w+);(\w+)\r\n");
        MatchCollection mc = re.Matches(EncryptedString.Decrypt(fileStr));
        
        // group 0 is full match
        for (int i = 0; i < mc.Count; i++)
          ssOps.Add(new SweepstakesOp(mc[i].Groups[1].Value,
                                      mc[i].Groups[2].Value,
                                      mc[i].Groups[3].Value,
                                      mc[i].Groups[4].Value));
      }
    }

    /// <summary>
    /// Appends each echoed fragment. Once the target appears anywhere in the accumulated echo, the
    /// trial is scored: a match at index 0 is perfect, and a later match earns partial credit
    /// scaled by length. Example: a target of 20 characters at speed 30 with factor 1 adds 600 to
    /// possibleScore. A perfect match adds 600; the same target found at index 5 of a 25-character
    /// echo adds 0.9 × 600 × 20/25 = 432. Every template ends in a space, so a match needs a space
    /// echoed after the last word.
    /// </summary>
    public void AddDataMethod(string myString)
    {
      textBoxEcho.AppendText(myString);
      echoStr += myString;

      // if we got something
      if (count >= 0)
      {
        int n = echoStr.IndexOf(targetStr);
        if (n >= 0)
        {
          // Incremented before the labels are updated, so the perfect ratio divides by at least 1.
          count++;

          // speed that you should've sent at
          possibleScore += targetStr.Length * winkey.Speed * echoScaleFactor;

          // adjust score
          switch (n)
          {
            case 0:
              score += 2;
              perfectCount++;
              
              currentStreak++;
              if (currentStreak > longestStreak)
                longestStreak = currentStreak;

              totalScore += targetStr.Length * winkey.Speed * echoScaleFactor;
              break;
            default:
              score++;
              currentStreak = 0;

              totalScore += 0.9 * targetStr.Length * winkey.Speed * echoScaleFactor *
                            targetStr.Length / echoStr.Length;
              break;
          }

          // clear for next round
          textBoxEcho.Text = "";
          echoStr = "";

          // update labels
          labelCurrentStreak.Text = String.Format("Current Streak: {0}", currentStreak);
          labelLongestStreak.Text = String.Format("Longest Streak: {0}", longestStreak);
          labelTotalScore.Text = String.Format("Score: {0:F1} ({1:P1})", totalScore, totalScore / possibleScore);
          labelAccuracy.Text = String.Format("Perfect: {0} ({1:P1})", perfectCount, (double)perfectCount / count);

          // if complete
          if (count == runLength)
          {
            // write to persistent file
            String dirName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + 
                             Application.CompanyName + @"\" + Application.ProductName;
            String file = dirName + @"\scores.txt";

            StringBuilder sb = new StringBuilder();
            try
            {
              using (StreamReader sr = new StreamReader(file))
              {
                String fileStr = sr.ReadToEnd();
                sb.Append(EncryptedString.Decrypt(fileStr));
              }
            }
            catch (FileNotFoundException)
            {
            }

            sb.Append(String.Format("{0};{1};{2};{3};{4};{5:F1};{6};{7:P1};{8:P1};{9}\n",
                                    textBoxCall.Text, comboBoxQsoFormat.Text, comboBoxRunLength.Text,
                                    winkey.Speed, textBoxEcho.Visible, totalScore, longestStreak,
                                    totalScore / possibleScore, (double)perfectCount / count, 
                                    DateTime.Now.ToUniversalTime().ToString("u")));
            
            try
            {
              using (StreamWriter sw = new StreamWriter(file))
              {
                sw.Write(EncryptedString.Encrypt(sb.ToString()));
              }
            }
            catch (SystemException e)
            {
              // A failed write is reported, but the run still ends and the scoreboard still opens.
              MessageBox.Show(e.Message);
            }

            // open scoreboard
            ScoresForm form = new ScoresForm(comboBoxQsoFormat.SelectedIndex, comboBoxRunLength.SelectedIndex);
            form.ShowDialog();
            form.Dispose();
            
            // reset for next run
            cmdStart.Text = "Start";
            speedNumeric.Enabled = true;
            checkBoxEcho.Enabled = true;
            comboBoxQsoFormat.Enabled = true;
            comboBoxRunLength.Enabled = true;
            textBoxCall.Enabled = true;
            count = -1;
            textBoxTarget.Text = "";
          }
          else
          {
            // The label shows count + 1, the 1-based number of the trial now under way.
            targetStr = GenerateQsoData();
            textBoxTarget.Text = targetStr;

            labelStatus.Text = String.Format("Trial: {0} out of {1}", count + 1, runLength);
          }
        }
      }
    }

    /// <summary>
    /// Picks a calling operator and a different answering operator at random, redrawing until their
    /// calls differ, and formats one exchange. A Sprint number is 2..400, because Next(1, 400)
    /// returns 1..399 and 1 is added; a Sweepstakes number is 1..1199. A mode text other than the
    /// two known ones gives "".
    /// </summary>
    public string GenerateQsoData()
    {
      string s;
      switch (comboBoxQsoFormat.Text)
      {
        default:
          s = "";
          break;

        case "Sprint":  // CQ Sprint
          int cqOpIndex = random.Next(sprintOps.Count);
          int exchangeOpIndex;
          do
          {
            exchangeOpIndex = random.Next(sprintOps.Count);
          } while (sprintOps[cqOpIndex].Call.Equals(sprintOps[exchangeOpIndex].Call));
          // pick one of the two formats at random
          int format = random.Next(2);
          string template;
          if (format == 0)
            template = "{0} {1} {2} {3} {4} ";
          else
            template = "{0} {2} {3} {4} {1} ";
          
          int number = 1 + random.Next(1, 400);
          s = string.Format(template, sprintOps[cqOpIndex].Call, sprintOps[exchangeOpIndex].Call, number, sprintOps[exchangeOpIndex].Name, sprintOps[exchangeOpIndex].Qth);
          break;

        case "Sweepstakes": // CQ Sweepstakes
          cqOpIndex = random.Next(ssOps.Count);
          do
          {
            exchangeOpIndex = random.Next(ssOps.Count);
          } while (ssOps[cqOpIndex].Call.Equals(ssOps[exchangeOpIndex].Call));
          // Gives "CQCALL 57 PREC EXCALL CHECK SECTION "; the precedence, check and section come
          // from the answering operator.
          template = "{0} {1} {2} {3} {4} {5} ";
          number = random.Next(1, 1200);
          s = string.Format(template, ssOps[cqOpIndex].Call, number, ssOps[exchangeOpIndex].Precedence, ssOps[exchangeOpIndex].Call, ssOps[exchangeOpIndex].Check, ssOps[exchangeOpIndex].Section);
          break;
      }
      return s;
    }

    private void speedNumeric_ValueChanged(object sender, EventArgs e)
    {
      // The spinner is disabled during a run, so each run keeps one speed and its possible score
      // stays consistent.
      winkey.Speed = (int)speedNumeric.Value;
    }

    /// <summary>
    /// The button's caption doubles as the run state. Start resets every counter and locks the
    /// settings so that the saved line describes the run. Abort returns to idle without saving
    /// anything; echoStr is cleared again on the next Start.
    /// </summary>
    private void cmdStart_Click(object sender, EventArgs e)
    {
      switch (cmdStart.Text)
      {
        case "Start":
          targetStr = GenerateQsoData();
          textBoxTarget.Text = targetStr;
          runLength = Convert.ToInt32(comboBoxRunLength.Text);
          count = 0;
          score = 0.0;
          currentStreak = 0;
          longestStreak = 0;
          totalScore = 0;
          possibleScore = 0;
          perfectCount = 0;
          speedNumeric.Enabled = false;
          checkBoxEcho.Enabled = false;
          comboBoxQsoFormat.Enabled = false;
          comboBoxRunLength.Enabled = false;
          textBoxCall.Enabled = false;
          cmdStart.Text = "Abort";
          echoStr = "";
          textBoxEcho.Text = "";
          labelStatus.Text = String.Format("Trial: {0} out of {1}", this.count + 1, runLength);
          labelTotalScore.Text = String.Format("Score: {0:F1} ({1:P1})", 0, 0);
          labelAccuracy.Text = String.Format("Perfect: {0} ({1:P1})", 0, 0);
          labelCurrentStreak.Text = String.Format("Current Streak: {0}", currentStreak);
          labelLongestStreak.Text = String.Format("Longest Streak: {0}", longestStreak);
          echoScaleFactor = 1.0;
          break;

        case "Abort":
          textBoxTarget.Text = "";
          count = -1;
          cmdStart.Text = "Start";
          speedNumeric.Enabled = true;
          checkBoxEcho.Enabled = true;
          comboBoxQsoFormat.Enabled = true;
          comboBoxRunLength.Enabled = true;
          textBoxCall.Enabled = true;
          labelStatus.Text = "";
          break;
      }
    }

    private void checkBoxEcho_CheckedChanged(object sender, EventArgs e)
    {
      // Only Checked and Unchecked are handled; the box is not set up as three-state.
      switch (checkBoxEcho.CheckState)
      {
        case CheckState.Checked:
          textBoxEcho.Visible = true;
          labelStaticEcho.Visible = true;
          break;

        case CheckState.Unchecked:
          textBoxEcho.Visible = false;
          labelStaticEcho.Visible = false;
          break;
      }
    }

    private void labelAccuracy_Click(object sender, EventArgs e)
    {
    }

    private void label2_Click(object sender, EventArgs e)
    {
    }

    private void textBoxCall_KeyPress(object sender, KeyPressEventArgs e)
    {
      // allow only alphanumeric, forward slash and backspace
      bool allow = Regex.IsMatch(e.KeyChar.ToString(), @"[a-zA-Z0-9\/\x08]+");
      e.Handled = !allow;
    }

    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // The port is closed before the settings are written.
      winkey.Close();
      SaveDefaults();
    }

    private void buttonScores_Click(object sender, EventArgs e)
    {
      ScoresForm form = new ScoresForm(comboBoxQsoFormat.SelectedIndex, comboBoxRunLength.SelectedIndex);
      form.ShowDialog();
      form.Dispose();
    }

    private void button1_Click(object sender, EventArgs e)
    {
      FormWinkeyer form = new FormWinkeyer(winkey);
      form.ShowDialog();
      form.Dispose();
      // Copies the keyer settings back after the dialog, with booleans kept as "True"/"False"
      // strings so that Load can read them with Convert.ToBoolean.
      defaults.KeyMode = winkey.KeyMode;
      defaults.SidetoneFrequency = winkey.SidetoneFrequency;
      defaults.UltimaticPriority = winkey.UltimaticPriority;
      defaults.KeyOut1Enable = winkey.KeyOut1Enable.ToString();
      defaults.KeyOut2Enable = winkey.KeyOut2Enable.ToString();
      defaults.SidetoneEnable = winkey.SidetoneEnable.ToString();
      defaults.PTTEnable = winkey.PTTEnable.ToString();
      defaults.PaddleSwap = winkey.PaddleSwap.ToString();
      defaults.AutoSpace = winkey.AutoSpace.ToString();
      defaults.ContestSpacing = winkey.ContestSpacing.ToString();
    }
    
    // load defaults from registry
    private void LoadDefaults()
    {
      // GetValue returns the supplied default when a value is missing, but returns null when the
      // key itself does not exist. An int cast of null then throws, and the empty catch leaves
      // that field and all later ones at their IambicMasterDefaults values, so the order of reads
      // matters.
      try
      {
        defaults.Speed = (int)Registry.GetValue(keyName, "Speed", defaults.Speed);
        defaults.Call = (String)Registry.GetValue(keyName, "Call", defaults.Call);
        defaults.Echo = (String)Registry.GetValue(keyName, "Echo", defaults.Echo);
        defaults.ModeIndex = (int)Registry.GetValue(keyName, "ModeIndex", defaults.ModeIndex);
        defaults.LengthIndex = (int)Registry.GetValue(keyName, "LengthIndex", defaults.LengthIndex);
        defaults.PortName = (string)Registry.GetValue(keyName, "PortName", defaults.PortName);
        defaults.KeyMode = (string)Registry.GetValue(keyName, "KeyMode", defaults.KeyMode);
        defaults.SidetoneFrequency = (string)Registry.GetValue(keyName, "SidetoneFrequency", defaults.SidetoneFrequency);
        defaults.UltimaticPriority = (string)Registry.GetValue(keyName, "UltimaticPriority", defaults.UltimaticPriority);
        defaults.KeyOut1Enable = (string)Registry.GetValue(keyName, "KeyOut1Enable", defaults.KeyOut1Enable);
        defaults.KeyOut2Enable = (string)Registry.GetValue(keyName, "KeyOut2Enable", defaults.KeyOut2Enable);
        defaults.SidetoneEnable = (string)Registry.GetValue(keyName, "SidetoneEnable", defaults.SidetoneEnable);
        defaults.PTTEnable = (string)Registry.GetValue(keyName, "PTTEnable", defaults.PTTEnable);
        defaults.PaddleSwap = (string)Registry.GetValue(keyName, "PaddleSwap", defaults.PaddleSwap);
        defaults.AutoSpace = (string)Registry.GetValue(keyName, "AutoSpace", defaults.AutoSpace);
        defaults.ContestSpacing = (string)Registry.GetValue(keyName, "ContestSpacing", defaults.ContestSpacing);
      }
      catch
      {
      }
    }

    // save defaults to registry
    private void SaveDefaults()
    {
      // SetValue creates the key if needed. An int is stored as a DWORD, while the bool for Echo
      // is stored as its string form, which matches the string reads in LoadDefaults.
      Registry.SetValue(keyName, "Speed", winkey.Speed);
      Registry.SetValue(keyName, "Call", textBoxCall.Text);
      Registry.SetValue(keyName, "Echo", checkBoxEcho.Checked);
      Registry.SetValue(keyName, "ModeIndex", comboBoxQsoFormat.SelectedIndex);
      Registry.SetValue(keyName, "LengthIndex", comboBoxRunLength.SelectedIndex);
      Registry.SetValue(keyName, "PortName", defaults.PortName);
      Registry.SetValue(keyName, "KeyMode", defaults.KeyMode);
      Registry.SetValue(keyName, "SidetoneFrequency", defaults.SidetoneFrequency);
      Registry.SetValue(keyName, "UltimaticPriority", defaults.UltimaticPriority);
      Registry.SetValue(keyName, "KeyOut1Enable", defaults.KeyOut1Enable);
      Registry.SetValue(keyName, "KeyOut2Enable", defaults.KeyOut2Enable);
      Registry.SetValue(keyName, "SidetoneEnable", defaults.SidetoneEnable);
      Registry.SetValue(keyName, "PTTEnable", defaults.PTTEnable);
      Registry.SetValue(keyName, "PaddleSwap", defaults.PaddleSwap);
      Registry.SetValue(keyName, "AutoSpace", defaults.AutoSpace);
      Registry.SetValue(keyName, "ContestSpacing", defaults.ContestSpacing);
    }

    private void MainForm_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Right)
      {
        // e.Location is in client coordinates, and Show needs screen coordinates.
        contextMenuStrip1.Show(this.PointToScreen(e.Location));
      }
    }

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      AboutBox1 aboutBox = new AboutBox1();
      aboutBox.ShowDialog();
    }

    /// <summary>
    /// Reads all of file1, then writes the Encrypt result to file2, replacing its contents;
    /// DecryptFile below does the same with Decrypt.
    /// </summary>
    private void EncryptFile(string file1, string file2)
    {
      string fileStr;
      using (StreamReader sr = new StreamReader(file1))
      {
        fileStr = sr.ReadToEnd();
      }
      using (StreamWriter sw = new StreamWriter(file2))
      {
        sw.Write(EncryptedString.Encrypt(fileStr));
      }
    }

    private void DecryptFile(string file1, string file2)
    {
      string fileStr;
      using (StreamReader sr = new StreamReader(file1))
      {
        fileStr = sr.ReadToEnd();
      }
      using (StreamWriter sw = new StreamWriter(file2))
      {
        sw.Write(EncryptedString.Decrypt(fileStr));
      }
    }

    private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {

    }

    private void helpToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Passes an address to Process.Start so the system's default handler opens the help page.
      System.Diagnostics.Process.Start("https://iambic-master.example/help");
    }
  }
}
