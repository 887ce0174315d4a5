/*
 * Main window of an XLSX reading tool. On Load the user picks a .xlsx file; the recovery engine
 * extracts it into a temp folder beside the executable. A background worker then builds one
 * DataTable per sheet and a dictionary from sheet name to chart flag, and the form shows each
 * table in a read-only grid on its own tab. Export hands the same engine object a target path and
 * saves on a second worker while a modal progress window waits. Both workers share one completion
 * handler, which uses m_blReading to tell a read from a save. Export stays disabled until a read
 * completes without error and returns a table array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryEngine;
using log4net;
using PrinoVex.Gadgets;
using PrinoVexStd.Gadgets;
namespace TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryUI
{
    public partial class FrmMain : Form
    {
        #region Globals
        /// <summary>
        /// Static logger shared by all instances; the catch blocks below write the exception
        /// message and stack trace to it.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("MainForm class");
        /// <summary>
        /// Extraction folder under the application's startup directory, fixed when the type loads.
        /// It is wiped and recreated at startup and before each read, and deleted when the user
        /// confirms closing.
        /// </summary>
        public static string m_strTempPath = System.Windows.Forms.Application.StartupPath + @"\temp";
        /// <summary>
        /// The "xl" subfolder inside the extraction folder; only ReadAndDisplaySheets looks in it.
        /// </summary>
        public static string m_strXLFolderPath = m_strTempPath + @"\xl";
        /// <summary>
        /// Full path of the chosen workbook, set by Browse and passed to the engine's ReadFile;
        /// Browse resets it to empty on every attempt, so a cancelled dialog leaves it empty.
        /// </summary>
        string m_strXLSXFilePath = string.Empty;
        /// <summary>
        /// Name without directory; Export derives the output name from it, e.g. "Book.xlsx" becomes
        /// "Book_Recovered.xlsx".
        /// </summary>
        string m_strFileName = string.Empty;
        /// <summary>
        /// Created once in Init and reused by every Load for the file check and for creating the
        /// reader object.
        /// </summary>
        ExcelRecoveryManager m_objRecManager;
        /// <summary>
        /// Reader replaced on each Load; the read worker fills it and the save worker saves from
        /// it, so Export writes whatever file was last read.
        /// </summary>
        IExcelRecovery m_objIExcel;
        /// <summary>
        /// Holds one worker at a time, replaced for each read or save; the IsBusy checks in Load
        /// and Export keep a second operation from starting while one runs.
        /// </summary>
        BackgroundWorker m_objBackGrnWrk;
        /// <summary>
        /// Progress window, shown modelessly during a read and modally during a save; the
        /// completion handler closes and disposes it.
        /// </summary>
        FrmProgress m_objFrmPrg;
        /// <summary>
        /// True for a read and false for a save; it is set before the worker starts, and the
        /// completion handler branches on it.
        /// </summary>
        bool m_blReading = false;
        /// <summary>
        /// Sheet name to chart flag; it is filled on the worker thread and read by
        /// tabControl_Selected to show the chart notice. It is null from the start of a Load until
        /// the worker replaces it.
        /// </summary>
        Dictionary<string, bool> m_dicSheetNames;
        /// <summary>
        /// One table per sheet; PreviewSheets pairs table i with the i-th entry of m_dicSheetNames,
        /// so both must come in the same order.
        /// </summary>
        DataTable[] m_arrDataTables;

        /// <summary>
        /// Its signature matches updateUI(int, DataGridView, string).
        /// </summary>
        private delegate void UpdateUI(int p_index, DataGridView p_objDtGrid, string p_strSheetNm);
        #endregion

        #region Constructor
        public FrmMain()
        {
            m_strXLSXFilePath = string.Empty;
            m_strFileName = string.Empty;
            InitializeComponent();
            // The order matters here: logging is configured first, so an error that the splash
            // (which blocks the UI thread for three seconds) logs is written.
            log4net.Config.XmlConfigurator.Configure();
            CheckPreRequisites();
            this.doSplash();
            // The config file is read before Init, whose first log lines include
            // ConfigurationManager.Title.
            ConfigurationManager.ReadConfigFile();
            Init();
        }

        /// <summary>
        /// Only the OfficeUpgrade requirement is requested, and any exception from the check is
        /// swallowed, so startup continues whatever the check throws.
        /// </summary>
        private void CheckPreRequisites()
        {
            try
            {
                Util.CheckPrerequisite(new Requisite() { OfficeUpgrade = true }, false);
            }
            catch (Exception)
            { }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This Method Initializes all the necessary initialization
        /// </summary>
        private void Init()
        {
            // Writes a banner with the product title and start time so each session can be found
            // in the shared log.
            m_objLogFile.Info("***********************************************************");
            m_objLogFile.Info("Product Name : " + ConfigurationManager.Title);
            m_objLogFile.Info("Date         : " + DateTime.Now);
            m_objLogFile.Info("***********************************************************");
            // Deleting and then creating gives an empty extraction folder; DeleteTempFolder's
            // false result is ignored here, and CreateTempFolder still runs.
            this.DeleteTempFolder();
            this.CreateTempFolder();
            m_strFileName = string.Empty;
            m_strXLSXFilePath = string.Empty;
            // The manager created here serves every later Load; nothing else replaces it.
            m_objRecManager = new ExcelRecoveryManager();
        }

        /// <summary>
        /// This Method Displays splash screen for three seconds
        /// </summary>
        private void doSplash()
        {
            try
            {
                // The splash is shown and forced to paint with Update, because the Sleep below
                // blocks this thread's message loop for 3000 ms and the form would otherwise not
                // be drawn.
                Splash oSplash = new Splash();
                oSplash.Show();
                oSplash.Opacity = 1;
                oSplash.Update();
                System.Threading.Thread.Sleep(3000);
                oSplash.Close();
            }
            catch (Exception oExc)
            {
                // A splash failure is logged as Fatal, but the constructor still goes on to read
                // the config and run Init.
                m_objLogFile.Fatal(oExc.Message);
                m_objLogFile.Fatal(oExc.StackTrace);
            }
        }

        /// <summary>
        /// This Method updates the UI Grid.
        /// </summary>
        private void updateUI(int p_intIndex, DataGridView p_objDataGrd, string p_strSheetNm)
        {
            try
            {
                // The new page lands at the end of TabPages, so p_intIndex must equal the page
                // count before this Add; any other value selects another page or throws, and the
                // exception is silently dropped.
                this.tabControl.TabPages.Add(p_strSheetNm);
                this.tabControl.TabPages[p_intIndex].Controls.Add(p_objDataGrd);
                this.tabControl.TabPages[p_intIndex].Select();
                this.tabControl.TabPages[p_intIndex].Show();
                p_objDataGrd.Show();
                p_objDataGrd.Refresh();
                // With fewer than 8 columns, e.g. 5, the grid stretches columns to fill the tab;
                // with 8 or more, columns keep their own widths and the grid scrolls sideways.
                if (p_objDataGrd.Columns.Count < 8)
                    p_objDataGrd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                else
                    p_objDataGrd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                this.SetRowHeaderText(ref p_objDataGrd);
                p_objDataGrd.Update();
                p_objDataGrd.Show();
                p_objDataGrd.Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This Method is a temporary function to read
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the file dialog and records only the chosen file's name; the read below
                // uses m_strXLSXFilePath.
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "XLSX files (*.xlsx)|*.xlsx";
                ofd.ShowDialog();
                m_strFileName = ofd.SafeFileName;
                try
                {
                    // The temp folder is removed recursively and recreated so the extraction
                    // starts empty; a failed delete is logged and the create still runs.
                    if (System.IO.Directory.Exists(m_strTempPath))
                    {
                        System.IO.Directory.Delete(m_strTempPath, true);
                    }
                }
                catch (Exception oExc)
                {
                    //For log file
                    m_objLogFile.Error("Error occured while deleting the temp folder");
                    m_objLogFile.Error(oExc.Message);
                    m_objLogFile.Error(oExc.StackTrace);
                }
                System.IO.Directory.CreateDirectory(m_strTempPath);
                ExcelRecoveryManager xlRecovery = new ExcelRecoveryEngine.ExcelRecoveryManager();
                if (!xlRecovery.FileExists(m_strXLSXFilePath))
                {
                    Util.ShowAlert(ConfigurationManager.Title, Messages.FILE_NOT_EXISTS);
                }
                // A reader is created only when none exists yet, so a reader from an earlier Load
                // is reused here.
                if (m_objIExcel == null)
                {
                    m_objIExcel = xlRecovery.GetAppropriateXLObject(1);
                }
                m_objIExcel.ReadFile(m_strXLSXFilePath, m_strTempPath);
            }
            catch (Exception oExc)
            {
                //For log file
                m_objLogFile.Error(oExc.Message);
                m_objLogFile.Error(oExc.StackTrace);
            }
        }

        /// <summary>
        /// This is an helper method, it will set the value to row header.
        /// </summary>
        /// <param name="p_objGrid">returns the row header value to the data grid.</param>
        private void SetRowHeaderText(ref DataGridView p_objGrid)
        {
            // Numbers rows from 1 in display order, e.g. a grid with 16 rows gets headers "1" to
            // "16". If an exception stops the loop, it is logged and the rows numbered so far keep
            // their headers.
            int Number = 1;
            try
            {
                foreach (DataGridViewRow row in p_objGrid.Rows)
                {
                    row.HeaderCell.Value = Number.ToString();
                    Number++;
                }
            }
            catch (Exception oExc)
            {
                //For log file
                m_objLogFile.Debug("Error while adding row header");
                m_objLogFile.Error(oExc.Message);
                m_objLogFile.Error(oExc.StackTrace);
            }
        }

        /// <summary>
        /// This Method displays the Sheets and Tab
        /// </summary>
        /// <param name="f_arrDataTables">array of data table</param>
        /// <param name="p_dicSheetNames">contains the sheet names</param>
        private void PreviewSheets(ref DataTable[] f_arrDataTables, ref Dictionary<string, bool> p_dicSheetNames)
        {
            try
            {
                // Table i is paired with the i-th dictionary entry, and each tab is titled with
                // that entry's key.
                Dictionary<string, bool>.Enumerator enumSheetName = p_dicSheetNames.GetEnumerator();
                // Clearing first makes the new page for table i land at index i, which TabPages[i]
                // below relies on.
                tabControl.TabPages.Clear();
                for (int i = 0; i < f_arrDataTables.Length; i++)
                {
                    // MoveNext must run before Current is read; it advances one entry per table.
                    enumSheetName.MoveNext();
                    DataGridView f_objDataGridView = new DataGridView();
                    // Tables shorter than 16 rows get blank rows so every preview fills at least
                    // 16 lines, e.g. 5 rows gets 11 added. The rows go into the DataTable held in
                    // m_arrDataTables itself, since DataTable is a reference type.
                    if (f_arrDataTables[i].Rows.Count < 16)
                    {
                        int intCount = f_arrDataTables[i].Rows.Count;
                        int intRemSize = 16 - intCount;
                        for (int j = 0; j < intRemSize; j++)
                        {
                            f_arrDataTables[i].Rows.Add();
                        }
                    }
                    f_objDataGridView.DataSource = f_arrDataTables[i];
                    // Each key typed in a preview grid clears the clipboard.
                    f_objDataGridView.KeyPress += new KeyPressEventHandler(f_objDataGridView_KeyPress);
                    f_objDataGridView.Dock = DockStyle.Fill;
                    f_objDataGridView.ShowEditingIcon = false;
                    f_objDataGridView.ColumnHeadersDefaultCellStyle.Alignment =
                           DataGridViewContentAlignment.MiddleCenter;
                    f_objDataGridView.RowHeadersWidthSizeMode =
                        DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
                    f_objDataGridView.RowHeadersDefaultCellStyle.Alignment =
                        DataGridViewContentAlignment.MiddleLeft;
                    f_objDataGridView.BackgroundColor = Color.White;
                    f_objDataGridView.AllowUserToResizeRows = false;
                    f_objDataGridView.BorderStyle = BorderStyle.None;
                    f_objDataGridView.ScrollBars = ScrollBars.Both;
                    // Grids are read-only; the DataTables are shown for viewing only.
                    f_objDataGridView.ReadOnly = true;
                    f_objDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                    this.tabControl.TabPages.Add(enumSheetName.Current.Key);
                    this.tabControl.TabPages[i].Controls.Add(f_objDataGridView);
                    SetRowHeaderText(ref f_objDataGridView);
                    // Unlike updateUI, this method keeps natural column widths whatever the column
                    // count.
                    f_objDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                }
            }
            catch (Exception oEx)
            {
                // On an exception the tabs built so far stay on screen and the remaining tables
                // are not shown.
                m_objLogFile.Error(oEx.Message);
                m_objLogFile.Error(oEx.StackTrace);
            }
        }

        /// <summary>
        /// This Method is to clear the clipboard
        /// </summary>
        private void f_objDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Clipboard.Clear can throw when the clipboard cannot be cleared; that is logged
                // and the key press goes on.
                Clipboard.Clear();
            }
            catch
                (Exception oEx)
            {
                m_objLogFile.Error(oEx.Message);
                m_objLogFile.Error(oEx.StackTrace);
            }
        }

        /// <summary>
        /// This Method opens the extracted files to read, organise and display the sheets data
        /// </summary>
        private void ReadAndDisplaySheets()
        {
            try
            {
                FileInfo[] arrFileInfo;
                XmlTextReader oTxtReader;
                // Only the xl subfolder of the extraction folder is scanned.
                DirectoryInfo objDirInfo = new DirectoryInfo(m_strXLFolderPath);
                if (objDirInfo.Exists)
                {
                    // GetFiles with a pattern and no search option looks at the top level only, so
                    // .xml files in deeper folders are not included.
                    arrFileInfo = objDirInfo.GetFiles("*.xml");
                    foreach (FileInfo oFile in arrFileInfo)
                    {
                        oTxtReader = new XmlTextReader(oFile.FullName);
                        // With no resolver, external resources that a document refers to are not
                        // fetched while it is read.
                        oTxtReader.XmlResolver = null;
                        while (oTxtReader.Read())
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// This Method is called when Browse button is clicked
        /// </summary>
        private void toolStripBtn_Load_Click(object sender, EventArgs e)
        {
            try
            {
                // While a read runs, its progress window is shown modelessly and the toolbar stays
                // live: Load waits for it, so two reads never share the temp folder and fields.
                if (m_objBackGrnWrk != null && m_objBackGrnWrk.IsBusy)
                    return;
                m_objLogFile.Info("***********************************************************");
                m_objLogFile.Info("Date         : " + DateTime.Now);
                // Browse returns false when the dialog is cancelled or fails; then nothing else
                // changes, and the current tabs and reader stay.
                if (Browse())
                {
                    m_objLogFile.Info("File name : " + m_strXLSXFilePath);
                    m_objLogFile.Info("***********************************************************");
                    // Both must succeed; if the folder cannot be deleted, e.g. because a file in
                    // it is in use, no read starts and the previous file's tabs remain.
                    if (DeleteTempFolder() && CreateTempFolder())
                    {
                        if (!m_objRecManager.FileExists(m_strXLSXFilePath))
                        {
                            Util.ShowAlert(ConfigurationManager.Brand, ConfigurationManager.Title,
                                Messages.FILE_NOT_EXISTS, Choice.OK, IconType.ERROR);
                            return;
                        }
                        if (m_objIExcel != null)
                        {
                            m_objIExcel = null;
                        }
                        // A new reader replaces the previous one for every file, so no state
                        // carries over from the last workbook.
                        m_objIExcel = m_objRecManager.GetAppropriateXLObject(1);
                        /// <summary>
                        /// Execute the Reading in the background thread.
                        /// </summary>
                        if (m_objBackGrnWrk != null)
                        {
                            // The old worker is disposed and dropped; the IsBusy check above has
                            // already returned if it was still running.
                            if (m_objBackGrnWrk.CancellationPending)
                                m_objBackGrnWrk.CancelAsync();
                            m_objBackGrnWrk.Dispose();
                            m_objBackGrnWrk = null;
                        }
                        // Handlers are attached before RunWorkerAsync so the DoWork and completion
                        // events are not missed.
                        m_objBackGrnWrk = new BackgroundWorker();
                        m_objBackGrnWrk.DoWork += new DoWorkEventHandler(m_objBackGrnWrk_DoWork);
                        m_objBackGrnWrk.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_objBackGrnWrk_RunWorkerCompleted);
                        m_objFrmPrg = new FrmProgress();
                        m_objFrmPrg.Text = "Reading";
                        // Set before the worker starts, so the completion handler treats the
                        // result as a read.
                        m_blReading = true;
                        // Tabs are cleared before the read starts, so a failed read leaves no tabs
                        // from the previous file on screen. The focus leaves their grids first, and
                        // the old sheet names go, so no old tab's chart notice shows while they are cleared.
                        // The cleared tabs and their grids are then disposed.
                        tabControl.Focus();
                        m_dicSheetNames = null;
                        TabPage[] arrOldPages = new TabPage[tabControl.TabPages.Count];
                        ((System.Collections.ICollection)tabControl.TabPages).CopyTo(arrOldPages, 0);
                        tabControl.TabPages.Clear();
                        foreach (TabPage objOldPage in arrOldPages)
                            objOldPage.Dispose();
                        // The progress window is shown before the worker starts; the completion
                        // handler closes it.
                        m_objFrmPrg.Show();
                        m_objBackGrnWrk.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// This Method Executes the reading and preview in the background thread.
        /// </summary>
        void m_objBackGrnWrk_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The file is extracted into the temp folder first; GetDataToDisplay then builds
                // the tables from that extraction.
                m_objIExcel.ReadFile(m_strXLSXFilePath, m_strTempPath);
                if (m_dicSheetNames != null)
                {
                    m_dicSheetNames.Clear();
                    m_dicSheetNames = null;
                }
                // A fresh dictionary is handed to the engine by ref for it to fill; the worker
                // touches no controls, only these fields.
                m_dicSheetNames = new Dictionary<string, bool>();
                if (m_arrDataTables != null)
                {
                    m_arrDataTables = null;
                }
                // An error here is logged and handed on to the completed handler in e.Error;
                // m_arrDataTables stays null when the engine finds no sheets.
                m_objIExcel.GetDataToDisplay(out m_arrDataTables, ref m_dicSheetNames);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
                // A bare throw keeps the stack trace, and BackgroundWorker delivers the exception
                // to the completion handler as e.Error.
                throw;
            }
        }

        /// <summary>
        /// This Method will execute when the reading and previewing completes or throws an exception
        /// </summary>
        void m_objBackGrnWrk_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Runs on the UI thread that started the worker; the progress window is closed
                // first so it never stays up behind an alert. For a save, closing it also ends the
                // ShowDialog call in Export.
                m_objFrmPrg.Close();
                m_objFrmPrg.Dispose();
                if (m_blReading)
                {
                    // A read that failed or found no sheets says so, and leaves Export off.
                    if (e.Error != null || m_arrDataTables == null)
                    {
                        toolStripBtn_Export.Enabled = false;
                        Util.ShowAlert(ConfigurationManager.Brand, ConfigurationManager.Title,
                            Messages.SCAN_FAILED, Choice.OK, IconType.ERROR);
                        return;
                    }
                    Util.ShowAlert(ConfigurationManager.Brand, ConfigurationManager.Title,
                        Messages.SCAN_COMPLETE, Choice.OK, IconType.INFORMATION);
                    toolStripBtn_Export.Enabled = true;
                    // An empty array still enables Export but previews nothing, so the tab control
                    // stays empty after the clearing done in Load.
                    if (m_arrDataTables.Length > 0)
                    {
                        PreviewSheets(ref m_arrDataTables, ref m_dicSheetNames);
                    }
                }
                else if (e.Error != null)
                {
                    // A save outcome: e.Error is set when m_objBackGrnWrk_DoWork_Save rethrew.
                    Util.ShowAlert(ConfigurationManager.Brand, ConfigurationManager.Title,
                                    Messages.SAVE_FAILED, Choice.OK, IconType.ERROR);
                }
                else
                {
                    Util.ShowAlert(ConfigurationManager.Brand, ConfigurationManager.Title,
                                    Messages.SAVE_COMPLETE, Choice.OK, IconType.INFORMATION);
                }
            }
            catch (Exception ex)
            {
                // An exception here is only logged; m_objFrmPrg has already been closed if it was
                // reached.
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// This Method Sets the file name from open file dialog.
        /// </summary>
        /// <returns> true / false </returns>
        private bool Browse()
        {
            bool blRetVal = false;
            try
            {
                // Both fields are cleared before the dialog, so a cancel leaves no path from an
                // earlier file.
                m_strXLSXFilePath = string.Empty;
                m_strFileName = string.Empty;
                OpenFileDialog ofdFileDlg = new OpenFileDialog();
                ofdFileDlg.DefaultExt = "xlsx";
                // The dialog itself rejects paths that do not exist, before OK is returned.
                ofdFileDlg.CheckFileExists = true;
                ofdFileDlg.CheckPathExists = true;
                ofdFileDlg.Filter = "XLSX files (*.xlsx)|*.xlsx";
                ofdFileDlg.Multiselect = false;
                if (ofdFileDlg.ShowDialog() == DialogResult.OK)
                {
                    m_strXLSXFilePath = ofdFileDlg.FileName;
                    m_strFileName = ofdFileDlg.SafeFileName;
                    blRetVal = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
            // True only when the user chose a file with OK; an exception from the dialog is logged
            // and gives false.
            return blRetVal;
        }

        /// <summary>
        /// This Method Deletes the temp folder.
        /// </summary>
        /// <returns>true/false</returns>
        private bool DeleteTempFolder()
        {
            bool blRetVal = false;
            try
            {
                if (Directory.Exists(m_strTempPath))
                {
                    // The deletion is recursive, removing extracted files and subfolders together.
                    Directory.Delete(m_strTempPath, true);
                }
                // True when the folder was absent or deleted; false only when Delete threw, e.g.
                // because a file inside was in use.
                blRetVal = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Error occured while deleting the temp folder");
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
            return blRetVal;
        }

        /// <summary>
        /// This Method will create temorary folder to extract the documents
        /// </summary>
        /// <returns>true/false</returns>
        private bool CreateTempFolder()
        {
            bool blRetVal = false;
            try
            {
                // CreateDirectory does nothing when the folder already exists and creates missing
                // parent folders.
                Directory.CreateDirectory(m_strTempPath);
                blRetVal = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Debug("Could not create temp folder");
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
            return blRetVal;
        }

        /// <summary>
        /// This Method it will executed when the Main form loads
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The title shows the edition; in the full version, Buy and toolStripSeparator4,
                // which sits right after it in the strip, are removed, leaving About Us, its
                // separator, then Support.
                if (!Util.IsFullVersion())
                {
                    Text = ConfigurationManager.Title + " " + ConfigurationManager.AppVersion + " Demo Version";
                }
                else
                {
                    Text = ConfigurationManager.Title + " " + ConfigurationManager.AppVersion + " Full Version";
                    toolStrip.Items.Remove(toolStripBtn_Buy);
                    toolStrip.Items.Remove(toolStripSeparator4);
                }
                // Export stays off until the completion handler enables it after a successful
                // read.
                toolStripBtn_Export.Enabled = false;
                byte[] asciis = new byte[] { 65 }; // index 0 = A
                int i = 1;
                // Builds a blank eight-column placeholder sheet so the window does not open empty
                // before any file is loaded.
                tabControl.TabPages.Add("sheet1");
                DataGridView f_objDataGridView = new DataGridView();
                f_objDataGridView.Dock = DockStyle.Fill;
                f_objDataGridView.ShowEditingIcon = false;
                f_objDataGridView.ColumnHeadersDefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                f_objDataGridView.RowHeadersWidthSizeMode =
                    DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
                f_objDataGridView.ColumnHeadersHeightSizeMode =
                    DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                f_objDataGridView.RowHeadersDefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleLeft;
                f_objDataGridView.BackgroundColor = Color.White;
                f_objDataGridView.AllowUserToResizeRows = false;
                f_objDataGridView.BorderStyle = BorderStyle.None;
                // Column names are "0" to "7"; headers come from incrementing the byte, 65 giving
                // "A", up to "H" after eight steps.
                for (int intCount = 0; intCount < 8; intCount++)
                {
                    f_objDataGridView.Columns.Add(intCount.ToString(), Encoding.ASCII.GetString(asciis));
                    asciis[0]++;
                }
                // Adds 15 rows; with the grid's default new-row line that makes 16, matching the
                // minimum that PreviewSheets pads to.
                for (int j = 1; j < 16; j++)
                {
                    f_objDataGridView.Rows.Add();
                }

                // Rows includes the new-row line, so headers run from "1" to "16".
                foreach (DataGridViewRow row in f_objDataGridView.Rows)
                {
                    row.HeaderCell.Value = i.ToString();
                    i++;
                }

                f_objDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                f_objDataGridView.AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders);
                tabControl.TabPages[0].Controls.Add(f_objDataGridView);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// This Method is called when Export button is clicked
        /// </summary>
        private void toolStripBtn_Export_Click(object sender, EventArgs e)
        {
            try
            {
                // The demo edition stops here with a purchase notice and never opens the folder
                // dialog.
                if (!Util.IsFullVersion())
                {
                    Util.ShowAlert(ConfigurationManager.Brand, ConfigurationManager.Title,
                                Messages.PURCHASE_FULL_VERSION_INFO, Choice.OK, IconType.INFORMATION);
                    return;
                }
                // Looks up the COM ProgID with version 12, then version 14; if neither is
                // registered, the user is told and Export stops.
                Type officetype = Type.GetTypeFromProgID("Word.Application.12");
                if (officetype == null)
                {
                    officetype = Type.GetTypeFromProgID("Word.Application.14");
                }
                if (officetype == null)
                {
                    Util.ShowAlert(ConfigurationManager.Brand, ConfigurationManager.Title,
                                    Messages.EXCEL_NOT_INSTALLED, Choice.OK, IconType.ERROR);
                    return;
                }
            }
            catch (Exception)
            { }
            // An exception in the checks above is swallowed, and the export still goes on from
            // here.
            string strFilePath = string.Empty;
            try
            {
                // Export too waits for a read that is still running.
                if (m_objBackGrnWrk != null && m_objBackGrnWrk.IsBusy)
                    return;
                FolderBrowserDialog fbdBrowse = new FolderBrowserDialog();
                if (fbdBrowse.ShowDialog() == DialogResult.OK)
                {
                    strFilePath = fbdBrowse.SelectedPath;
                    // A blank selection ends the export without starting a worker.
                    if (strFilePath == "")
                    {
                        return;
                    }
                    string strFileName = m_strFileName;
                    strFileName = Path.GetFileNameWithoutExtension(strFileName) + "_Recovered" + Path.GetExtension(strFileName);
                    // The output goes directly into the chosen folder, e.g. "C:\Out" plus
                    // "Book_Recovered.xlsx".
                    strFilePath = strFilePath + @"\" + strFileName;
                    if (m_objBackGrnWrk != null)
                    {
                        if (m_objBackGrnWrk.CancellationPending)
                            m_objBackGrnWrk.CancelAsync();
                        m_objBackGrnWrk.Dispose();
                        m_objBackGrnWrk = null;
                    }
                    m_objBackGrnWrk = new BackgroundWorker();
                    m_objBackGrnWrk.DoWork += new DoWorkEventHandler(m_objBackGrnWrk_DoWork_Save);
                    m_objBackGrnWrk.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_objBackGrnWrk_RunWorkerCompleted);
                    // Set before the worker starts, so the completion handler reports the result
                    // as a save.
                    m_blReading = false;
                    // The worker is started before the dialog opens; RunWorkerCompleted is posted
                    // to this UI thread. It cannot run until ShowDialog starts pumping messages,
                    // and by then m_objFrmPrg refers to the new window it must close.
                    m_objBackGrnWrk.RunWorkerAsync(strFilePath);
                    if (m_objFrmPrg != null)
                    {
                        m_objFrmPrg.Dispose();
                    }
                    m_objFrmPrg = new FrmProgress();
                    m_objFrmPrg.Text = "Saving";
                    // ShowDialog blocks this handler until the completion handler closes the
                    // window.
                    m_objFrmPrg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }

        void m_objBackGrnWrk_DoWork_Save(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The argument is the full output path passed to RunWorkerAsync; a failure is
                // rethrown so the completion handler shows SAVE_FAILED.
                m_objIExcel.Save(e.Argument.ToString());
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// This Method is called when Help button is clicked
        /// </summary>
        private void toolStripBtn_Help_Click(object sender, EventArgs e)
        {
            try
            {
                // The help file path from the config is taken relative to the startup folder, and
                // Process.Start opens it with its associated program.
                string strHelpFile = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath,
                                    ConfigurationManager.HelpFile);
                System.Diagnostics.Process.Start(strHelpFile);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// This Method is called when Exit button is clicked
        /// </summary>
        private void toolStripBtn_Exit_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosing, whose confirmation prompt can still cancel the exit.
                this.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// This Method is called when About Us button is clicked
        /// </summary>
        private void toolStripBtn_AboutUs_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the company, title, version and website read from the config file.
                Util.ShowAboutUs(ConfigurationManager.CompanyName,
                    ConfigurationManager.Title, ConfigurationManager.AppVersion
                    , ConfigurationManager.Website);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }

        /// <summary>
        /// This Method is called when tab is selected
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                bool blValue;
                // The dictionary is null before the first read and while a Load is starting, so
                // the startup "sheet1" tab and cleared tabs show no notice.
                if (this.m_dicSheetNames != null)
                {
                    // Tabs are matched to sheets by their text, which PreviewSheets set from the
                    // dictionary key; only a true flag shows the chart notice.
                    if (m_dicSheetNames.TryGetValue(e.TabPage.Text, out blValue))
                    {
                        if (blValue == true)
                        {
                            Util.ShowAlert(ConfigurationManager.Brand, ConfigurationManager.Title,
                                                Messages.SHEET_CONTAINS_CHART, Choice.OK, IconType.INFORMATION);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close asks for confirmation, whether it comes from the Exit button or the
            // window's close box; No sets Cancel and keeps the form open.
            if (DialogResult.Yes == Util.ShowAlert(ConfigurationManager.Brand,
                                ConfigurationManager.Title, Messages.CLOSE_CONFIRMATION,
                                Choice.YESNO, IconType.QUESTION))
            {
                // StartupPath combined with "temp" is the same folder as m_strTempPath, so a
                // confirmed close removes the extracted files.
                if (System.IO.Directory.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, "temp")))
                {
                    this.DeleteTempFolder();
                }
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion

        private void toolStripBtn_Buy_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the purchase address from the config in iexplore.exe; a failure to start
                // the browser is only logged.
                System.Diagnostics.Process.Start("iexplore.exe", ConfigurationManager.BuyOnlineSite);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }

        private void toolStripBtn_Support_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the support address from the config in iexplore.exe; a failure to start
                // the browser is only logged.
                System.Diagnostics.Process.Start("iexplore.exe", ConfigurationManager.OnlineSupportSite);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex.Message);
                m_objLogFile.Error(ex.StackTrace);
            }
        }
    }
}
