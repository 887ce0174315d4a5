/*
 * Drives the real main window on one shared STA thread. Each test queues files for the open
 * dialog, clicks tool-strip buttons by name and pumps messages until a condition holds. It then
 * compares the alert texts recorded by AnswerDialogs with the Messages constants. The shown-text
 * list, the file queue, the message-box answer and a scratch folder belong to each instance. The
 * window's own temp folder is the static FrmMain.m_strTempPath, which the tests check exists at
 * start and is gone after closing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PrinoVexStd.Gadgets;
using TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryUI;
using Xunit;

namespace XLSXRecovery.Tests
{
    /// <summary>
    /// Drives the main window as a user does. A timer on the window's thread answers each dialog
    /// that opens: a message box is recorded and answered, an open dialog picks the next queued file
    /// or is cancelled.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Texts of the message boxes in the order they were answered. Tests clear it before the
        /// step they check.
        /// </summary>
        readonly List<string> m_lstShown = new List<string>();
        /// <summary>
        /// Files for the next open dialogs; a null entry, like an empty queue, makes that dialog be
        /// cancelled.
        /// </summary>
        readonly Queue<string> m_queFiles = new Queue<string>();
        /// <summary>
        /// The result given to every message box; the closing test switches it between No and Yes.
        /// </summary>
        DialogResult m_answer = DialogResult.OK;
        readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "xlsxrecovery-" + Guid.NewGuid().ToString("N"));

        public MainWindowTests()
        {
            Directory.CreateDirectory(m_strFolder);
        }

        public void Dispose()
        {
            Directory.Delete(m_strFolder, true);
        }

        void AnswerDialogs(object sender, EventArgs e)
        {
            // Only visible modal forms not yet given a result are handled, so a box still closing
            // is not recorded twice on the next tick. ToArray takes a snapshot first because
            // answering closes forms, and that changes OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && f.DialogResult == DialogResult.None).ToArray())
            {
                // A form with a non-public instance field named msgbox_text is taken as a message
                // box, and that field's value is the text recorded.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    m_lstShown.Add((string)text.GetValue(form));
                    form.DialogResult = m_answer;
                }
                else if (form.Text == "Open")
                {
                    // With nothing queued, or a queued null, the dialog is cancelled.
                    string strFile = m_queFiles.Count > 0 ? m_queFiles.Dequeue() : null;
                    if (strFile != null)
                        form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = strFile;
                    form.Controls.OfType<Button>().First(b => b.Text == (strFile != null ? "Open" : "Cancel")).PerformClick();
                }
            }
        }

        /// <summary>
        /// One UI thread serves every test: Mono's Windows Forms posts a background worker's
        /// completion to the first thread that made a control.
        /// </summary>
        static readonly BlockingCollection<Action> s_uiWork = StartUiThread();

        static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            // The thread runs queued actions one at a time, in order, for the life of the process.
            // Being a background thread, it does not keep the test run alive.
            Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            // Windows Forms dialogs need an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        /// <summary>Starts the main window on the UI thread, runs p_action on it, then disposes it.</summary>
        void WithMainWindow(Action<FrmMain> p_action)
        {
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                s_uiWork.Add(() =>
                {
                    // The timer is made on the UI thread, so it ticks there, both while DoEvents
                    // pumps and inside a modal dialog's own loop. That is how a blocking
                    // ShowDialog or MessageBox gets answered.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                    timer.Tick += AnswerDialogs;
                    timer.Start();
                    try
                    {
                        using (FrmMain frm = new FrmMain())
                        {
                            frm.Show();
                            Application.DoEvents();
                            p_action(frm);
                        }
                    }
                    catch (Exception ex) { error = ex; }
                    // Any failure is caught above, so the timer is always stopped and the test
                    // thread is always released.
                    timer.Dispose();
                    done.Set();
                });
                // Blocks with no timeout until the UI thread has finished the action.
                done.WaitOne();
            }
            // A failed assertion inside the action is raised again on the test thread, wrapped
            // with the original as the inner exception.
            if (error != null)
                throw new Exception("The main window failed", error);
        }

        static ToolStripItem Button(FrmMain p_frm, string p_strButton)
        {
            // Searches every nested control for the one named toolStrip, then picks the item by
            // its name.
            return ((ToolStrip)p_frm.Controls.Find("toolStrip", true)[0]).Items[p_strButton];
        }

        static void Click(FrmMain p_frm, string p_strButton)
        {
            Button(p_frm, p_strButton).PerformClick();
            // Pumping after the click lets the handler's queued messages and the answering timer
            // run before the test continues.
            Application.DoEvents();
        }

        static TabControl Tabs(FrmMain p_frm)
        {
            return (TabControl)p_frm.Controls.Find("tabControl", true)[0];
        }

        static DataGridView Grid(TabPage p_page)
        {
            // Assumes the grid is the first control on each tab page.
            return (DataGridView)p_page.Controls[0];
        }

        void WaitFor(Func<bool> p_done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls for up to 20 seconds, pumping messages so the background read's completion and
            // the dialog timer run.
            while (!p_done() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Checks once more, so a timeout fails the test rather than passing silently.
            Assert.True(p_done());
        }

        void Load(FrmMain p_frm, int p_intValue = 42)
        {
            m_queFiles.Enqueue(Book(p_intValue));
            Click(p_frm, "toolStripBtn_Load");
            // The chart alert is awaited as well as the two tabs, so all alerts of the load are
            // recorded before the caller checks them.
            WaitFor(() => Tabs(p_frm).TabPages.Count == 2 && m_lstShown.Contains(Messages.SHEET_CONTAINS_CHART));
        }

        string Book(int p_intValue = 42)
        {
            // p_intValue goes into B1 of the first sheet, so a second load can be told from the
            // first (42, then 43). The chart refers to Budget's B1, and the second sheet's only
            // cell, 7, is in A2.
            return Workbook.Save(m_strFolder,
                Workbook.Entry("xl/workbook.xml", Workbook.SheetNames),
                Workbook.Entry("xl/sharedStrings.xml", "<sst><si><t>Item</t></si></sst>"),
                Workbook.Entry("xl/worksheets/sheet1.xml", Workbook.Sheet("<row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"B1\"><v>" + p_intValue + "</v></c></row>")),
                Workbook.Entry("xl/worksheets/sheet2.xml", Workbook.Sheet("<row r=\"2\"><c r=\"A2\"><v>7</v></c></row>")),
                Workbook.Entry("xl/charts/chart1.xml", "<c:chartSpace xmlns:c=\"urn:c\"><c:f>Budget!$B$1:$B$1</c:f></c:chartSpace>"));
        }

        [Fact]
        public void StartShowsTheDemoWindowWithThePlaceholderSheetAndLogs()
        {
            WithMainWindow(frm =>
            {
                Assert.Equal("PrinoVex XLSX Recovery 1.0 Demo Version", frm.Text);
                TabPage page = Tabs(frm).TabPages.Cast<TabPage>().Single();
                Assert.Equal("sheet1", page.Text);
                DataGridView grid = Grid(page);
                // Before any load, one placeholder sheet is shown with columns A to H and 16 rows,
                // whose row headers count from 1.
                Assert.Equal("ABCDEFGH", string.Concat(grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
                Assert.Equal(16, grid.Rows.Count);
                Assert.Equal("15", grid.Rows[14].HeaderCell.Value);
                // Export stays off until a workbook has been read.
                Assert.False(Button(frm, "toolStripBtn_Export").Enabled);
                Assert.True(Directory.Exists(FrmMain.m_strTempPath));
            });
            // The startup alert is answered by the timer, so it is in the list once the window has
            // been shown.
            Assert.Contains(m_lstShown, m => m.Contains("Microsoft Office 2007 or later"));
            string strLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XLSXRecovery.log");
            // FileShare.ReadWrite lets the log be read while the program still holds it open for
            // writing.
            using (StreamReader reader = new StreamReader(new FileStream(strLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Contains("Product Name : PrinoVex XLSX Recovery", reader.ReadToEnd());
        }

        [Fact]
        public void LoadPreviewsEachSheetInItsTabAndTellsOfTheChart()
        {
            WithMainWindow(frm =>
            {
                // A cancelled open dialog leaves the placeholder, and only the startup alert is
                // recorded.
                m_queFiles.Enqueue(null);
                Click(frm, "toolStripBtn_Load");
                Assert.Equal("sheet1", Tabs(frm).TabPages[0].Text);
                Assert.Single(m_lstShown);

                Load(frm);

                Assert.Contains(Messages.SCAN_COMPLETE, m_lstShown);
                Assert.Equal(new[] { "Budget", "Notes" }, Tabs(frm).TabPages.Cast<TabPage>().Select(p => p.Text));
                DataGridView budget = Grid(Tabs(frm).TabPages[0]);
                Assert.Equal("Item", budget.Rows[0].Cells[0].Value);
                Assert.Equal("42", budget.Rows[0].Cells[1].Value);
                // The grid keeps at least 16 numbered rows although Budget has a single row.
                Assert.Equal("16", budget.Rows[15].HeaderCell.Value);
                Assert.True(Button(frm, "toolStripBtn_Export").Enabled);

                int intCharts = m_lstShown.Count(m => m == Messages.SHEET_CONTAINS_CHART);
                Tabs(frm).SelectedIndex = 1;
                Application.DoEvents();
                // Choosing Notes, which has no chart, must not show the chart alert again.
                Assert.Equal(intCharts, m_lstShown.Count(m => m == Messages.SHEET_CONTAINS_CHART));
                DataGridView notes = Grid(Tabs(frm).TabPages[1]);
                Assert.Equal("7", notes.Rows[1].Cells[0].Value);

                // Load again while a later tab is chosen and its grid has the focus.
                notes.Focus();
                notes.CurrentCell = notes.Rows[1].Cells[0];
                Application.DoEvents();
                m_lstShown.Clear();
                Load(frm, 43);
                // The same two alerts, in this order, with the earlier tab selection and grid
                // focus making no difference.
                Assert.Equal(new[] { Messages.SCAN_COMPLETE, Messages.SHEET_CONTAINS_CHART }, m_lstShown);
                Assert.Equal(new[] { "Budget", "Notes" }, Tabs(frm).TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal("43", Grid(Tabs(frm).TabPages[0]).Rows[0].Cells[1].Value);
            });
        }

        [Fact]
        public void LoadWaitsForTheReadThatRunsAndSaysWhenNoSheetIsRecovered()
        {
            WithMainWindow(frm =>
            {
                // The second click comes while the first read runs: it opens no dialog.
                m_lstShown.Clear();
                string strBook = Book();
                m_queFiles.Enqueue(strBook);
                m_queFiles.Enqueue(strBook);
                // Two clicks with no pumping in between, so the second comes while the first read
                // is running.
                Button(frm, "toolStripBtn_Load").PerformClick();
                Button(frm, "toolStripBtn_Load").PerformClick();
                WaitFor(() => Tabs(frm).TabPages.Count == 2 && m_lstShown.Contains(Messages.SHEET_CONTAINS_CHART));
                // The second click opened no dialog, so one queued file is left.
                Assert.Single(m_queFiles);
                Assert.Equal(new[] { Messages.SCAN_COMPLETE, Messages.SHEET_CONTAINS_CHART }, m_lstShown);

                m_queFiles.Clear();
                m_lstShown.Clear();
                string strBroken = Path.Combine(m_strFolder, "Broken.xlsx");
                // A plain text file stands for a workbook from which nothing can be recovered.
                File.WriteAllText(strBroken, "not a workbook");
                m_queFiles.Enqueue(strBroken);
                Click(frm, "toolStripBtn_Load");
                WaitFor(() => m_lstShown.Count > 0);
                Assert.Equal(new[] { Messages.SCAN_FAILED }, m_lstShown);
                Assert.False(Button(frm, "toolStripBtn_Export").Enabled);
                // After a failed read, even the placeholder tab is removed and Export turns off.
                Assert.Empty(Tabs(frm).TabPages);
            });
        }

        [Fact]
        public void ExportInTheDemoAsksForTheFullVersion()
        {
            WithMainWindow(frm =>
            {
                Load(frm);
                m_lstShown.Clear();
                Click(frm, "toolStripBtn_Export");
                // In the demo, Export shows only the purchase text, whatever is loaded.
                Assert.Equal(new[] { Messages.PURCHASE_FULL_VERSION_INFO }, m_lstShown);
            });
        }

        [Fact]
        public void AboutUsShowsCompanyTitleVersionAndWebsite()
        {
            WithMainWindow(frm =>
            {
                m_lstShown.Clear();
                Click(frm, "toolStripBtn_AboutUs");
                string strAbout = m_lstShown.Single();
                // These are the fields of PrinoVexStd.Gadgets.ConfigurationManager, filled from
                // the program's config file.
                foreach (string strValue in new[] { ConfigurationManager.CompanyName, ConfigurationManager.Title,
                                                    ConfigurationManager.AppVersion, ConfigurationManager.Website })
                    Assert.Contains(strValue, strAbout);
            });
        }

        [Fact]
        public void BuyAndSupportStartInternetExplorerWithTheSettingsAddresses()
        {
            // A stand-in for Internet Explorer, first on the PATH, notes what it was started with.
            string strStarted = Path.Combine(m_strFolder, "started.txt");
            string strBrowser = Path.Combine(m_strFolder, "iexplore.exe");
            // A shell script that appends the arguments of each start as one line to started.txt.
            File.WriteAllText(strBrowser, "#!/bin/sh\necho \"$*\" >> '" + strStarted + "'\n");
            Process.Start("chmod", "+x '" + strBrowser + "'").WaitForExit();
            string strPath = Environment.GetEnvironmentVariable("PATH");
            // The folder goes first on the PATH, with a colon as the separator, so this script is
            // found before any other iexplore.exe.
            Environment.SetEnvironmentVariable("PATH", m_strFolder + ":" + strPath);
            try
            {
                WithMainWindow(frm =>
                {
                    Click(frm, "toolStripBtn_Buy");
                    Click(frm, "toolStripBtn_Support");
                    WaitFor(() => File.Exists(strStarted) && File.ReadAllLines(strStarted).Length == 2);
                });
            }
            finally
            {
                // The PATH is restored even when the window fails, so later tests are unaffected.
                Environment.SetEnvironmentVariable("PATH", strPath);
            }
            // Buy runs first, so its address must be on the first line.
            Assert.Equal(new[] { ConfigurationManager.BuyOnlineSite, ConfigurationManager.OnlineSupportSite },
                         File.ReadAllLines(strStarted));
        }

        [Fact]
        public void ClosingAsksFirstAndOnlyYesClosesAndDeletesTheTempFolder()
        {
            WithMainWindow(frm =>
            {
                m_lstShown.Clear();
                // Answering No must leave the window open.
                m_answer = DialogResult.No;
                Click(frm, "toolStripBtn_Exit");
                Assert.Equal(new[] { Messages.CLOSE_CONFIRMATION }, m_lstShown);
                Assert.True(frm.Visible);

                m_answer = DialogResult.Yes;
                // Closing the window directly goes through the same question, now answered Yes,
                // and that deletes the temp folder.
                frm.Close();
                Assert.False(frm.Visible);
                Assert.False(Directory.Exists(FrmMain.m_strTempPath));
            });
        }
    }
}
