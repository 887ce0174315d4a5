/*
 * Rebuilds a damaged xlsx workbook by reading its zip container directly and then replaying the
 * content through Excel automation. ReadFile walks the local file headers and inflates only the
 * workbook parts it needs into a temp folder. It then loads, in this order, the workbook
 * relationships, the shared strings and workbook.xml into fields, because sheet file paths are
 * resolved through the relationships. GetDataToDisplay turns the extracted sheet XML into
 * DataTables for a preview. Save starts Excel and writes the sheets first, which also fills the
 * chart and image lists, then the charts, then the pictures, and finally saves the file. All of
 * these methods share the temp path, the shared strings and the sheet name and path lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using System.Data;




using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;
using System.Xml;
using log4net;
using log4net.Config;


namespace TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryEngine
{
	/// <summary>
	/// One instance holds the extracted state of one file. ReadFile must run before
	/// GetDataToDisplay or Save, since both read the sheet name list that only ReadWorkBook_xml
	/// creates.
	/// </summary>
	public class XL2007 : IExcelRecovery
	{

		#region variables

		/// <summary>
		/// Root of the extraction folder, set by ReadFile. Every part path is built by appending
		/// "\\xl\\..." to it, so it must be set before any reader or writer runs.
		/// </summary>
		private string m_strTempPath;

		//Added for sharedStrings handling
		private Dictionary<string, string> m_dicIdTargetRels;
		/// <summary>
		/// Keyed by the zero-based position of each si element as a decimal string ("0", "1", ...).
		/// A cell with t="s" stores exactly that text in its v element, so the value can be used as
		/// the key directly.
		/// </summary>
		private Dictionary<string, string> m_dicSharedStrings;
		/// <summary>
		/// Id to raw Target of the sheet being written, read from that sheet's rels file. Targets
		/// stay relative, such as "../drawings/drawing1.xml", and each caller converts them to a
		/// folder path.
		/// </summary>
		private Dictionary<string, string> m_dicSheetRels;
		/// <summary>
		/// Sheet names in workbook.xml order. Position i names the i-th worksheet file after
		/// sorting, both in the preview and in the rebuilt workbook.
		/// </summary>
		private List<string> m_strLstSheetNames;
		//the worksheet file of each sheet, in the order of m_strLstSheetNames
		private List<string> m_strLstSheetPaths;
		/// <summary>
		/// Sheet name to its 1-based position as a string. ReadAndWriteCharts uses it to find the
		/// sheet that holds a chart's data when that sheet is not the chart's host sheet.
		/// </summary>
		private Dictionary<string, string> m_dicSheetNmIndex;


		//added for the charts
		private List<KeyValuePair<int, string>> m_LstCharts;
		/// <summary>
		/// Like the chart list above it, the Key is the 1-based position of the host sheet in the
		/// rebuilt workbook and the Value is a full file path. ReadDrawing_xml_rels fills it while
		/// the sheets are written, and ReadAndWritePictures consumes it afterwards.
		/// </summary>
		private List<KeyValuePair<int, string>> m_LstImages;


		/// <summary>
		/// Passed wherever an optional COM parameter is left to Excel's default.
		/// </summary>
		object m_objMissing;

		/// <summary>
		/// One defined name whose reference includes a sheet. For "Sheet1!$A$1:$C$4" it holds
		/// SheetName "Sheet1" and corners "A1" and "C4", with the $ signs removed.
		/// </summary>
		private struct m_structDefinedName
		{
			public string SheetName;
			public string Name;
			public string Cell1;
			public string Cell2;
		}
		/// <summary>
		/// Filled by ReadWorkBook_xml. CreateDefinedNames applies it to each written sheet, using
		/// only the entries whose SheetName matches that sheet.
		/// </summary>
		private List<m_structDefinedName> m_LstDefinedNames;

		//sheetnames
		int m_intSheetCnt;

		//logging
		private static log4net.ILog m_objLogFile =  log4net.LogManager.GetLogger("IXSLXRecovery class");

		#endregion
		#region
		/// <summary>
		/// Native export with the zlib-style uncompress signature: dest receives the inflated bytes
		/// and destLen is passed by reference.
		/// </summary>
		[DllImport("PrinoVexZipLib.dll", EntryPoint = "uncompress", CharSet = CharSet.Ansi, ExactSpelling = true)]
		public static extern int uncompress(byte[] dest, ref int destLen, byte[] source, int sourceLen);
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public XL2007()
		{
			
			// Type.Missing is what COM interop expects for an optional argument that is left out.
			m_objMissing = Type.Missing;

			// Loads the log4net settings from the application configuration each time an instance
			// is created.
			XmlConfigurator.Configure();
			m_strTempPath = string.Empty;

			m_dicIdTargetRels = new Dictionary<string, string>();
			m_dicSharedStrings = new Dictionary<string, string>();
			// The rels dictionary and the sheet path list must exist before ReadWorkBook_xml reads
			// and clears them. The name list, the index and the defined-name list are created
			// there instead.
			m_strLstSheetPaths = new List<string>();
		} 
		#endregion

		#region Member functions
		/// <summary>
		/// This function reads the .xlsx file provided into the memory
		/// </summary>
		/// <param name="p_strXLSXPath"></param>
		public void ReadFile(string p_strXLSXPath,string p_strTempPath)
		{
			// Stored first because every part reader called at the end of this method builds its
			// paths from this field.
			m_strTempPath = p_strTempPath;
			int sig;
			// Starts at zero because the resync branch seeks back by this value even when no
			// header has been read yet.
			int intCompSize = 0;
			int intUncompSize;
			short shrFileNameLength;
			short shrExtraFieldLength;
			string strFileName = string.Empty;

			BinaryReader binRead = null;
			try
			{
				// Opened read-only with FileShare.Read, so other readers of the same file are not
				// blocked.
				binRead = new BinaryReader(File.Open(p_strXLSXPath, FileMode.Open,
												FileAccess.Read, FileShare.Read));

				// Each pass starts on a 4-byte signature. Entries are consumed in file order until
				// the central directory is reached or the stream ends.
				while (binRead.BaseStream.Position < binRead.BaseStream.Length)
				{
					sig = binRead.ReadInt32();

					if (sig == 0x04034b50)  // local file header signature
					{
						// Skips version, flags, method, time, date and CRC-32 (2+2+2+2+2+4 = 14
						// bytes), which leaves the reader on the compressed size field.
						binRead.BaseStream.Seek(14, SeekOrigin.Current);
						intCompSize = binRead.ReadInt32();
						intUncompSize = binRead.ReadInt32();
						shrFileNameLength = binRead.ReadInt16();
						shrExtraFieldLength = binRead.ReadInt16();
						byte[] byteFileName = binRead.ReadBytes(shrFileNameLength);
						// Entry names use forward slashes, such as "xl/worksheets/sheet1.xml".
						// CreateFilesAndFolders splits them on "/".
						strFileName = Encoding.UTF8.GetString(byteFileName);

						// Only the parts read later are extracted: relationships, workbook,
						// sheets, shared strings, charts, comments, tables, drawings and media.
						// Every other entry is skipped over.
						if (strFileName == "xl/_rels/workbook.xml.rels"
							|| strFileName.Contains("xl/charts/chart")
							|| (strFileName.Contains("xl/worksheets") && strFileName.Contains(".xml"))
							|| strFileName == "xl/sharedStrings.xml"
							|| strFileName.Contains("xl/comments")
							|| strFileName.Contains("xl/tables/table")
							|| strFileName.Contains("xl/drawings")
							|| strFileName.Contains("xl/media")
							|| strFileName == "xl/workbook.xml")
						{
							// An entry whose header gives a compressed size of zero produces no
							// file.
							if (intCompSize > 0)
							{
								// The extra field sits between the name and the data, so it is
								// skipped before the data is read.
								if (shrExtraFieldLength > 0)
									binRead.BaseStream.Seek(shrExtraFieldLength, SeekOrigin.Current);

								byte[] bytecompressedFileData;
								bytecompressedFileData = binRead.ReadBytes(intCompSize);

								// Equal sizes are taken to mean stored data, which is written as
								// read. Otherwise a buffer of the uncompressed size is inflated:
								// for example, 1200 compressed bytes with a size of 5400 get a
								// 5400-byte buffer.
								if (intCompSize != intUncompSize)
								{
									byte[] byteDecompresedFileData = new byte[intUncompSize];
									DecompressFileData(bytecompressedFileData, ref byteDecompresedFileData, intUncompSize, intCompSize);
									CreateFilesAndFolders(strFileName, p_strTempPath, ref byteDecompresedFileData);
								}
								else
									CreateFilesAndFolders(strFileName, p_strTempPath, ref bytecompressedFileData);
							}
						}
						else
						{
							// Skipped entries still need the extra field and data passed over so
							// that the next pass lands on the next signature.
							if (shrExtraFieldLength > 0)
								binRead.BaseStream.Seek(shrExtraFieldLength, SeekOrigin.Current);

							if (intCompSize > 0)
								binRead.BaseStream.Seek(intCompSize, SeekOrigin.Current);
						}
					}//go for next local file directory signature
					else if (sig == 0x02014b50)  // central directory file header signature
						break;
					else
					{
						//go back by the last compressed size and look for any of the signature
						binRead.BaseStream.Seek(-intCompSize, SeekOrigin.Current);
						// Any other 4 bytes mean the stream is off an entry boundary. The reader
						// steps back by the last compressed size and then scans forward one byte
						// at a time for either signature.
						GetNextLocalHeaderSignaturePosition(ref binRead);
					}
				}

				binRead.Close();
			}
			catch (Exception e)
			{
				// After a read failure the parts already extracted stay on disk, and the loading
				// steps below still run on them.
				if (binRead != null)
					binRead.Close();
				m_objLogFile.Error("Could not read file" + p_strXLSXPath);
				m_objLogFile.Error("Class : XL2007 , Fun : ReadFile");
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}

			//read the id and target that are there in the workbook.xml.rels file
			string strRelsPath = m_strTempPath + "\\xl\\_rels\\workbook.xml.rels";
			// Runs before ReadWorkBook_xml because that method maps each sheet's r:id through
			// m_dicIdTargetRels. Each load is skipped when its part was not extracted.
			if (File.Exists(strRelsPath))
				ReadWorkbook_xml_rels(ref strRelsPath);

			//read the sharedStrings in the sharedStrings.xml file
			string strSharedStringsPath = m_strTempPath + "\\xl\\sharedStrings.xml";
			if (File.Exists(strSharedStringsPath))
				ReadSharedStrings_xml(ref strSharedStringsPath);

			//read the workbook.xml file which has defined names, sheetnames.
			string strWorkBookXmlPath = m_strTempPath + "\\xl\\workbook.xml";
			if (File.Exists(strWorkBookXmlPath))
				ReadWorkBook_xml(ref strWorkBookXmlPath);
		}

		/// <summary>
		/// This function saves the read file into the specified path
		/// </summary>
		/// <param name="p_strDestination"></param>
		public void Save(string p_strDestination)
		{
			// Both lists are refilled by ReadDrawing_xml_rels while the sheets are written, so
			// they are emptied first to avoid duplicates from an earlier Save.
			if (m_LstCharts != null)
				m_LstCharts.Clear();
			if (m_LstImages!=null)
				m_LstImages.Clear();

			// Starts a new Excel instance. Workbooks.Add with Missing creates a default blank
			// workbook.
			Microsoft.Office.Interop.Excel.Application objApp = new Microsoft.Office.Interop.Excel.Application();
			Microsoft.Office.Interop.Excel.Workbook objWorkbook = objApp.Workbooks.Add(m_objMissing);

			Microsoft.Office.Interop.Excel.Worksheet objWorksheet = null;
			int intInitWorkSheetCount = objWorkbook.Sheets.Count;

			// Deletes every sheet but the first, counting down from the last so the indices of the
			// sheets not yet visited do not shift. This leaves exactly one sheet for
			// ReadAndWriteWorkSheets to start from.
			for (int i = intInitWorkSheetCount; i > 1; i--)
			{
				if (i != 1)
				{
					objWorksheet = (Worksheet)objWorkbook.Worksheets[i];
					objWorksheet.Delete();
					// Releases each runtime callable wrapper as soon as it is done, so no
					// reference keeps Excel alive after Quit.
					Marshal.ReleaseComObject(objWorksheet);
					objWorksheet = null;
				}
			}

			objWorksheet = (Worksheet)objWorkbook.Worksheets[1];

			// Order matters: writing the sheets creates the sheets that charts and pictures are
			// placed on by position, and it fills m_LstCharts and m_LstImages.
			ReadAndWriteWorkSheets(ref objWorkbook, ref objWorksheet);
			ReadAndWriteCharts(ref objWorkbook);
			ReadAndWritePictures(ref objWorkbook);

			// Saves as an Open XML workbook with exclusive access and without a read-only
			// recommendation.
			objWorkbook.SaveAs(p_strDestination,
							XlFileFormat.xlOpenXMLWorkbook, m_objMissing, m_objMissing, false,
							m_objMissing, XlSaveAsAccessMode.xlExclusive, m_objMissing,
							m_objMissing, m_objMissing, m_objMissing, m_objMissing);
			// Closes with SaveChanges true, then quits Excel and releases the workbook and
			// application wrappers.
			objWorkbook.Close(true, m_objMissing, m_objMissing);
			objApp.Quit();
			Marshal.ReleaseComObject(objWorkbook);
			objWorkbook = null;

			Marshal.ReleaseComObject(objApp);
			objApp = null;
		}

		/// <summary>
		/// This function returns the data present in all the sheets
		/// </summary>
		/// <param name="p_arrDataTables"></param>

		public void GetDataToDisplay(out System.Data.DataTable[] p_arrDataTables, ref Dictionary <string,bool> p_dicSheetNames)
		{

			FileInfo[] arrWorksheets;
			XmlTextReader WorksheetXmlReader = null;
			// Stays null when no worksheets folder was extracted.
			p_arrDataTables = null;

			int iArrayIndex = 0;
			string strCellNo = string.Empty;
			string strAttrType = string.Empty;
			string strAlphaCol = string.Empty;
			int iColNo = 0;
			string strRowNo = string.Empty;
			string strSheetName = string.Empty;
			string strCellText = string.Empty;
			string strColumnName = string.Empty;
			string strColumnPrefix = string.Empty;

			try
			{

				DirectoryInfo Info = new DirectoryInfo(m_strTempPath+"\\xl\\worksheets");
				if (Info.Exists)
				{
					arrWorksheets = Info.GetFiles("*.xml");
					// Sorted into workbook order so that table i pairs with m_strLstSheetNames[i]
					// below.
					Array.Sort(arrWorksheets, CompareWorksheetFiles);
					m_intSheetCnt = arrWorksheets.Length;
					p_arrDataTables = new System.Data.DataTable[m_intSheetCnt];


					foreach (FileInfo fileinfo in arrWorksheets)
					{
						// Letter generators for the column names. bytLoop runs from A to Z; after
						// Z it goes back to A and the prefix takes the next letter of bytLoop1.
						// This gives A..Z, AA..AZ, BA..BZ.
						Byte[] bytLoop = { 65 };
						Byte[] bytLoop1 = { 65 };
						strColumnPrefix = string.Empty;
						p_arrDataTables[iArrayIndex] = new System.Data.DataTable();
						WorksheetXmlReader = new XmlTextReader(fileinfo.FullName);
						//each part of the workbook is read with no resolver, so no DTD or external entity it names is fetched
						WorksheetXmlReader.XmlResolver = null;
						while (WorksheetXmlReader.Read())
						{
							try
							{
								//file is too big to display takes long time to display
								if (p_arrDataTables[iArrayIndex].Rows.Count >= 500)
								{
									break;
								}
								// An empty row element has no cells, so only rows with content
								// start the cell loop.
								if ((WorksheetXmlReader.Name == "row") && !WorksheetXmlReader.IsEmptyElement)
								{
									strRowNo = WorksheetXmlReader.GetAttribute("r");

									// Reads node by node through the row. It stops at the row's
									// closing tag or at the end of sheetData.
									do
									{

										WorksheetXmlReader.Read();

										if ((WorksheetXmlReader.Name == "c") && WorksheetXmlReader.NodeType != XmlNodeType.EndElement)
										{
											strCellNo = WorksheetXmlReader.GetAttribute("r");
										
											strAttrType = WorksheetXmlReader.GetAttribute("t");

											// Removes the row digits from the cell reference to
											// leave the column letters: "C12" with row "12" gives
											// "C".
											strAlphaCol = strCellNo.Replace(strRowNo, "");
											iColNo = GetIntColNo(strAlphaCol);


											//while adding the rows to the data table, the number of rows added is 
											// row number - index at which it is present. - 1
											// while display the data in  grid 'DataGridTableStyle' object
											//  'MappingName' should be set to rows[row no -1 ]
											//to add the rows in the table check the specified row is their or not


											if (p_arrDataTables[iArrayIndex].Rows.Count < Convert.ToInt32(strRowNo))
											{
												int intNumRows = Convert.ToInt32(strRowNo) - p_arrDataTables[iArrayIndex].Rows.Count;
												for (int i = 0; i < intNumRows; i++)
													p_arrDataTables[iArrayIndex].Rows.Add(new object[] { });
											}

											//code to add the columns
											if (p_arrDataTables[iArrayIndex].Columns.Count < iColNo)
											{
												int intNumCols = iColNo - p_arrDataTables[iArrayIndex].Columns.Count;
												for (int j = 0; j < intNumCols; j++)
												{
													strColumnName = strColumnPrefix + System.Text.Encoding.ASCII.GetString(bytLoop);
													bytLoop[0]++;
													p_arrDataTables[iArrayIndex].Columns.Add(strColumnName);
													strColumnName = string.Empty;

													//if the alphabets exhausted then, get the string from bytloop1
													//and increment the bytloop1

													if (bytLoop[0] > 90)
													{
														bytLoop[0] = 65;
														strColumnPrefix = System.Text.Encoding.ASCII.GetString(bytLoop1);
														bytLoop1[0]++;
													}
												}
											}
										}

										if ((WorksheetXmlReader.Name == "v") && (WorksheetXmlReader.NodeType != XmlNodeType.EndElement))
										{
											// This also moves the reader past the closing v tag.
											strCellText = WorksheetXmlReader.ReadElementContentAsString();
											// For a shared-string cell, v holds the index key. An
											// index missing from the dictionary throws, and the
											// inner catch logs it and continues with the next
											// node.
											if (strAttrType != null && (strAttrType == "s"))
											{
												//get the value at the index of SharedStrings(Dictionary<string,string>)
												strCellText = m_dicSharedStrings[strCellText];

											}

											// Row and column numbers are 1-based, so both are
											// reduced by one to index the table.
											p_arrDataTables[iArrayIndex].Rows[Convert.ToInt32(strRowNo) - 1][iColNo - 1] = strCellText;
										}

										//break when the row ends or sheet ends(means no rows are present in that sheet, length of the value 
										//in the v tag will be 0
									} while ((WorksheetXmlReader.Name != "row") && (WorksheetXmlReader.Name != "sheetData"));
								}
							}
							catch (Exception e)
							{
								// One bad cell or row is logged and reading continues with the
								// next node of the same sheet.
								m_objLogFile.Error(e.Message);
								m_objLogFile.Error(e.StackTrace);
							}
						}

						WorksheetXmlReader.Close();
						//Add the sheet Names to the Dictionary
						strSheetName = m_strLstSheetNames[iArrayIndex];
						// The sheet name is taken by position in the sorted file order. The flag
						// tells the caller whether any chart's first series reads from this sheet.
						bool bIsChartPresent = IsChartPresent(ref strSheetName);
						// Dictionary.Add throws if the caller's dictionary already holds this
						// name. The outer catch then ends the loop over the remaining sheets.
						p_dicSheetNames.Add(strSheetName, bIsChartPresent);

						iArrayIndex++;
					}
				}

			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
				WorksheetXmlReader.Close();
			}
		}

		/// <summary>
		/// This function checks whether any chart is present on that particular sheet or not
		/// to show in the grid
		/// </summary>
		/// <param name="p_strSheetName"></param>
		/// <returns></returns>
		private bool IsChartPresent(ref string p_strSheetName)
		{
			// Stays false when there is no charts folder or no chart formula names this sheet.
			bool bIsChartPresent = false;
			FileInfo[] arrChartFiles;
			string strTemp = string.Empty;
			XmlTextReader objReader;
			string strPath = this.m_strTempPath + "\\xl\\charts";
			try
			{
				DirectoryInfo Info = new DirectoryInfo(strPath);
				if (Info.Exists)
				{
					arrChartFiles = Info.GetFiles();
					if (arrChartFiles.Length > 0)
					{
						foreach (FileInfo fileinfo in arrChartFiles)
						{
							objReader = new XmlTextReader(fileinfo.FullName);
							objReader.XmlResolver = null;
							while (objReader.Read())
							{
								try
								{
									// The first c:f of each chart decides; the break after a
									// mismatch moves on to the next chart file.
									if ((objReader.NodeType != XmlNodeType.EndElement) && (objReader.Name.ToUpper() == "C:F"))
									{
										strTemp = objReader.ReadElementContentAsString();
										// Keeps the text before "!": "Sheet1!$B$2:$B$6" gives
										// "Sheet1". A formula without "!" makes Remove throw,
										// which is logged by the inner catch.
										strTemp = strTemp.Remove(strTemp.IndexOf('!'));
										if (strTemp == p_strSheetName)
										{
											objReader.Close();
											return true;
										}
										else
											break;
									}
								}
								catch (Exception e)
								{
									m_objLogFile.Error(e.Message);
									m_objLogFile.Error(e.StackTrace);
								}
							}
							objReader.Close();
						}
					}
				}
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}


			return bIsChartPresent;
		}

		/// <summary>
		/// Orders the worksheet files as workbook.xml lists their sheets, through the workbook's relationships;
		/// files that no sheet refers to come after them, in name order.
		/// </summary>
		private int CompareWorksheetFiles(FileInfo p_objFile1, FileInfo p_objFile2)
		{
			// Builds the same full path that ReadWorkbook_xml_rels stores: temp + "\\xl\\" +
			// Target with the slashes flipped, so "worksheets/sheet2.xml" matches
			// temp\xl\worksheets\sheet2.xml.
			int intPos1 = m_strLstSheetPaths.IndexOf(m_strTempPath + "\\xl\\worksheets\\" + p_objFile1.Name);
			int intPos2 = m_strLstSheetPaths.IndexOf(m_strTempPath + "\\xl\\worksheets\\" + p_objFile2.Name);
			// Files with no entry sort after all listed sheets. If workbook.xml lists sheet3 and
			// then sheet1, the order is sheet3.xml, sheet1.xml, then any unlisted file.
			if (intPos1 < 0)
				intPos1 = int.MaxValue;
			if (intPos2 < 0)
				intPos2 = int.MaxValue;
			if (intPos1 != intPos2)
				return intPos1.CompareTo(intPos2);
			// Ties between unlisted files are broken by ordinal name, so "sheet10.xml" comes
			// before "sheet2.xml".
			return string.CompareOrdinal(p_objFile1.Name, p_objFile2.Name);
		}

		/// <summary>
		/// This functon the gets the alphabetic string column no and return the
		/// integer number in excel column format.
		/// </summary>
		/// <param name="iColNo"></param>
		/// <returns></returns>
		private int GetIntColNo(string p_strColNo)
		{
			int intGetIntColNo = 0;
			try
			{
				// Letters map by character code minus 64, so uppercase is required. Two letters
				// give first*26 + second: "AB" is 1*26 + 2 = 28. One letter: "C" is 3.
				if (p_strColNo.Length > 1)
				{
					intGetIntColNo = Convert.ToInt32(p_strColNo[0]) - 64;
					intGetIntColNo *= 26;
					intGetIntColNo += (Convert.ToInt32(p_strColNo[1]) - 64);
				}
				else
				{
					intGetIntColNo = Convert.ToInt32(p_strColNo[0]) - 64;
				}
			}
			catch (Exception e)
			{
				// An empty string makes the index throw, and 0 is returned.
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}
			return intGetIntColNo;
		}

		/// <summary>
		/// This function reads the work book.xml which contains the sheet names and defined names
		/// </summary>
		/// <param name="p_strWorkBookXmlPath"></param>
		private void ReadWorkBook_xml(ref string p_strWorkBookXmlPath)
		{
			XmlTextReader objReader = null;

			string strSheetName = string.Empty;
			string strDefinedName = string.Empty;
			string strActualName = string.Empty;

			try
			{
				// All sheet and defined-name collections are created or cleared so that a second
				// ReadFile starts fresh. m_strLstSheetPaths stays parallel to m_strLstSheetNames.
				if (m_dicSheetNmIndex == null)
					m_dicSheetNmIndex = new Dictionary<string, string>();
				m_dicSheetNmIndex.Clear();

				if (m_strLstSheetNames == null)
					m_strLstSheetNames = new List<string>();

				m_strLstSheetNames.Clear();
				m_strLstSheetPaths.Clear();
				
				if (m_LstDefinedNames == null)
					m_LstDefinedNames = new List<m_structDefinedName>();

				m_LstDefinedNames.Clear();

				objReader = new XmlTextReader(p_strWorkBookXmlPath);
				objReader.XmlResolver = null;

				while (objReader.Read())
				{
					// Each sheet element is self-closing, so it is met once and adds one entry in
					// document order.
					if (objReader.Name == "sheet")
					{
						strSheetName = objReader.GetAttribute("name");
						m_strLstSheetNames.Add(strSheetName);
						//the sheet's place among the sheets, which is its index in the rebuilt workbook; its sheetId need not be
						m_dicSheetNmIndex.Add(strSheetName, m_strLstSheetNames.Count.ToString());
						string strSheetPath;
						// An r:id with no relationship adds a null path. This keeps both lists
						// aligned, and CompareWorksheetFiles then matches no file to that entry.
						m_dicIdTargetRels.TryGetValue(objReader.GetAttribute("r:id") ?? string.Empty, out strSheetPath);
						m_strLstSheetPaths.Add(strSheetPath);
					}

					// Traced for "Sheet1!$A$1:$C$4": the sheet is "Sheet1". Removing "!" and then
					// the sheet name leaves "$A$1:$C$4", which splits into "A1" and "C4" once the
					// $ signs are stripped. A single cell such as "Sheet1!$B$2" gives B2 for both
					// corners.
					if ((objReader.Name == "definedName") && (objReader.NodeType != XmlNodeType.EndElement))
					{
						try
						{
							strDefinedName = objReader.GetAttribute("name");
							// Moves onto the element's text child, which holds the reference.
							objReader.Read();
							if (objReader.NodeType == XmlNodeType.Text)
								strActualName = objReader.Value;

							if (strActualName.Contains("!"))
							{
								strSheetName = strActualName.Remove(strActualName.IndexOf('!'));
								strActualName = strActualName.Replace("!", "");
								strActualName = strActualName.Replace(strSheetName, "");
								string[] strLstDefNames = strActualName.Split(':');
								strLstDefNames[0] = strLstDefNames[0].Replace("$", "");
								strLstDefNames[strLstDefNames.Length - 1] = strLstDefNames[strLstDefNames.Length - 1].Replace("$", "");

								m_structDefinedName structDef = new m_structDefinedName();
								// Quotes around a sheet name such as "'My Sheet'" are removed so
								// it can match a worksheet's Name.
								structDef.SheetName = strSheetName.Replace("'", "");
								structDef.Name = strDefinedName;
								structDef.Cell1 = strLstDefNames[0];
								structDef.Cell2 = strLstDefNames[strLstDefNames.Length - 1];

								m_LstDefinedNames.Add(structDef);
							}
						}
						//In case if the defined name does not have the referst to value
						catch (Exception)
						{ }
					}



				}
				objReader.Close();
			}
			catch (Exception)
			{
				// A parse failure keeps whatever sheets and names were collected before it.
				if (objReader != null)
					objReader.Close();
			}
		}

		/// <summary>
		/// This function reads the drawing.xml.rels if that file is present to get the information about image
		/// </summary>
		/// <param name="p_strDrawingRelsPath"></param>
		/// <param name="p_intIndex"></param>
		private void ReadDrawing_xml_rels(ref string p_strDrawingRelsPath, int p_intIndex)
		{
			XmlTextReader objReader = null;
 
			string strPath = string.Empty;
			string strType = string.Empty;
			string strId = string.Empty;
			 
			try
			{
				if (File.Exists(p_strDrawingRelsPath))
				{
					objReader = new XmlTextReader(p_strDrawingRelsPath);
					objReader.XmlResolver = null;
					// Created on first use and kept across sheets, so entries from every sheet
					// build up until Save clears them.
					if (m_LstCharts == null)
						m_LstCharts = new List<KeyValuePair<int, string>>();
					if (m_LstImages == null)
						m_LstImages = new List<KeyValuePair<int, string>>();
					while (objReader.Read())
					{
						if ((objReader.NodeType != XmlNodeType.EndElement) && (objReader.Name == "Relationship"))
						{
							strId = objReader.GetAttribute("Id");
							strPath = objReader.GetAttribute("Target");
							strType = objReader.GetAttribute("Type");

							// "../media/image1.png" becomes "\media\image1.png" and then
							// temp\xl\media\image1.png. Chart targets are converted the same way.
							strPath = strPath.Replace("../", "\\");
							strPath = strPath.Replace("/", "\\");
							strPath = m_strTempPath + "\\xl" + strPath;
							// The relationship Type URI decides the list. Both checks run, and
							// p_intIndex ties each entry to its host sheet's position.
							if (strType.Contains("image"))
							{
								 
								m_LstImages.Add(new KeyValuePair<int, string>(p_intIndex, strPath));

							}
							if (strType.Contains("chart"))
							{
								  
								m_LstCharts.Add(new KeyValuePair<int, string>(p_intIndex, strPath));

							}
						}
					}
					objReader.Close();
				}
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
				objReader.Close();
			}
		}

		/// <summary>
		/// reads the charts in all the sheets and writes it
		/// </summary>
		/// <param name="p_objWorkBook"></param>
		private void ReadAndWriteCharts(ref Workbook p_objWorkBook)
		{
			// Every chart path in m_LstCharts is rebuilt on its host sheet. The chart type and
			// axis settings come from tags collected across the whole chart file.
			string strPath = m_strTempPath + "\\xl\\charts";
			XmlTextReader objReader;
			string strRangeOne = string.Empty;
			string strRangeTwo = string.Empty;
			string strTemp = string.Empty;
			string strTempOne = string.Empty;
			string strBarDirVal = string.Empty;
			string strGrpVal = string.Empty;
			string strShapeVal = string.Empty;
			string strMarkerVal = string.Empty;
			string strExplosionVal = string.Empty;
			string strPieTypeVal = string.Empty;
			string strScatterStyleVal = string.Empty;
			string strSymbolVal = string.Empty;
			string strWirefrmVal = string.Empty;
			string strBubbleVal = string.Empty;
			string strRadarStyle = string.Empty;
			string strChartName = string.Empty;
			Worksheet objOfficeWorksheet = null;
			Worksheet objOfficeDestWorkSheet = null;
			Microsoft.Office.Interop.Excel.ChartObjects objOfficeChartObjects = null;
			Microsoft.Office.Interop.Excel.ChartObject objOfficeChartObject = null;
			string strAlnTagPresent = string.Empty;
			string strMaxValue = string.Empty;
			double dblMaxValue = 0;

			string strMinValue = string.Empty;
			double dblMinValue = 0;
			string strMajorUnit = string.Empty;
			double dblMajor = 0;
			string strMinorUnit = string.Empty;
			double dblMinor = 0;
			string strAxisOrient = string.Empty;
			string strLogBase = string.Empty;
			double dblLogBase = 0;

			string strCatSkip = string.Empty;
			int intCatSkip = 0;
			string strTickLblSkip = string.Empty;
			int intTLblSkip = 0;
			string strCatOrient = string.Empty;

			// Charts are placed at left 300 and move down 310 points each. The offset runs across
			// all charts, not per sheet.
			double dblTop = 500;
			

			try
			{
				DirectoryInfo Info = new DirectoryInfo(strPath);
				if (Info.Exists && m_LstCharts.Count > 0)
				{
					for (int intLoop = 0; intLoop < m_LstCharts.Count; intLoop++)
					{
						
						if (File.Exists(m_LstCharts[intLoop].Value))
						{
							strTemp = string.Empty;
							// The sheet at this position hosts the drawing that referenced the
							// chart.
							objOfficeWorksheet = (Worksheet)p_objWorkBook.Sheets[m_LstCharts[intLoop].Key];
							// True until the first c:f of this chart is handled. That first
							// formula creates the chart object and decides the source sheet.
							bool bIntChart = true;

							// Every collected value is reset so that tags from the previous chart
							// do not carry over.
							objOfficeDestWorkSheet = null;
							strChartName = string.Empty;
							strBarDirVal = string.Empty;
							strGrpVal = string.Empty;
							strShapeVal = string.Empty;
							strMarkerVal = string.Empty;
							strExplosionVal = string.Empty;
							strPieTypeVal = string.Empty;
							strScatterStyleVal = string.Empty;
							strSymbolVal = string.Empty;
							strWirefrmVal = string.Empty;
							strBubbleVal = string.Empty;
							strRadarStyle = string.Empty;
							strAlnTagPresent = string.Empty;
							strMaxValue = string.Empty;
							dblMaxValue = 0;
							strMinValue = string.Empty;
							dblMinValue = 0;
							strMajorUnit = string.Empty;
							dblMajor = 0;
							strMinorUnit = string.Empty;
							dblMinor = 0;
							strAxisOrient = string.Empty;
							strLogBase = string.Empty;
							dblLogBase = 0;
							strCatSkip = string.Empty;
							intCatSkip = 0;
							strTickLblSkip = string.Empty;
							intTLblSkip = 0;
							strCatOrient = string.Empty;

							objReader = new XmlTextReader(m_LstCharts[intLoop].Value);
							objReader.XmlResolver = null;
							// Stays the default when the collected tags match no known case.
							XlChartType typeChart = XlChartType.xlStockHLC;
							try
							{

								while (objReader.Read())
								{
									try
									{
										if (objReader.NodeType != XmlNodeType.EndElement)
										{
											// Reading the text element through moves the reader
											// past drawing text, so the tests below run on the
											// next node.
											if (objReader.Name == "a:t")
												objReader.ReadElementContentAsString();

											// Collects the data range over all series formulas.
											// strTemp keeps the top-left corner and strRangeOne
											// the last formula's end cell. For "Sheet1!$B$2:$B$6"
											// followed by "Sheet1!$C$2:$C$6", the result is B2:C6.
											if (objReader.Name.ToUpper() == "C:F")
											{
												strTempOne = objReader.ReadElementContentAsString();
												string strlRange1 = strTempOne;
												if (strTempOne.Contains(":"))
													strTempOne = strTempOne.Remove(strTempOne.IndexOf(':'));
												strRangeTwo = strTempOne.Substring(strTempOne.IndexOf('!') + 1);
												strRangeTwo = strRangeTwo.Replace("!", "");
												strRangeTwo = strRangeTwo.Replace("$", "");


												if (bIntChart)
												{
													
													// The sheet name comes from the first formula, with
													// quotes removed. When it differs from the host
													// sheet, the source sheet is looked up by its
													// position in m_dicSheetNmIndex.
													strRangeOne = strTempOne.Remove(strTempOne.IndexOf('!'));
													if (strRangeOne.Contains("'"))
														strRangeOne = strRangeOne.Replace("'", "");
													if (objOfficeWorksheet.Name != strRangeOne)
													{
														
														string strRangeIndex = string.Empty;
														m_dicSheetNmIndex.TryGetValue(strRangeOne, out strRangeIndex);
														
														objOfficeDestWorkSheet = (Worksheet)p_objWorkBook.Sheets[Convert.ToInt32(strRangeIndex)];
													}
													
													
													// The chart object is always added to the host
													// sheet, even when its data lives on another sheet.
													objOfficeChartObjects = (Microsoft.Office.Interop.Excel.ChartObjects)objOfficeWorksheet.ChartObjects(m_objMissing);
													
													// Left 300, current top, width 300, height 300.
													objOfficeChartObject = objOfficeChartObjects.Add(300, dblTop, 300, 300);
													 
													dblTop += 310;

													if (objOfficeWorksheet == null)
														throw new Exception("WorkSheet Object null, Did not found the sheet with name" + strRangeOne);

												}

												if (!bIntChart)
												{
													Range objRange1;
													Range objRange2;
													if (objOfficeDestWorkSheet == null)
													{
														objRange1 = objOfficeWorksheet.get_Range(strRangeTwo, m_objMissing);
														objRange2 = objOfficeWorksheet.get_Range(strTemp, m_objMissing);
													}
													else
													{
														objRange1 = objOfficeDestWorkSheet.get_Range(strRangeTwo, m_objMissing);
														objRange2 = objOfficeDestWorkSheet.get_Range(strTemp, m_objMissing);
													}
														
													// A series further left moves the corner's column.
													// With strTemp "B2" and "Sheet1!$A$2:$A$6", the row
													// digits "2" are kept and the letters "A" are taken
													// from "A2", giving "A2". The row check below does
													// the same for a series higher up.
													if (objRange1.Column < objRange2.Column)
													{
														strTemp = strTemp.Remove(0, (strTemp.Length - objRange2.Row.ToString().Length));
														strTemp = strRangeTwo.Substring(0, strRangeTwo.Length - objRange1.Row.ToString().Length) + strTemp;
													}

													if (objRange1.Row < objRange2.Row)
													{
														strTemp = strTemp.Remove(strTemp.Length - objRange2.Row.ToString().Length);
														strTemp = strTemp + (strRangeTwo.Substring(strRangeTwo.Length - objRange1.Row.ToString().Length));
													}

													
													Marshal.ReleaseComObject(objRange1);
													objRange1 = null;
													Marshal.ReleaseComObject(objRange2);
													objRange2 = null;
												}
												else
												{
													strTemp = strRangeTwo;
													bIntChart = false;
												}

												// The end cell of each formula overwrites the
												// previous one, so the last series fixes the
												// bottom-right corner.
												strRangeOne = strlRange1.Substring(strlRange1.IndexOf(':')+1);
												strRangeOne = strRangeOne.Replace("$", "");
												
											}
											// The chart kind is taken from the plot element's
											// name. If several appear, the last one read wins.
											if (objReader.Name == "c:barChart")
												strChartName = "c:barChart";
											if (objReader.Name == "c:bar3DChart")
												strChartName = "c:bar3DChart";
											if (objReader.Name == "c:lineChart")
												strChartName = "c:lineChart";
											if (objReader.Name == "c:line3DChart")
												strChartName = "c:line3DChart";
											if (objReader.Name == "c:pieChart")
												strChartName = "c:pieChart";
											if (objReader.Name == "c:ofPieChart")
												strChartName = "c:ofPieChart";
											if (objReader.Name == "c:pie3DChart")
												strChartName = "c:pie3DChart";
											if (objReader.Name == "c:areaChart")
												strChartName = "c:areaChart";
											if (objReader.Name == "c:area3DChart")
												strChartName = "c:area3DChart";
											if (objReader.Name == "c:scatterChart")
												strChartName = "c:scatterChart";
											if (objReader.Name == "c:surface3DChart")
												strChartName = "c:surface3DChart";
											if (objReader.Name == "c:surfaceChart")
												strChartName = "c:surfaceChart";
											if (objReader.Name == "c:doughnutChart")
												strChartName = "c:doughnutChart";

											if (objReader.Name == "c:bubbleChart")
												strChartName = "c:bubbleChart";
											if (objReader.Name == "c:radarChart")
												strChartName = "c:radarChart";



											// These values are only collected here; GetChartType
											// combines them after the whole file has been read.
											if (objReader.Name == "c:barDir")
												strBarDirVal = objReader.GetAttribute("val");
											if (objReader.Name == "c:grouping")
												strGrpVal = objReader.GetAttribute("val");
											if (objReader.Name == "c:shape")
												strShapeVal = objReader.GetAttribute("val");
											if (objReader.Name == "c:marker")
												strMarkerVal = objReader.GetAttribute("val");
											if (objReader.Name == "c:explosion")
												strExplosionVal = objReader.GetAttribute("val");
											if (objReader.Name == "c:ofPieType")
												strPieTypeVal = objReader.GetAttribute("val");
											if (objReader.Name == "c:scatterStyle")
												strScatterStyleVal = objReader.GetAttribute("val");
											if (objReader.Name == "c:symbol")
												strSymbolVal = objReader.GetAttribute("val");
											if (objReader.Name == "c:wireframe")
												strWirefrmVal = objReader.GetAttribute("val");
											if (objReader.Name == "c:bubble3D")
												strBubbleVal = objReader.GetAttribute("val");
											// Only the presence of a:ln matters, so its name is
											// stored as a non-empty marker.
											if (objReader.Name == "a:ln")
												strAlnTagPresent = objReader.Name;
											if (objReader.Name == "c:radarStyle")
												strRadarStyle = objReader.GetAttribute("val");

											// The category axis is read in its own loop until its
											// closing tag, so the c:orientation inside it goes to
											// strCatOrient and not to the value axis. A bad number
											// is logged and ends only this axis block.
											if (objReader.Name == "c:catAx")
											{
												try
												{
													do
													{
														objReader.Read();
														if (objReader.Name == "c:tickMarkSkip")
														{
															strCatSkip = objReader.GetAttribute("val");
															intCatSkip = Convert.ToInt32(strCatSkip);
														}
														if (objReader.Name == "c:tickLblSkip")
														{
															strTickLblSkip = objReader.GetAttribute("val");
															intTLblSkip = Convert.ToInt32(strTickLblSkip);
														}
														if (objReader.Name == "c:orientation")
															strCatOrient = objReader.GetAttribute("val");
														if (objReader.Name == "c:lblOffset")
															objReader.GetAttribute("val");

													}
													while (objReader.Name != "c:catAx");
												}
												catch (Exception e1)
												{
													m_objLogFile.Debug("Error while reading category axis information");
													m_objLogFile.Error(e1.Message);
													m_objLogFile.Error(e1.StackTrace);
												}

											}

											// Same nested reading for the value axis. Its limits,
											// units, orientation and log base are parsed as
											// doubles.
											if (objReader.Name == "c:valAx")
											{
												try
												{
													do
													{
														objReader.Read();
														if (objReader.Name == "c:max")
														{
															strMaxValue = objReader.GetAttribute("val");
															dblMaxValue = Convert.ToDouble(strMaxValue);
														}
														if (objReader.Name == "c:min")
														{
															strMinValue = objReader.GetAttribute("val");
															dblMinValue = Convert.ToDouble(strMinValue);
														}
														if (objReader.Name == "c:majorUnit")
														{
															strMajorUnit = objReader.GetAttribute("val");
															dblMajor = Convert.ToDouble(strMajorUnit);
														}
														if (objReader.Name == "c:minorUnit")
														{
															strMinorUnit = objReader.GetAttribute("val");
															dblMinor = Convert.ToDouble(strMinorUnit);
														}
														if (objReader.Name == "c:orientation")
															strAxisOrient = objReader.GetAttribute("val");

														if (objReader.Name == "c:logBase")
														{
															strLogBase = objReader.GetAttribute("val");
															dblLogBase = Convert.ToDouble(strLogBase);
														}
													}
													while (objReader.Name != "c:valAx");
												}
												catch (Exception e2)
												{
													m_objLogFile.Debug("Error while reading Vertical axis information");
													m_objLogFile.Error(e2.Message);
													m_objLogFile.Error(e2.StackTrace);
												}
											}
										}

									}
									catch (Exception e)
									{
										m_objLogFile.Debug("Class : XL2007, Fun : ReadAndWriteCharts , MSG : While loop broked");
										m_objLogFile.Error(e.Message);
										m_objLogFile.Error(e.StackTrace); 
									}
								}

								// The type is chosen only after the whole chart file has been
								// read, because the deciding tags appear in any order.
								typeChart = GetChartType(ref strChartName, ref strBarDirVal, ref strGrpVal,
												ref strShapeVal, ref strMarkerVal, ref strExplosionVal, ref strPieTypeVal,
												ref strScatterStyleVal, ref strSymbolVal, ref strWirefrmVal, ref strBubbleVal,
												ref strAlnTagPresent, ref strRadarStyle);

								

								objOfficeChartObject.Chart.ChartType = typeChart;
								
								Range objDataRange;
								// The source range runs from the collected top-left corner to the
								// last end cell, on the source sheet when one was found.
								if (objOfficeDestWorkSheet == null)
									objDataRange = objOfficeWorksheet.get_Range(strTemp, strRangeOne);
								else
									objDataRange = objOfficeDestWorkSheet.get_Range(strTemp, strRangeOne);
								
								Microsoft.Office.Interop.Excel.Axis catAxis;
								catAxis = (Microsoft.Office.Interop.Excel.Axis)objOfficeChartObject.Chart.Axes(
												XlAxisType.xlCategory, XlAxisGroup.xlPrimary);
								// Zero stands for an absent tag here, because every value was
								// reset to 0 for this chart. Only tags that were read change the
								// axis.
								if (intCatSkip != 0)
									catAxis.TickMarkSpacing = intCatSkip;
								if (intTLblSkip != 0)
									catAxis.TickLabelSpacing = intTLblSkip;
								// maxMin is the reversed orientation, so plot order is reversed to
								// match.
								if (strCatOrient == "maxMin")
									catAxis.ReversePlotOrder = true;


								Microsoft.Office.Interop.Excel.Axis valAxis;
								valAxis = (Microsoft.Office.Interop.Excel.Axis)objOfficeChartObject.Chart.Axes(
												XlAxisType.xlValue, XlAxisGroup.xlPrimary);

								if (dblMaxValue != 0)
									valAxis.MaximumScale = dblMaxValue;

								if (dblMinValue != 0)
									valAxis.MinimumScale = dblMinValue;

								if (dblMajor != 0)
									valAxis.MajorUnit = dblMajor;

								if (dblMinor != 0)
									valAxis.MinorUnit = dblMinor;

								if (strAxisOrient == "maxMin")
									valAxis.ReversePlotOrder = true;

								if (dblLogBase != 0)
									valAxis.LogBase = dblLogBase;


								

								
								// The data is bound after the type and axes are set.
								objOfficeChartObject.Chart.SetSourceData(objDataRange, m_objMissing);
								

								objReader.Close();
								// Each chart's wrappers are released before the next chart is
								// handled.
								Marshal.ReleaseComObject(objOfficeWorksheet);
								objOfficeWorksheet = null;
								Marshal.ReleaseComObject(objOfficeChartObjects);
								objOfficeChartObjects = null;
								Marshal.ReleaseComObject(objOfficeChartObject);
								objOfficeChartObject = null;
								
							}
							catch (Exception e)
							{
								// A failure in one chart is logged, its wrappers are released, and
								// the loop moves on to the next chart.
								m_objLogFile.Error(e.Message);
								m_objLogFile.Error(e.StackTrace);
								objReader.Close();
								if (objOfficeWorksheet != null)
								{
									Marshal.ReleaseComObject(objOfficeWorksheet);
									objOfficeWorksheet = null;
								}
								if (objOfficeChartObjects != null)
								{
									Marshal.ReleaseComObject(objOfficeChartObjects);
									objOfficeChartObjects = null;
								}
								if (objOfficeChartObject != null)
								{
									Marshal.ReleaseComObject(objOfficeChartObject);
									objOfficeChartObject = null;
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}
		}


		/// <summary>
		/// This function the chart type that are to be displayed based on the tags present. Only some of the chart
		/// types are supported for now.
		/// </summary>
		/// <param name="p_strChartName"></param>
		/// <param name="p_strBarDirVal"></param>
		/// <param name="p_strGrpVal"></param>
		/// <param name="p_strShapeVal"></param>
		/// <param name="p_strMarkerVal"></param>
		/// <param name="p_strExplosionVal"></param>
		/// <param name="p_strPieTypeVal"></param>
		/// <param name="p_strScatterStyleVal"></param>
		/// <param name="p_strSymbolVal"></param>
		/// <param name="p_strWirefrmVal"></param>
		/// <param name="p_strBubbleVal"></param>
		/// <param name="p_stralnTagPresent"></param>
		/// <param name="p_strRadarStyle"></param>
		/// <returns></returns>
		private XlChartType GetChartType(ref string p_strChartName, ref string p_strBarDirVal, ref string p_strGrpVal,
											ref string p_strShapeVal, ref string p_strMarkerVal, ref string p_strExplosionVal,
											ref string p_strPieTypeVal, ref string p_strScatterStyleVal, ref string p_strSymbolVal,
											ref string p_strWirefrmVal, ref string p_strBubbleVal, ref string p_stralnTagPresent,
											ref string p_strRadarStyle)
		{
			// xlStockHLC is returned when no case below matches and when the method fails.
			XlChartType TypeChart = XlChartType.xlStockHLC;
			try
			{
				if (p_strChartName == "c:barChart")
				{
					// Bar direction and grouping together pick the chart: col + clustered gives
					// xlColumnClustered, and bar + stacked gives xlBarStacked.
					if (p_strBarDirVal == "col" && p_strGrpVal == "clustered")
						TypeChart = XlChartType.xlColumnClustered;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "stacked")
						TypeChart = XlChartType.xlColumnStacked;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "percentStacked")
						TypeChart = XlChartType.xlColumnStacked100;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "clustered")
						TypeChart = XlChartType.xlBarClustered;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "stacked")
						TypeChart = XlChartType.xlBarStacked;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "percentStacked")
						TypeChart = XlChartType.xlBarStacked100;
				}
				if (p_strChartName == "c:bar3DChart")
				{
					// The shape is checked before the plain 3-D bar cases. bar + clustered + box
					// matches none of the cylinder, cone or pyramid cases and falls through to
					// xl3DBarClustered.
					if (p_strBarDirVal == "col" && p_strGrpVal == "clustered" && p_strShapeVal == "box")
						TypeChart = XlChartType.xl3DColumnClustered;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "stacked" && p_strShapeVal == "box")
						TypeChart = XlChartType.xl3DColumnStacked;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "percentStacked" && p_strShapeVal == "box")
						TypeChart = XlChartType.xl3DColumnStacked100;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "standard" && p_strShapeVal == "box")
						TypeChart = XlChartType.xl3DColumn;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "clustered" && p_strShapeVal == "cylinder")
						TypeChart = XlChartType.xlCylinderColClustered;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "stacked" && p_strShapeVal == "cylinder")
						TypeChart = XlChartType.xlCylinderColStacked;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "percentStacked" && p_strShapeVal == "cylinder")
						TypeChart = XlChartType.xlCylinderColStacked100;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "standard" && p_strShapeVal == "cylinder")
						TypeChart = XlChartType.xlCylinderCol;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "clustered" && p_strShapeVal == "cone")
						TypeChart = XlChartType.xlConeColClustered;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "stacked" && p_strShapeVal == "cone")
						TypeChart = XlChartType.xlConeColStacked;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "percentStacked" && p_strShapeVal == "cone")
						TypeChart = XlChartType.xlConeColStacked100;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "standard" && p_strShapeVal == "cone")
						TypeChart = XlChartType.xlConeCol;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "clustered" && p_strShapeVal == "pyramid")
						TypeChart = XlChartType.xlPyramidColClustered;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "stacked" && p_strShapeVal == "pyramid")
						TypeChart = XlChartType.xlPyramidColStacked;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "percentStacked" && p_strShapeVal == "pyramid")
						TypeChart = XlChartType.xlPyramidColStacked100;
					else if (p_strBarDirVal == "col" && p_strGrpVal == "standard" && p_strShapeVal == "pyramid")
						TypeChart = XlChartType.xlPyramidCol;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "clustered" && p_strShapeVal == "cylinder")
						TypeChart = XlChartType.xlCylinderBarClustered;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "stacked" && p_strShapeVal == "cylinder")
						TypeChart = XlChartType.xlCylinderBarStacked;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "percentStacked" && p_strShapeVal == "cylinder")
						TypeChart = XlChartType.xlCylinderBarStacked100;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "clustered" && p_strShapeVal == "cone")
						TypeChart = XlChartType.xlConeBarClustered;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "stacked" && p_strShapeVal == "cone")
						TypeChart = XlChartType.xlConeBarStacked;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "percentStacked" && p_strShapeVal == "cone")
						TypeChart = XlChartType.xlConeBarStacked100;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "clustered" && p_strShapeVal == "pyramid")
						TypeChart = XlChartType.xlPyramidBarClustered;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "stacked" && p_strShapeVal == "pyramid")
						TypeChart = XlChartType.xlPyramidBarStacked;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "percentStacked" && p_strShapeVal == "pyramid")
						TypeChart = XlChartType.xlPyramidBarStacked100;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "clustered")
						TypeChart = XlChartType.xl3DBarClustered;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "stacked")
						TypeChart = XlChartType.xl3DBarStacked;
					else if (p_strBarDirVal == "bar" && p_strGrpVal == "percentStacked")
						TypeChart = XlChartType.xl3DBarStacked100;

				}
				if (p_strChartName == "c:lineChart")
				{
					// Any non-empty marker value picks the variant with markers. Otherwise
					// grouping alone decides.
					if (p_strGrpVal == "standard" && p_strMarkerVal != string.Empty)
						TypeChart = XlChartType.xlLineMarkers;
					else if (p_strGrpVal == "stacked" && p_strMarkerVal != string.Empty)
						TypeChart = XlChartType.xlLineMarkersStacked;
					else if (p_strGrpVal == "percentStacked" && p_strMarkerVal != string.Empty)
						TypeChart = XlChartType.xlLineMarkersStacked100;
					else if (p_strGrpVal == "standard")
						TypeChart = XlChartType.xlLine;
					else if (p_strGrpVal == "stacked")
						TypeChart = XlChartType.xlLineStacked;
					else if (p_strGrpVal == "percentStacked")
						TypeChart = XlChartType.xlLineStacked100;
				}
				if (p_strChartName == "c:line3DChart")
				{
					if (p_strGrpVal == "standard")
						TypeChart = XlChartType.xl3DLine;
				}
				if (p_strChartName == "c:pieChart")
				{
					// Any recorded explosion value selects the exploded variant.
					if (p_strExplosionVal == string.Empty)
						TypeChart = XlChartType.xlPie;
					else
						TypeChart = XlChartType.xlPieExploded;
				}
				if (p_strChartName == "c:ofPieChart")
				{
					if (p_strPieTypeVal == "pie")
						TypeChart = XlChartType.xlPieOfPie;
					else if (p_strPieTypeVal == "bar")
						TypeChart = XlChartType.xlBarOfPie;
				}
				if (p_strChartName == "c:pie3DChart")
				{
					if (p_strExplosionVal == string.Empty)
						TypeChart = XlChartType.xl3DPie;
					else
						TypeChart = XlChartType.xl3DPieExploded;
				}
				if (p_strChartName == "c:areaChart")
				{
					if (p_strGrpVal == "standard")
						TypeChart = XlChartType.xlArea;
					else if (p_strGrpVal == "stacked")
						TypeChart = XlChartType.xlAreaStacked;
					else if (p_strGrpVal == "percentStacked")
						TypeChart = XlChartType.xlAreaStacked100;
				}

				if (p_strChartName == "c:area3DChart")
				{
					if (p_strGrpVal == "standard")
						TypeChart = XlChartType.xl3DArea;
					else if (p_strGrpVal == "stacked")
						TypeChart = XlChartType.xl3DAreaStacked;
					else if (p_strGrpVal == "percentStacked")
						TypeChart = XlChartType.xl3DAreaStacked100;
				}
				if (p_strChartName == "c:scatterChart")
				{
					// The checks run in this order, so lineMarker with an a:ln tag present gives
					// xlXYScatter before the no-marker and line cases are tried.
					if (p_strScatterStyleVal == "lineMarker" && p_stralnTagPresent != string.Empty)
						TypeChart = XlChartType.xlXYScatter;
					else if (p_strScatterStyleVal == "smoothMarker" && p_strSymbolVal == "none")
						TypeChart = XlChartType.xlXYScatterSmoothNoMarkers;
					else if (p_strScatterStyleVal == "smoothMarker")
						TypeChart = XlChartType.xlXYScatterSmooth;
					else if (p_strScatterStyleVal == "lineMarker" && p_strSymbolVal == "none")
						TypeChart = XlChartType.xlXYScatterLinesNoMarkers;
					else if (p_strScatterStyleVal == "lineMarker")
						TypeChart = XlChartType.xlXYScatterLines;
				}
				if (p_strChartName == "c:surface3DChart")
				{
					// Any recorded wireframe value selects the wireframe variant.
					if (p_strWirefrmVal != string.Empty)
						TypeChart = XlChartType.xlSurfaceWireframe;
					else
						TypeChart = XlChartType.xlSurface;
				}
				if (p_strChartName == "c:surfaceChart")
				{
					if (p_strWirefrmVal != string.Empty)
						TypeChart = XlChartType.xlSurfaceTopViewWireframe;
					else
						TypeChart = XlChartType.xlSurfaceTopView;
				}
				if (p_strChartName == "c:doughnutChart")
				{
					if (p_strExplosionVal == string.Empty)
						TypeChart = XlChartType.xlDoughnut;
					else
						TypeChart = XlChartType.xlDoughnutExploded;
				}

				if (p_strChartName == "c:bubbleChart")
				{
					if (p_strBubbleVal != string.Empty)
						TypeChart = XlChartType.xlBubble3DEffect;
					else
						TypeChart = XlChartType.xlBubble;
				}

				// Radar with marker style and no symbol is the plain radar. Otherwise marker gives
				// markers and filled gives filled.
				if (p_strChartName == "c:radarChart" && p_strRadarStyle == "marker" && p_strSymbolVal == "none")
					TypeChart = XlChartType.xlRadar;
				else if (p_strChartName == "c:radarChart" && p_strRadarStyle == "marker")
					TypeChart = XlChartType.xlRadarMarkers;
				else if (p_strChartName == "c:radarChart" && p_strRadarStyle == "filled")
					TypeChart = XlChartType.xlRadarFilled;
			}
			catch (Exception e)
			{
				m_objLogFile.Error("Could not get Chart type");
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
				return XlChartType.xlStockHLC;
			}
			return TypeChart;
		}

		/// <summary>
		/// This functon gets the names of the table from the 
		/// </summary>
		/// <param name="p_objWorkSheet"></param>
		/// <param name="p_strPath"></param>
		/// <param name="p_strArrTables"></param>
		private void ReadAndWriteTables(ref Worksheet p_objWorkSheet, ref List<string> p_strLstTables)
		{
			try
			{
				foreach (string strFile in p_strLstTables)
				{
					if (File.Exists(strFile))
					{
						string strRange = string.Empty;
						string strName = string.Empty;
						string strRef = string.Empty;
						string strStyle = string.Empty;
						string[] strSplit;
						Range objRange;
						ListObject objRecListObject;

						// Each part holds one table. Its name, ref and style are taken from the
						// last table and tableStyleInfo elements read.
						XmlTextReader objReader = new XmlTextReader(strFile);
						objReader.XmlResolver = null;
						try
						{
							while (objReader.Read())
							{
								if (objReader.NodeType != XmlNodeType.EndElement)
								{
									if (objReader.Name == "table")
									{
										strName = objReader.GetAttribute("name");
										strRef = objReader.GetAttribute("ref");
									}
									if (objReader.Name == "tableStyleInfo")
										strStyle = objReader.GetAttribute("name");
								}
							}

							// A ref such as "A1:D10" is split into its two corners. A ref without
							// ":" makes the index throw, and that table is logged and skipped.
							strSplit = strRef.Split(':');
							objRange = p_objWorkSheet.get_Range(strSplit[0],strSplit[1]);
							objRange.Select();
							// The range becomes a list object with XlYesNoGuess.xlYes, so its
							// first row is used as the header.
							objRecListObject = p_objWorkSheet.ListObjects.Add(
																				XlListObjectSourceType.xlSrcRange, objRange,
																				m_objMissing, XlYesNoGuess.xlYes, m_objMissing);
							objRecListObject.Name = strName;
							objRecListObject.TableStyle = strStyle;

							objReader.Close();
						}
						catch (Exception e)
						{
							objReader.Close();
							m_objLogFile.Error(e.Message);
							m_objLogFile.Error(e.StackTrace);
						}
					}
				}
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}
		}

		/// <summary>
		/// This function reads all the sheets present and writes it to the destination file
		/// </summary>
		/// <param name="objWorkBook"></param>
		/// <param name="strWorkBookName"></param>
		/// <param name="strPath"></param>
		private void ReadAndWriteWorkSheets(ref Workbook p_objWorkBook, ref Worksheet p_objWorkSheet)
		{
			FileInfo[] arrWorksheets = null;
			XmlTextReader WorksheetXmlReader = null;

			int intSheetCount = 0;
			int intWritenSheets = 0;
			int intSheetNmCount = 0;
			// 1-based position of the sheet being written. It is passed to ReadDrawing_xml_rels so
			// that charts and images find their host sheet.
			int intSheetCounter = 1;
			Dictionary<string, string> dicFormulas = null;
			Range objRange = null;
			List<string> strLstTables=new List<string>();
			List<string> strLstWorksheets=new List<string>();

			string strRangeRef=string.Empty;
			string strAttrType = null;
			string strFormula = null;
			string strAttrHidden =null;
			string strAttrRow=null;

			try
			{

				DirectoryInfo sheetDir = new DirectoryInfo(this.m_strTempPath + "\\xl\\worksheets");
				if (sheetDir.Exists)
				{
					// The same sort as the preview, so the names from m_strLstSheetNames line up
					// with the files.
					arrWorksheets = sheetDir.GetFiles("*.xml");
					Array.Sort(arrWorksheets, CompareWorksheetFiles);
					intSheetCount = m_intSheetCnt = arrWorksheets.Length;

					// Sheets already in the workbook; after Save's deletion this is 1. It decides
					// below whether the next sheet is reused or added.
					intWritenSheets = p_objWorkBook.Sheets.Count;


					foreach (FileInfo fileinfo in arrWorksheets)
					{
						//get the proper id and name of the sheet from the Dictionary
						//if rel for this file exists then get the rel
						string strSheetRelPath = this.m_strTempPath + "\\xl\\worksheets\\_rels\\" + fileinfo.Name + ".rels";
						// A sheet's relationships live in _rels under the sheet's file name plus
						// ".rels".
						if (File.Exists(strSheetRelPath))
						{
							if (m_dicSheetRels == null)
								m_dicSheetRels = new Dictionary<string, string>();

							m_dicSheetRels.Clear();
							ReadSheet_Xml_RelsFile(ref strSheetRelPath);
						}

						WorksheetXmlReader = new XmlTextReader(fileinfo.FullName);
						WorksheetXmlReader.XmlResolver = null;
						try
						{
							//assign name to sheet;
							p_objWorkSheet.Name = m_strLstSheetNames[intSheetNmCount];
							// Names are taken by position, so file i gets the i-th name from
							// workbook.xml.
							intSheetNmCount++;

							while (WorksheetXmlReader.Read())
							{

								if (WorksheetXmlReader.NodeType != XmlNodeType.EndElement)
								{
									// On the first cell of a row, the inner loop consumes all of
									// that row's cells. It stops on the next row node, normally
									// the row's closing tag, where the hidden flag is applied. The
									// row check below then reads null attributes from that closing
									// tag, which clears the flags for the next row.
									if (WorksheetXmlReader.Name == "c")
									{
										do
										{
											if (WorksheetXmlReader.Name == "row")
												break;
											if (WorksheetXmlReader.Name == "c")
											{
												// Every c resets the reference and type, so the f
												// and v elements that follow refer to this cell.
												strRangeRef = WorksheetXmlReader.GetAttribute("r");
												strAttrType = WorksheetXmlReader.GetAttribute("t");
											}
											if (WorksheetXmlReader.Name == "f")
											{
												// read the type of formula and read the range it is assigned to and assign
												string strFType = WorksheetXmlReader.GetAttribute("t");
												strFormula = "";
												// A dataTable formula has no text of its own. Its
												// inputs come from attributes, so the element
												// content is not read.
												if (strFType != "dataTable")
													strFormula = WorksheetXmlReader.ReadElementContentAsString();
												// An array formula is wrapped as "{=...}" and
												// written at once.
												if (strFType != null && strFType.ToUpper() == "ARRAY")
												{
													strFormula = "{=" + strFormula + "}";
													p_objWorkSheet.get_Range(strRangeRef, m_objMissing).FormulaR1C1 = strFormula;
												}
												else if (strFType != null && strFType == "dataTable")
												{
													string strRange = WorksheetXmlReader.GetAttribute("ref");
													string strRange1 = WorksheetXmlReader.GetAttribute("r1");
													string strRange2 = WorksheetXmlReader.GetAttribute("r2");

													// Stored as "=TABLE(r1,r2)" under the ref range and
													// written over that whole range once the sheet is
													// done.
													strFormula = "=TABLE(" + strRange1 + "," + strRange2 + ")";
													if (dicFormulas == null) dicFormulas = new Dictionary<string, string>();
													dicFormulas.Add(strRange, strFormula);
												}
												else if(strFormula!="")
												{
												
													// Ordinary formulas are stored under the cell
													// reference and written after all values. The cell's
													// v, read next, writes the cached value first, and
													// the formula then replaces it. A cell that only
													// points to a shared formula has empty text and
													// keeps its cached value.
													strFormula = "=" + strFormula;
													if (dicFormulas == null) dicFormulas = new Dictionary<string, string>();
													dicFormulas.Add(strRangeRef, strFormula);
												}
											}
											if (WorksheetXmlReader.Name == "v")
											{
												// The value is written through FormulaR1C1, so Excel
												// parses numeric text as a number.
												string strValue = WorksheetXmlReader.ReadElementContentAsString();
												if (strAttrType != null && (strAttrType == "s"))
												{
													//get the value at the index of SharedStrings(Dictionary<string,string>)
													strValue = m_dicSharedStrings[strValue];

													//to prevent the conversion of string into forumla, by an apostraphe in place of =
													if (strValue.StartsWith("="))
														strValue = "'" + strValue;
												}

												//to write the value into the range cell no.
												p_objWorkSheet.get_Range(strRangeRef, m_objMissing).FormulaR1C1 = strValue;
											}

										} while (WorksheetXmlReader.Read());

										// Uses the hidden attribute and number of the row's start
										// tag. Column A is used only to reach the entire row.
										if (strAttrHidden != null)
										{
											objRange = p_objWorkSheet.get_Range("A" + strAttrRow, m_objMissing);
											objRange.EntireRow.Hidden = true;
										}
									}

									if (WorksheetXmlReader.Name == "row")
									{
										strAttrHidden = WorksheetXmlReader.GetAttribute("hidden");
										strAttrRow = WorksheetXmlReader.GetAttribute("r");
									}

									// A ref such as "B2:D2" is split into its corners, and that
									// range is merged.
									if (WorksheetXmlReader.Name == "mergeCell")
									{
										string strMergeRanges = WorksheetXmlReader.GetAttribute("ref");
										string[] strRanges = strMergeRanges.Split(':');
										objRange = p_objWorkSheet.get_Range(strRanges[0], strRanges[1]);
										objRange.Merge(m_objMissing);
									}

									// "../tables/table1.xml" becomes temp\xl\tables\table1.xml.
									// Tables are collected and added only after all of the sheet's
									// cells are written.
									if (WorksheetXmlReader.Name.ToUpper() == "TABLEPART")
									{
										string strTableId = WorksheetXmlReader.GetAttribute("r:id");
										string strTablePath;
										m_dicSheetRels.TryGetValue(strTableId, out strTablePath);
										strTablePath = strTablePath.Replace("../", "\\");
										strTablePath = strTablePath.Replace("/", "\\");
										strTablePath = m_strTempPath + "\\xl" + strTablePath;
										strLstTables.Add(strTablePath);

									}
										
									if (WorksheetXmlReader.Name == "drawing")
									{
										//This implementation is for reading the drawings and the associated rels of the work sheet.
										//If the drawings are not present then it may display error, but it is not necessary to stop the
										//conversion because of that.
										string strDrawingPath = string.Empty;
										string strDrwgId = WorksheetXmlReader.GetAttribute("r:id");
										if(m_dicSheetRels!=null)
											m_dicSheetRels.TryGetValue(strDrwgId, out strDrawingPath);
										
										//"../drawings/drawing1.xml"

										//Step 1 : The Rels file containing the rels of the sheet may have some path that starts 
										//with ../ in this .. represents the xl folder so remove it
										if (strDrawingPath != null)
											strDrawingPath = strDrawingPath.Replace("../", "");

										//Step 2 : The name of the drawing that is referenced from the sheet..., cut it from the path
										strDrawingPath = strDrawingPath.Substring(strDrawingPath.LastIndexOf('/') + 1);

										//Step 3 : The drawing.xml contain its rels that are present in the drawings\_rels folder
										//
										strDrawingPath = strDrawingPath + ".rels";
										strDrawingPath = m_strTempPath + "\\xl\\drawings\\_rels\\" + strDrawingPath;

										// The drawing's rels file lists its charts and images.
										// They are tied to this sheet's position and placed after
										// all sheets exist.
										ReadDrawing_xml_rels(ref strDrawingPath, intSheetCounter);
									}

									if (WorksheetXmlReader.Name == "picture")
									{
										//Get the picture path from the rels of the sheet and set it as the sheet background
										string strSheetRelPicPath = string.Empty;
										string strId = WorksheetXmlReader.GetAttribute("r:id");

										if (m_dicSheetRels != null)
											m_dicSheetRels.TryGetValue(strId, out strSheetRelPicPath);
										//Step 1 : The Rels file containing the rels of the sheet may have some path that starts 
										//with ../ 
										strSheetRelPicPath = strSheetRelPicPath.Replace("../", "");
										strSheetRelPicPath = strSheetRelPicPath.Replace("/", @"\");
										strSheetRelPicPath = m_strTempPath + "\\xl\\" + strSheetRelPicPath;

										// The relationship target, resolved under the xl folder,
										// becomes the sheet's background image.
										p_objWorkSheet.SetBackgroundPicture(strSheetRelPicPath);
									}
								}
							}

							WorksheetXmlReader.Close();
						}
						catch (Exception e)
						{
							m_objLogFile.Error("Error in while loop");
							m_objLogFile.Error(e.Message);
							m_objLogFile.Error(e.StackTrace);
							WorksheetXmlReader.Close();
						}

						try
						{
							// Defined names are added after the sheet is named and filled. Only
							// names whose sheet matches this sheet are applied, and a failure does
							// not stop the other steps for this sheet.
							if (m_LstDefinedNames.Count > 0)
								CreateDefinedNames(ref p_objWorkBook, ref p_objWorkSheet);
						}
						catch (Exception){}

						//If Any Tables are present, read the tables of that particular sheet and attach
						try
						{
							if (strLstTables.Count > 0)
							{
								// Tables are built over cells that already hold values, so their
								// header row can be taken from the data. The list is cleared for
								// the next sheet.
								ReadAndWriteTables(ref p_objWorkSheet, ref strLstTables);
								strLstTables.Clear();
							}
						}
						catch (Exception){}

						//If any formulas are stored, write them directly at the end
						try
						{
							if (dicFormulas != null && dicFormulas.Count > 0)
							{
								// Formulas go in last so they replace the cached values written
								// earlier. The dictionary is cleared for the next sheet.
								InsertFormulasInSheet(ref dicFormulas, ref p_objWorkSheet);
								dicFormulas.Clear();
							}
						}
						catch (Exception){}
						intSheetCounter++;
						// Moves to the next sheet. With 3 files and 1 existing sheet, counter 2
						// adds a sheet after sheet 1, and counter 3 adds one after sheet 2.
						// Counter 4 goes past the file count, so the third sheet stays current and
						// is released at the end.
						if (intSheetCounter > intWritenSheets && intSheetCounter <= intSheetCount)
						{
							Marshal.ReleaseComObject(p_objWorkSheet);
							p_objWorkSheet = null;
							p_objWorkSheet = (Worksheet)p_objWorkBook.Sheets.Add(m_objMissing,
												p_objWorkBook.Sheets[intSheetCounter - 1], m_objMissing, m_objMissing);
						}
						else if (intSheetCounter <= intWritenSheets)
						{
							// Used when the workbook already holds enough sheets: the existing
							// sheet at the next position is reused.
							Marshal.ReleaseComObject(p_objWorkSheet);
							p_objWorkSheet = null;
							p_objWorkSheet = (Worksheet)p_objWorkBook.Sheets[intSheetCounter];
						}
					}
				}
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}
			// Releases the last sheet, and the caller's reference is set to null through ref.
			Marshal.ReleaseComObject(p_objWorkSheet);
			p_objWorkSheet = null;
		}

		private void CreateDefinedNames(ref Workbook p_objWorkBook, ref Worksheet p_objWorkSheet)
		{
			try
			{
				foreach (m_structDefinedName structDef in m_LstDefinedNames)
				{
					
					// Compared with the Name that ReadAndWriteWorkSheets just assigned, which is
					// the name from workbook.xml.
					if (structDef.SheetName == p_objWorkSheet.Name)
					{
						Range objRange = p_objWorkSheet.get_Range(structDef.Cell1, structDef.Cell2);
						// Adds a workbook-level visible name that refers to the corner-to-corner
						// range. The first failure ends the loop for the remaining names.
						p_objWorkBook.Names.Add(structDef.Name, objRange, true, m_objMissing, m_objMissing, m_objMissing,
													m_objMissing, m_objMissing, m_objMissing, m_objMissing, m_objMissing);

					}
				}
			}
			catch (Exception)
			{
			
			}
		}

		private void ReadAndWritePictures(ref Workbook p_objWorkBook)
		 {
			Worksheet objSheet = null;
			// Pictures start at top 50 and move down 100 points each, across all sheets.
			int intTop = 50;
			try
			{
				if (m_LstImages.Count > 0)
				{
					for (int intTLoop = 0; intTLoop < m_LstImages.Count; intTLoop++)
					{
						 
						objSheet = (Worksheet)p_objWorkBook.Sheets[m_LstImages[intTLoop].Key];
						// The image is embedded rather than linked, at left 10 with a 200 by 200
						// size.
						objSheet.Shapes.AddPicture(m_LstImages[intTLoop].Value, MsoTriState.msoFalse,
													MsoTriState.msoTrue, 10, intTop, 200, 200);
						 
						intTop += 100;
						Marshal.ReleaseComObject(objSheet);
						objSheet = null;
					}
				}
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
				// A failure releases the current sheet, and the remaining pictures are not placed.
				if (objSheet != null)
				{
					Marshal.ReleaseComObject(objSheet);
				}
				objSheet = null;
			}
		}

		/// <summary>
		/// This function writes the formulas into the Excel Sheet
		/// </summary>
		/// <param name="f_dicFormulas"></param>
		/// <param name="p_objWorkSheet"></param>
		private void InsertFormulasInSheet(ref Dictionary<string, string> f_dicFormulas, ref Worksheet p_objWorkSheet)
		{
			try
			{
				foreach (KeyValuePair<string, string> kVPair in f_dicFormulas)
				{
					// Keys with ":" are ranges such as "A1:C3" from TABLE formulas and are set
					// through their two corners. Formula takes A1-style text. A failure on any
					// entry is logged and the remaining entries are not written.
					if (kVPair.Key.Contains(":"))
					{
						string[] strRangeArr = kVPair.Key.Split(':');
						string strInitCell = strRangeArr[0];
						string strLastCell = strRangeArr[1];
						p_objWorkSheet.get_Range(strInitCell, strLastCell).Formula = kVPair.Value;
					}
					else
						p_objWorkSheet.get_Range(kVPair.Key, m_objMissing).Formula = kVPair.Value;
				}
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}
		}

		/// <summary>
		/// This function reads the workbook.xml_rels file, where it contain the relations to the vba file
		/// sharedstrings file, worksheets and stylesheet
		/// </summary>
		/// <param name="strRelsFilePath"></param>
		private void ReadWorkbook_xml_rels(ref string p_strRelsFilePath)
		{
			string strId = string.Empty;
			string strTargetPath = string.Empty;

			try
			{
				XmlTextReader objReader = new XmlTextReader(p_strRelsFilePath);
				objReader.XmlResolver = null;
				// Cleared first so the map holds only this file's relationships.
				m_dicIdTargetRels.Clear();

				while (objReader.Read())
				{
					if (objReader.Name == "Relationship" && objReader.NodeType != XmlNodeType.EndElement)
					{
						strId = objReader.GetAttribute("Id");
						strTargetPath = objReader.GetAttribute("Target");
						// Every target becomes a full path under xl: "worksheets/sheet1.xml"
						// becomes temp\xl\worksheets\sheet1.xml. A duplicate Id makes Add throw,
						// which ends reading at that point.
						strTargetPath = strTargetPath.Replace("/", "\\");
						strTargetPath = m_strTempPath + "\\xl\\" + strTargetPath;

						m_dicIdTargetRels.Add(strId, strTargetPath);
					}
				}
				objReader.Close();
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}
		}

		/// <summary>
		/// This function reads the .rels file present in the worksheet/_rel/ of the excel folder strcture,
		/// all the references from the worksheet .xml file to all the other files are added to this rels file
		/// </summary>
		/// <param name="strRelsPath"></param>
		private void ReadSheet_Xml_RelsFile(ref string p_strRelsPath)
		{
			XmlTextReader objReader = new XmlTextReader(p_strRelsPath);
			objReader.XmlResolver = null;

			try
			{
				while (objReader.Read())
				{
					if (objReader.Name == "Relationship" && objReader.NodeType != XmlNodeType.EndElement)
					{
						// Targets are stored raw. The caller must have created and cleared
						// m_dicSheetRels first.
						m_dicSheetRels.Add(objReader.GetAttribute("Id"), objReader.GetAttribute("Target"));
					}
				}
				objReader.Close();
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
				objReader.Close();
			}
		}

		/// <summary>
		/// This function reads the strings from the shared strings file and stores it in a dictionary
		/// </summary>
		/// <param name="p_strSharedStrFilePath"></param>
		private void ReadSharedStrings_xml(ref string p_strSharedStrFilePath)
		{
			// Counts si elements, giving each string the zero-based index that cells use in v.
			int iCounter = 0;
			string strSharedStr = string.Empty;
			XmlTextReader objReader = null;
			try
			{

				m_dicSharedStrings.Clear();

				objReader = new XmlTextReader(p_strSharedStrFilePath);
				objReader.XmlResolver = null;

				while (objReader.Read())
				{
					strSharedStr = string.Empty;
					// Every t inside one si is joined, so rich-text runs "Hel" and "lo" become
					// "Hello".
					if (objReader.Name == "si" && objReader.NodeType != XmlNodeType.EndElement)
					{
						do
						{
							// Reads to the closing si tag. ReadElementContentAsString leaves the
							// reader on the node after the t element, which may itself be that
							// closing tag.
							objReader.Read();
							if (objReader.Name == "t")
							{
								strSharedStr = strSharedStr + objReader.ReadElementContentAsString();
							}
						}
						while (objReader.Name != "si");
						m_dicSharedStrings.Add(iCounter.ToString(), strSharedStr);
						iCounter++;
					}
				}
				objReader.Close();
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
				objReader.Close();
			}
		}

		/// <summary>
		/// This function uncompressed the compressed file data. It uses the 3rd party zip dll to decompress the data
		/// Unable to inflate the data using the .Net Inflater convert. So been using the functionality 
		/// those provided by the 3rd party
		/// </summary>
		/// <param name="compressedFileData"></param>
		/// <returns></returns>
		private void DecompressFileData(byte[] p_byteCompressedFileData, ref byte[] p_byteDecompressedFileData,
			int p_intUncompressSize, int p_intCompressedSize)
		{
			try
			{
				// Fills the caller's buffer in place. If the native call throws, the error is
				// logged and the buffer keeps its zero bytes, which are then written out as the
				// part.
				uncompress(p_byteDecompressedFileData, ref p_intUncompressSize, p_byteCompressedFileData, p_intCompressedSize);
			}
			catch (Exception e)
			{
				m_objLogFile.Error("Uncompression of compressed data failed");
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}
		}

		/// <summary>
		/// This function goes back four bytes and read the next four bytes and check whether its the local file header signature or
		/// central file directory signature, if the bytes read is not any of this signature then it goes back 3 bytes and tries to
		/// get the signature
		/// </summary>
		/// <param name="binRead"></param>
		private void GetNextLocalHeaderSignaturePosition(ref BinaryReader p_objBinaryReader)
		{
			int intSig = 0;
			try
			{
				while (p_objBinaryReader.BaseStream.Position < p_objBinaryReader.BaseStream.Length)
				{
					// Tests the 4 bytes at each offset. A match steps back 4 bytes so that
					// ReadFile's loop reads the signature again; otherwise stepping back 3 gives a
					// net advance of one byte.
					intSig = p_objBinaryReader.ReadInt32();

					if ((intSig == 0x04034b50) || (intSig == 0x02014b50))// local file header or central directory file header signature
					{
						p_objBinaryReader.BaseStream.Seek(-4, SeekOrigin.Current);
						break;
					}
					else
						p_objBinaryReader.BaseStream.Seek(-3, SeekOrigin.Current);
				}
			}
			catch (Exception e)
			{
				// Hitting the end of the stream in mid-read throws EndOfStreamException, which is
				// logged here.
				m_objLogFile.Error("Class : XL2007 , Fun : GetNextLocalHeaderSignaturePosition");
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}
		}

		/// <summary>
		/// This function creates the folders and files required for the Excel 2007 type format (.xlsx)
		/// </summary>
		/// <param name="strFileName"></param>
		private void CreateFilesAndFolders(string p_strFileName, string p_strTempPath, ref byte[] p_byteData)
		{
			string strDirPath = p_strTempPath;

			try
			{
				// Creates the extraction root on first use.
				if (!Directory.Exists(p_strTempPath))
				{
					Directory.CreateDirectory(p_strTempPath);
				}
			}
			catch (Exception e)
			{
				m_objLogFile.Error("Could not create directory " + p_strTempPath);
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}

			try
			{
				// Names without "/" are not written out.
				if (p_strFileName.Contains("/"))
				{
					string[] strPath = p_strFileName.Split('/');
					// Segments containing "." are treated as file names and the others as
					// directories, nested in turn. "xl/worksheets/_rels/sheet1.xml.rels" creates
					// temp\xl, temp\xl\worksheets and temp\xl\worksheets\_rels, then writes
					// sheet1.xml.rels there.
					foreach (string s in strPath)
					{
						if (s.Contains("."))
						{
							try
							{
								string strFilePath = Path.Combine(strDirPath, s);
								// A segment such as ".." counts as a file name here, and
								// Path.Combine then points above the root. The check throws, the
								// error is logged, and no file is written.
								if (!IsPathUnderFolder(p_strTempPath, strFilePath))
									throw new IOException("Path lies outside the extraction folder: " + strFilePath);
								// FileMode.Create replaces an existing file of the same name.
								FileStream fStream = new FileStream(strFilePath, FileMode.Create);
								fStream.Write(p_byteData, 0, p_byteData.Length);
								fStream.Close();
							}
							catch (Exception e)
							{
								m_objLogFile.Error("Could not create file " + s);
								m_objLogFile.Error(e.Message);
								m_objLogFile.Error(e.StackTrace);
							}
						}
						else
						{
							try
							{
								strDirPath = Path.Combine(strDirPath, s);
								// Each directory step is checked against the root before it is
								// created.
								if (!IsPathUnderFolder(p_strTempPath, strDirPath))
									throw new IOException("Path lies outside the extraction folder: " + strDirPath);
								Directory.CreateDirectory(strDirPath);
							}
							catch (Exception e)
							{
								m_objLogFile.Error("Could not create directory " + strDirPath);
								m_objLogFile.Error(e.Message);
								m_objLogFile.Error(e.StackTrace);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				m_objLogFile.Error(e.Message);
				m_objLogFile.Error(e.StackTrace);
			}
		}

		private static bool IsPathUnderFolder(string p_strBaseDir, string p_strPath)
		{
			char[] arrSeps = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
			// Both paths are normalized to full form ending in exactly one separator, so "C:\tmp\"
			// is not a prefix of "C:\tmp2\x\". The root itself passes, and an empty root means the
			// current directory.
			string strBase = Path.GetFullPath(string.IsNullOrEmpty(p_strBaseDir) ? "." : p_strBaseDir).TrimEnd(arrSeps) + Path.DirectorySeparatorChar;
			string strFull = Path.GetFullPath(p_strPath).TrimEnd(arrSeps) + Path.DirectorySeparatorChar;
			// Case-insensitive, since the prefix test compares whole path text.
			return strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
		}
		#endregion //Member functions
	}
}
