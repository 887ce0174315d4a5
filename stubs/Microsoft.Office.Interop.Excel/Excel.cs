// Stand-in for Excel automation (Microsoft.Office.Interop.Excel and Microsoft.Office.Core),
// which can't run on this machine. Excel is a host program and is not rebuilt: this holds only
// the types, members and enum names that XL2007 uses, each doing the least that lets XL2007 run
// through it. Objects keep what they are given; nothing is drawn, calculated or written to disk.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoFalse, msoTrue }
}

namespace Microsoft.Office.Interop.Excel
{
    public enum XlChartType
    {
        xl3DArea, xl3DAreaStacked, xl3DAreaStacked100, xl3DBarClustered, xl3DBarStacked, xl3DBarStacked100,
        xl3DColumn, xl3DColumnClustered, xl3DColumnStacked, xl3DColumnStacked100, xl3DLine, xl3DPie,
        xl3DPieExploded, xlArea, xlAreaStacked, xlAreaStacked100, xlBarClustered, xlBarOfPie, xlBarStacked,
        xlBarStacked100, xlBubble, xlBubble3DEffect,
        xlColumnClustered, xlColumnStacked, xlColumnStacked100, xlConeBarClustered, xlConeBarStacked,
        xlConeBarStacked100, xlConeCol, xlConeColClustered, xlConeColStacked, xlConeColStacked100,
        xlCylinderBarClustered, xlCylinderBarStacked, xlCylinderBarStacked100, xlCylinderCol,
        xlCylinderColClustered, xlCylinderColStacked, xlCylinderColStacked100, xlDoughnut, xlDoughnutExploded,
        xlLine, xlLineMarkers, xlLineMarkersStacked, xlLineMarkersStacked100, xlLineStacked, xlLineStacked100,
        xlPie, xlPieExploded, xlPieOfPie, xlPyramidBarClustered, xlPyramidBarStacked, xlPyramidBarStacked100,
        xlPyramidCol, xlPyramidColClustered, xlPyramidColStacked, xlPyramidColStacked100, xlRadar,
        xlRadarFilled, xlRadarMarkers, xlStockHLC, xlSurface, xlSurfaceTopView, xlSurfaceTopViewWireframe,
        xlSurfaceWireframe, xlXYScatter, xlXYScatterLines, xlXYScatterLinesNoMarkers, xlXYScatterSmooth,
        xlXYScatterSmoothNoMarkers
    }
    public enum XlAxisType { xlCategory, xlValue }
    public enum XlAxisGroup { xlPrimary }
    public enum XlFileFormat { xlOpenXMLWorkbook }
    public enum XlSaveAsAccessMode { xlExclusive }
    public enum XlListObjectSourceType { xlSrcRange }
    public enum XlYesNoGuess { xlYes }

    public class Application
    {
        public Workbooks Workbooks = new Workbooks();
        /// <summary>
        /// Quit does nothing here, while Excel closes its application.
        /// </summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        /// <summary>A new workbook starts with one sheet.</summary>
        public Workbook Add(object Template)
        {
            Workbook objBook = new Workbook();
            objBook.Sheets.Add(null, null, null, null);
            return objBook;
        }
    }

    public class Workbook
    {
        public Sheets Sheets = new Sheets();
        public Sheets Worksheets { get { return Sheets; } }
        public Names Names = new Names();
        public object FileName;

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, object AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            FileName = Filename;
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> m_lstSheets = new List<Worksheet>();

        public int Count { get { return m_lstSheets.Count; } }

        /// <summary>Sheets are numbered from 1.</summary>
        public object this[object Index] { get { return m_lstSheets[Convert.ToInt32(Index) - 1]; } }

