/*
 * Shows saved scores in a sortable list, filtered by the QSO format and run length picked in two
 * combo boxes. The constructor stores the starting combo indexes, and the Load handler applies
 * them, builds eight columns and fills the list once. UpdateListview reads a scores file, passes
 * its text through EncryptedString.Decrypt, and turns each regex match for the current filter into
 * one row. Clicking a header or changing a combo re-sorts or refills the same ListView, and the
 * initialized flag keeps the combo events from refilling before Load has run.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Text.RegularExpressions;

namespace IambicMaster
{
    public class ScoresForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ComboBox comboBoxQsoFormat;
        private System.Windows.Forms.ComboBox comboBoxRunLength;
        private System.Windows.Forms.ListView listView1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts at -1, which matches no column, so the first header click always sorts ascending.
        /// </summary>
        int sortColumn = -1;
        int modeIndex, lengthIndex;
        /// <summary>
        /// Stays false until Load has set both combo indexes; those assignments raise
        /// SelectedIndexChanged, and the flag stops those events from refilling a list that has no
        /// columns yet.
        /// </summary>
        bool initialized;

        public ScoresForm(int mode, int length)
        {
            initialized = false;
            //
            // Required for Windows Form Designer support
            //
            modeIndex = mode;
            lengthIndex = length;
            InitializeComponent();
        }



        /// <summary>
        /// Rebuilds every row from the file, so a maintainer changing the record layout must keep
        /// the regex groups and the SubItems order in step.
        /// </summary>
        private void UpdateListview()
        {
            // Path is CommonApplicationData, then CompanyName, then ProductName, then scores.txt,
            // joined with backslashes.
            string filename = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\"
                + Application.CompanyName + "\\" + Application.ProductName + "\\scores.txt";
            // With no file, the list is left untouched and keeps any rows it already had.
            if (File.Exists(filename))
            {
                string text, exp;
                using (StreamReader sr = new StreamReader(filename))
                {
                    text = sr.ReadToEnd();
                    // The combo texts go into the pattern unescaped; the shown items ("Sprint",
                    // "Sweepstakes", "10", "25", "50") contain no regex metacharacters. Groups
                    // run: 1 call, 2 format, 3 length, 4 and 5 the next two fields, 6 a decimal, 7
                    // an integer, 8 and 9 one-decimal percents, and 10 a timestamp ending in Z.
                    exp = String.Format("{0};({1});({2});{3}", "([\\w/]+)",
                        comboBoxQsoFormat.Text,
                        comboBoxRunLength.Text,
                        "(\\d+);(\\w+);(\\d+\\.\\d+);(\\d+);(\\d+\\.\\d) ?%;(\\d+\\.\\d) ?%;(\\d+-\\d+-\\d+ \\d+:\\d+:\\d+Z)"
                        );
                    Regex r = new Regex(exp);
                    MatchCollection mc = r.Matches(EncryptedString.Decrypt(text));
                    listView1.BeginUpdate();
                    listView1.Items.Clear();
                    // Groups are reordered to match the headers: Call=1, Timestamp=10, Score=6,
                    // Efficiency=8, Perfect=9, Streak=7, Speed=4, Echo=5.
                    for (int i = 0; i < mc.Count; i++)
                    {
                        ListViewItem item = new ListViewItem(mc[i].Groups[1].ToString());
                        item.SubItems.Add(mc[i].Groups[10].ToString());
                        item.SubItems.Add(mc[i].Groups[6].ToString());
                        item.SubItems.Add(mc[i].Groups[8].ToString());
                        item.SubItems.Add(mc[i].Groups[9].ToString());
                        item.SubItems.Add(mc[i].Groups[7].ToString());
                        item.SubItems.Add(mc[i].Groups[4].ToString());
                        item.SubItems.Add(mc[i].Groups[5].ToString());
                        item.Selected = true;
                        listView1.Items.Add(item);
                    }
                    listView1.EndUpdate();
                }
                this.listView1.Sorting = System.Windows.Forms.SortOrder.Descending;
                // Column 2 is Score, so the list opens with scores in descending order; sortColumn
                // is not updated, so a first click on Score then sorts it ascending.
                this.listView1.ListViewItemSorter = new ListViewItemComparer(2, this.listView1.Sorting);
            }
        }

        private void ScoresForm_Load(object sender, System.EventArgs e)
        {
            comboBoxQsoFormat.SelectedIndex = modeIndex;
            comboBoxRunLength.SelectedIndex = lengthIndex;
            // Set before UpdateListview runs below, so any later combo change refills the list.
            initialized = true;
            listView1.View = System.Windows.Forms.View.Details;
            listView1.HideSelection = false;
            listView1.MultiSelect = false;
            listView1.FullRowSelect = true;
            listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            System.Windows.Forms.ColumnHeader ch0 = new ColumnHeader();
            ch0.Text = "Call";
            ch0.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            ch0.Width = 50;
            System.Windows.Forms.ColumnHeader ch1 = new ColumnHeader();
            ch1.Text = "Timestamp";
            ch1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            ch1.Width = 125;
            System.Windows.Forms.ColumnHeader ch2 = new ColumnHeader();
            ch2.Text = "Score";
            ch2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ch2.Width = 60;
            System.Windows.Forms.ColumnHeader ch3 = new ColumnHeader();
            ch3.Text = "Efficiency";
            ch3.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            ch3.Width = 50;
            System.Windows.Forms.ColumnHeader ch4 = new ColumnHeader();
            ch4.Text = "Perfect";
            ch4.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            ch4.Width = 50;
            System.Windows.Forms.ColumnHeader ch5 = new ColumnHeader();
            ch5.Text = "Streak";
            ch5.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            ch5.Width = 50;
            System.Windows.Forms.ColumnHeader ch6 = new ColumnHeader();
            ch6.Text = "Speed";
            ch6.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            ch6.Width = 50;
            System.Windows.Forms.ColumnHeader ch7 = new ColumnHeader();
            ch7.Text = "Echo";
            ch7.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            ch7.Width = 50;
            // The order of these Add calls fixes the column indexes that UpdateListview and the
            // comparer rely on.
            listView1.Columns.Add(ch0);
            listView1.Columns.Add(ch1);
            listView1.Columns.Add(ch2);
            listView1.Columns.Add(ch3);
            listView1.Columns.Add(ch4);
            listView1.Columns.Add(ch5);
            listView1.Columns.Add(ch6);
            listView1.Columns.Add(ch7);
            UpdateListview();
        }

        /// <summary>
        /// A new column always starts ascending and a repeat click flips the order; assigning a new
        /// comparer makes the ListView sort again.
        /// </summary>
        private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e.Column != sortColumn)
            {
                // Set the sort column to the new column.
                sortColumn = e.Column;
                // Set the sort order to ascending by default.
                this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (this.listView1.Sorting == System.Windows.Forms.SortOrder.Ascending)
                    this.listView1.Sorting = System.Windows.Forms.SortOrder.Descending;
                else
                    this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }

            // Call the sort method to manually sort.
            this.listView1.ListViewItemSorter = new ListViewItemComparer(e.Column,
               this.listView1.Sorting);
        }

        /// <summary>
        /// Both combos refill the list with the new filter, and only after Load has finished.
        /// </summary>
        private void comboBoxQsoFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (initialized) UpdateListview();
        }

        private void comboBoxRunLength_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (initialized) UpdateListview();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }



        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScoresForm));
            this.comboBoxQsoFormat = new System.Windows.Forms.ComboBox();
            this.comboBoxRunLength = new System.Windows.Forms.ComboBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // comboBoxQsoFormat
            // 
            this.comboBoxQsoFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQsoFormat.FormattingEnabled = true;
            this.comboBoxQsoFormat.Items.AddRange(new object[] {
            "Sprint",
            "Sweepstakes"});
            this.comboBoxQsoFormat.Location = new System.Drawing.Point(53, 35);
            this.comboBoxQsoFormat.Name = "comboBoxQsoFormat";
            this.comboBoxQsoFormat.Size = new System.Drawing.Size(121, 21);
            this.comboBoxQsoFormat.TabIndex = 0;
            this.comboBoxQsoFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxQsoFormat_SelectedIndexChanged);
            // 
            // comboBoxRunLength
            // 
            this.comboBoxRunLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRunLength.FormattingEnabled = true;
            this.comboBoxRunLength.Items.AddRange(new object[] {
            "10",
            "25",
            "50"});
            this.comboBoxRunLength.Location = new System.Drawing.Point(250, 34);
            this.comboBoxRunLength.Name = "comboBoxRunLength";
            this.comboBoxRunLength.Size = new System.Drawing.Size(121, 21);
            this.comboBoxRunLength.TabIndex = 1;
            this.comboBoxRunLength.SelectedIndexChanged += new System.EventHandler(this.comboBoxRunLength_SelectedIndexChanged);
            // 
            // listView1
            // 
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(53, 62);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(494, 197);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // ScoresForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 271);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.comboBoxRunLength);
            this.Controls.Add(this.comboBoxQsoFormat);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScoresForm";
            this.Text = "Iambic Master Scores";
            this.Load += new System.EventHandler(this.ScoresForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
