using System.IO;

namespace TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryEngine
{
	/// <summary>
	/// Hands out the recovery engine that suits a file format.
	/// </summary>
	public class ExcelRecoveryManager
	{
		/// <summary>
		/// Tells whether the file exists.
		/// </summary>
		public bool FileExists(string p_strPath)
		{
			return File.Exists(p_strPath);
		}

		/// <summary>
		/// 1 is the Excel 2007 format (.xlsx), the only kind there is; any other gives null.
		/// </summary>
		public IExcelRecovery GetAppropriateXLObject(int p_intFormat)
		{
			if (p_intFormat == 1)
				return new XL2007();
			return null;
		}
	}
}