        /// <summary>Adds a sheet after the given one, or at the end.</summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            Worksheet objSheet = new Worksheet(this, "Sheet" + (m_lstSheets.Count + 1));
            int intAfter = m_lstSheets.IndexOf(After as Worksheet);
            // Before and Count are ignored, and the new sheet goes after After or at the end.
            // Excel places it before Before, or before the active sheet when neither is given, and
            // adds Count sheets.
            m_lstSheets.Insert(intAfter < 0 ? m_lstSheets.Count : intAfter + 1, objSheet);
            return objSheet;
        }
    }

    public class Names
    {
        public readonly Dictionary<object, object> RefersTo = new Dictionary<object, object>();

        public object Add(object Name, object RefersTo, object Visible, object MacroType, object ShortcutKey,
            object Category, object NameLocal, object RefersToLocal, object CategoryLocal,
            object RefersToR1C1, object RefersToR1C1Local)
        {
            this.RefersTo[Name] = RefersTo;
            return Name;
        }
    }

    public class Worksheet
    {
        private readonly Sheets m_objSheets;
        private readonly ChartObjects m_objChartObjects = new ChartObjects();
        public Shapes Shapes = new Shapes();
        public ListObjects ListObjects = new ListObjects();
        public string BackgroundPicture;

        internal Worksheet(Sheets p_objSheets, string p_strName)
        {
            m_objSheets = p_objSheets;
            Name = p_strName;
        }

        public string Name { get; set; }

        public void Delete() { m_objSheets.m_lstSheets.Remove(this); }

        /// <summary>
        /// Index is ignored and the whole collection is returned, while Excel returns the single
        /// chart object that Index names.
        /// </summary>
        public object ChartObjects(object Index) { return m_objChartObjects; }

        /// <summary>
        /// Cell2 is ignored and the range is Cell1 alone, while Excel gives the range spanning both
        /// cells.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2) { return new Range(Convert.ToString(Cell1)); }

        public void SetBackgroundPicture(string Filename) { BackgroundPicture = Filename; }
    }

    public class Range
    {
        /// <summary>Row and column come from the address's first cell, such as AB12 or $B$3.</summary>
        public Range(string p_strAddress)
        {
            foreach (char c in p_strAddress.Split(':')[0].ToUpperInvariant())
            {
                if (c >= 'A' && c <= 'Z')
                    Column = Column * 26 + (c - 'A' + 1);
                else if (c >= '0' && c <= '9')
                    Row = Row * 10 + (c - '0');
            }
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public object Formula { get; set; }
        public object FormulaR1C1 { get; set; }
        public object Hidden { get; set; }
        public bool Merged { get; private set; }
        public Range EntireRow { get { return this; } }

        /// <summary>
        /// Only a flag is set and no cells are joined, unlike Excel.
        /// </summary>
        public void Merge(object Across) { Merged = true; }
        public object Select() { return true; }
    }

    public class ChartObjects
    {
        public readonly List<ChartObject> Items = new List<ChartObject>();

        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            ChartObject objChart = new ChartObject();
            Items.Add(objChart);
            return objChart;
        }
    }

    public class ChartObject
    {
        public Chart Chart = new Chart();
    }

    public class Chart
    {
        private readonly Dictionary<string, Axis> m_dicAxes = new Dictionary<string, Axis>();
        public XlChartType ChartType { get; set; }
        public Range SourceData;

        public object Axes(object Type, object AxisGroup)
        {
            string strKey = Type + "/" + AxisGroup;
            if (!m_dicAxes.ContainsKey(strKey))
                m_dicAxes[strKey] = new Axis();
            return m_dicAxes[strKey];
        }

        public void SetSourceData(Range Source, object PlotBy) { SourceData = Source; }
    }

    public class Axis
    {
        public int TickMarkSpacing { get; set; }
        public int TickLabelSpacing { get; set; }
        public bool ReversePlotOrder { get; set; }
        public double MaximumScale { get; set; }
        public double MinimumScale { get; set; }
        public double MajorUnit { get; set; }
        public double MinorUnit { get; set; }
        public double LogBase { get; set; }
    }

    public class Shapes
    {
        public readonly List<string> Pictures = new List<string>();

        public object AddPicture(string Filename, Microsoft.Office.Core.MsoTriState LinkToFile,
            Microsoft.Office.Core.MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            Pictures.Add(Filename);
            return Filename;
        }
    }

    public class ListObjects
    {
        public readonly List<ListObject> Items = new List<ListObject>();

        public ListObject Add(XlListObjectSourceType SourceType, object Source, object LinkSource,
            XlYesNoGuess XlListObjectHasHeaders, object Destination)
        {
            ListObject objList = new ListObject();
            Items.Add(objList);
            return objList;
        }
    }

    public class ListObject
    {
        public string Name { get; set; }
        public object TableStyle { get; set; }
    }
}
