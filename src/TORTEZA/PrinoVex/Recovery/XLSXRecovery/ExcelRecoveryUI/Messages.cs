/*
 * Keeps the fixed alert texts as compile-time constants, and the UI tests compare recorded alerts
 * against these same names. Because they are const, each using assembly gets the value copied in
 * when it is built, so assemblies that use a changed text must be rebuilt.
 */
namespace TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryUI
{
    /// <summary>
    /// The texts that the main window shows in its alerts.
    /// </summary>
    public static class Messages
    {
        public const string FILE_NOT_EXISTS = "The selected file does not exist. Please select an existing .xlsx file.";
        public const string SCAN_COMPLETE = "Scanning is complete. The recovered sheets are shown in the preview.";
        public const string SCAN_FAILED = "No sheet could be recovered from the selected file.";
        public const string SAVE_COMPLETE = "The recovered workbook has been saved.";
        public const string SAVE_FAILED = "The recovered workbook could not be saved.";
        public const string PURCHASE_FULL_VERSION_INFO = "Export is available in the full version only. Please purchase the full version to save the recovered workbook.";
        public const string EXCEL_NOT_INSTALLED = "Microsoft Excel 2007 or later is not installed. It is needed to export the recovered workbook.";
        /// <summary>
        /// The UI tests wait for this text as the sign that a load has finished, so it must still
        /// be shown on every load of a workbook with a chart.
        /// </summary>
        public const string SHEET_CONTAINS_CHART = "This sheet contains a chart. The preview shows text only; the chart is rebuilt on export.";
        public const string CLOSE_CONFIRMATION = "Do you want to close the application?";
    }
}
