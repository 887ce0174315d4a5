using System.Collections.Generic;
using System.Data;

namespace TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryEngine
{
	/// <summary>
	/// What the main window asks of a recovery engine: read a damaged file into a temp folder,
	/// give its sheets for preview, and save a rebuilt workbook.
	/// </summary>
	public interface IExcelRecovery
	{
		void ReadFile(string p_strXLSXPath, string p_strTempPath);
		void Save(string p_strDestination);
		void GetDataToDisplay(out DataTable[] p_arrDataTables, ref Dictionary<string, bool> p_dicSheetNames);
	}
}
