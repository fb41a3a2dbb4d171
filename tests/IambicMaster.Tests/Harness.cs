using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Winkeyer's settings are static: tests that open the keyer run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IambicMaster.Tests
{
    /// <summary>
    /// The Winkeyer stand-in (stubs/winkeyer.py) on a pseudo-terminal, with the lines it prints.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        public const string Port = "/tmp/iambic-master-test-keyer";
        readonly Process process;
        readonly List<string> lines = new List<string>();

        public StandIn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "winkeyer.py") + "\" " + Port);
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            WaitFor("port " + Port);
        }

        /// <summary>Keys one line with the paddles.</summary>
        public void Key(string line)
        {
            process.StandardInput.WriteLine(line);
            process.StandardInput.Flush();
        }

        /// <summary>Waits until the stand-in has printed the line since the last Clear.</summary>
        public void WaitFor(string line)
        {
            Ui.Until(() => { lock (lines) return lines.Contains(line); }, "the keyer to receive " + line);
        }

        public void Clear()
        {
            lock (lines) lines.Clear();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// The program's scores file, put back as it was when disposed.
    /// </summary>
    sealed class ScoresFile : IDisposable
    {
        public static readonly string Path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                             "/CALNEDOR/Iambic Master/scores.txt";
        readonly byte[] saved = File.Exists(Path) ? File.ReadAllBytes(Path) : null;

        public string[] Records
        {
            get { return File.Exists(Path) ? EncryptedString.Decrypt(File.ReadAllText(Path)).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries) : new string[0]; }
            set { File.WriteAllText(Path, EncryptedString.Encrypt(string.Join("", value.Select(r => r + "\n")))); }
        }

        public void Dispose()
        {
            if (saved != null) File.WriteAllBytes(Path, saved);
            else File.Delete(Path);
        }
    }

    static class Ui
    {
        const string SubKey = @"Software\CALNEDOR\Iambic Master";
        public const string KeyName = @"HKEY_CURRENT_USER\" + SubKey;

        /// <summary>Clears the saved settings and saves the port, as a first start that found it.</summary>
        public static void SavedSettings(string port, params object[] nameValues)
        {
            Registry.CurrentUser.DeleteSubKeyTree(SubKey, false);
            Registry.SetValue(KeyName, "PortName", port);
            for (int i = 0; i < nameValues.Length; i += 2)
                Registry.SetValue(KeyName, (string)nameValues[i], nameValues[i + 1]);
        }

        /// <summary>Starts the main window as Program.Main does, from the folder that holds the data files.</summary>
        public static MainForm Start()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            MainForm form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Starts the stand-in and, on its port with the given saved settings, the main window; runs
        /// the test and closes the window.
        /// </summary>
        public static void WithMainForm(Action<StandIn, MainForm> test, params object[] nameValues)
        {
            using (StandIn keyer = new StandIn())
            {
                SavedSettings(StandIn.Port, nameValues);
                MainForm form = Start();
                try
                {
                    test(keyer, form);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        /// <summary>Pumps the window's messages until the condition holds, for ten seconds at most.</summary>
        public static void Until(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition(), "timed out waiting for " + what);
        }

        /// <summary>Runs act on the first dialog of type T that opens, from inside its modal loop.</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (sender, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>Clicks a button or menu item of the form.</summary>
        public static void Click(object owner, string field)
        {
            object control = Get<object>(owner, field);
            if (control is Button) ((Button)control).PerformClick();
            else ((ToolStripItem)control).PerformClick();
        }
    }
}
