// Stand-in for the DevExpress spreadsheet API, written for this program; not DevExpress code.
// The workbook model: worksheets, cells, values and formats. SpreadsheetControl.cs draws it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Spreadsheet
{
    public interface IWorkbook
    {
        WorksheetCollection Worksheets { get; }
        StyleCollection Styles { get; }
        void BeginUpdate();
        void EndUpdate();
    }

    /// <summary>
    /// The workbook behind a SpreadsheetControl. It starts with one active sheet "Sheet1".
    /// Changed fires after each change made outside BeginUpdate/EndUpdate, and at the outermost
    /// EndUpdate.
    /// </summary>
    public class Workbook : IWorkbook
    {
        private int updateDepth;

        public Workbook()
        {
            Worksheets = new WorksheetCollection(this);
            Styles = new StyleCollection(this);
            Worksheets.Add("Sheet1");
        }

        public WorksheetCollection Worksheets { get; }
        public StyleCollection Styles { get; }
        public event EventHandler Changed;

        public void BeginUpdate() { updateDepth++; }

        public void EndUpdate()
        {
            if (updateDepth > 0) updateDepth--;
            if (updateDepth == 0) Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void NotifyChanged()
        {
            if (updateDepth == 0) Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class WorksheetCollection
    {
        private readonly Workbook book;
        private readonly List<Worksheet> sheets = new List<Worksheet>();
        private Worksheet active;

        internal WorksheetCollection(Workbook book) { this.book = book; }

        /// <summary>The sheet with this name (case-insensitive), or null.</summary>
        public Worksheet this[string name] =>
            sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        public Worksheet ActiveWorksheet
        {
            get => active;
            set
            {
                if (value == null || !sheets.Contains(value)) throw new ArgumentException("The worksheet does not belong to this workbook.");
                active = value;
                book.NotifyChanged();
            }
        }

        public Worksheet Add(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("A worksheet needs a name.");
            if (this[name] != null) throw new ArgumentException("A worksheet named '" + name + "' already exists.");
            var ws = new Worksheet(book, name);
            sheets.Add(ws);
            if (active == null) active = ws;
            book.NotifyChanged();
            return ws;
        }
    }

    public class StyleCollection
    {
        private readonly Workbook book;
        private readonly Dictionary<string, Style> styles = new Dictionary<string, Style>(StringComparer.OrdinalIgnoreCase);

        internal StyleCollection(Workbook book) { this.book = book; }

        /// <summary>The style with this name, or null.</summary>
        public Style this[string name] => name != null && styles.TryGetValue(name, out var s) ? s : null;

        public Style Add(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("A style needs a name.");
            if (styles.ContainsKey(name)) throw new ArgumentException("A style named '" + name + "' already exists.");
            var style = new Style(book, name);
            styles.Add(name, style);
            return style;
        }
    }

    /// <summary>A named format. Assigned to a range, its font settings apply to that range.</summary>
    public class Style
    {
        internal readonly Format Format = new Format();
        private readonly Workbook book;

        internal Style(Workbook book, string name) { this.book = book; Name = name; }

        public string Name { get; }

        public SpreadsheetFont Font =>
            new SpreadsheetFont(() => Look.Resolve(Format), set => { set(Format); book.NotifyChanged(); });
    }

    public enum BorderLineStyle { None, Thin }

    /// <summary>A cell's value: empty, text or a number. An empty cell holds CellValue.Empty, never null.</summary>
    public class CellValue
    {
        public static readonly CellValue Empty = new CellValue(null);
        private readonly object data; // null, string or double

        private CellValue(object data) { this.data = data; }

        public bool IsEmpty => data == null;
        public bool IsNumeric => data is double;
        public double NumericValue => data is double d ? d : 0;

        public override string ToString() => data is double d ? d.ToString() : (string)data ?? "";

        public static implicit operator CellValue(string text) => string.IsNullOrEmpty(text) ? Empty : new CellValue(text);
        public static implicit operator CellValue(double number) => new CellValue(number);
        public static implicit operator CellValue(int number) => new CellValue((double)number);
    }

    /// <summary>Formatting stored on a cell, row, column, sheet or style. Null means "not set here".</summary>
    internal sealed class Format
    {
        public bool? Bold;
        public Color? FontColor;
        public Color? Fill;
        public BorderLineStyle? Border;
        public Color BorderColor;
        public Style Style;

        public bool IsEmpty => Bold == null && FontColor == null && Fill == null && Border == null && Style == null;
    }

    /// <summary>The effective formatting of one cell after cell, row, column and sheet formats are combined.</summary>
    internal struct Look
    {
        public bool Bold;
        public Color FontColor; // Color.Empty: default (black)
        public Color Fill;      // Color.Empty: no fill
        public BorderLineStyle Border;
        public Color BorderColor;
        public Style Style;

        /// <summary>Per property, the first format in the chain that sets it wins (a format's style counts right after it).</summary>
        public static Look Resolve(params Format[] chain)
        {
            var look = new Look();
            bool? bold = null; Color? fontColor = null, fill = null; BorderLineStyle? border = null;
            foreach (var f in chain)
            {
                if (f == null) continue;
                var s = f.Style?.Format;
                bold = bold ?? f.Bold ?? s?.Bold;
                fontColor = fontColor ?? f.FontColor ?? s?.FontColor;
                fill = fill ?? f.Fill ?? s?.Fill;
                if (border == null && f.Border != null) { border = f.Border; look.BorderColor = f.BorderColor; }
                look.Style = look.Style ?? f.Style;
            }
            look.Bold = bold ?? false;
            look.FontColor = fontColor ?? Color.Empty;
            look.Fill = fill ?? Color.Empty;
            look.Border = border ?? BorderLineStyle.None;
            return look;
        }
    }

    public class SpreadsheetFont
    {
        private readonly Func<Look> read;
        private readonly Action<Action<Format>> write;

        internal SpreadsheetFont(Func<Look> read, Action<Action<Format>> write) { this.read = read; this.write = write; }

        public bool Bold { get => read().Bold; set => write(f => f.Bold = value); }
        public Color Color { get => read().FontColor; set => write(f => f.FontColor = value); }
    }

    public class Fill
    {
        private readonly CellRange range;
        internal Fill(CellRange range) { this.range = range; }

        public Color BackgroundColor
        {
            get => range.Sheet.GetLook(range.TopRowIndex, range.LeftColumnIndex).Fill;
            set => range.Sheet.Apply(range, f => f.Fill = value);
        }
    }

    public class Borders
    {
        private readonly CellRange range;
        internal Borders(CellRange range) { this.range = range; }

        /// <summary>Gives every cell of the range a border on all four sides (None removes them).</summary>
        public void SetAllBorders(Color color, BorderLineStyle style) =>
            range.Sheet.Apply(range, f => { f.Border = style; f.BorderColor = color; });
    }

    /// <summary>A rectangle of cells on one worksheet. Whole rows, whole columns and the whole sheet are ranges too.</summary>
    public class CellRange
    {
        internal readonly Worksheet Sheet;

        internal CellRange(Worksheet sheet, int top, int left, int bottom, int right)
        {
            if (top < 0 || left < 0 || bottom > Worksheet.MaxRow || right > Worksheet.MaxColumn || top > bottom || left > right)
                throw new ArgumentOutOfRangeException(nameof(top), "The range lies outside the worksheet.");
            Sheet = sheet;
            TopRowIndex = top; LeftColumnIndex = left; BottomRowIndex = bottom; RightColumnIndex = right;
        }

        public int TopRowIndex { get; }
        public int BottomRowIndex { get; }
        public int LeftColumnIndex { get; }
        public int RightColumnIndex { get; }

        internal int ColumnCount => RightColumnIndex - LeftColumnIndex + 1;
        internal bool IsWholeRows => LeftColumnIndex == 0 && RightColumnIndex == Worksheet.MaxColumn;
        internal bool IsWholeColumns => TopRowIndex == 0 && BottomRowIndex == Worksheet.MaxRow;

        internal bool Contains(int row, int col) =>
            row >= TopRowIndex && row <= BottomRowIndex && col >= LeftColumnIndex && col <= RightColumnIndex;

        /// <summary>The cell at this position, counted row by row. For a Row it is the column index.</summary>
        public Cell this[int position]
        {
            get
            {
                long count = (long)ColumnCount * (BottomRowIndex - TopRowIndex + 1);
                if (position < 0 || position >= count) throw new ArgumentOutOfRangeException(nameof(position));
                return new Cell(Sheet, TopRowIndex + position / ColumnCount, LeftColumnIndex + position % ColumnCount);
            }
        }

        /// <summary>A sub-range in A1 notation relative to this range, e.g. "A:D" or "B2:C3".</summary>
        public CellRange this[string reference] => Sheet.ParseRange(reference, this);

        /// <summary>Removes values and formats; widths and hidden columns stay.</summary>
        public void Clear() => Sheet.ClearRange(this);

        public SpreadsheetFont Font =>
            new SpreadsheetFont(() => Sheet.GetLook(TopRowIndex, LeftColumnIndex), set => Sheet.Apply(this, set));

        public Fill Fill => new Fill(this);

        public Color FillColor { get => Fill.BackgroundColor; set => Fill.BackgroundColor = value; }

        public Borders Borders => new Borders(this);

        public Style Style
        {
            get => Sheet.GetLook(TopRowIndex, LeftColumnIndex).Style;
            set => Sheet.Apply(this, f => f.Style = value);
        }

        public override string ToString() =>
            Worksheet.ColumnName(LeftColumnIndex) + (TopRowIndex + 1) + ":" + Worksheet.ColumnName(RightColumnIndex) + (BottomRowIndex + 1);
    }

    public class Row : CellRange
    {
        internal Row(Worksheet sheet, int row) : base(sheet, row, 0, row, Worksheet.MaxColumn) { }
    }

    public class Column : CellRange
    {
        internal Column(Worksheet sheet, int col) : base(sheet, 0, col, Worksheet.MaxRow, col) { }

        public bool Visible
        {
            get => !Sheet.HiddenColumns.Contains(LeftColumnIndex);
            set
            {
                if (value) Sheet.HiddenColumns.Remove(LeftColumnIndex); else Sheet.HiddenColumns.Add(LeftColumnIndex);
                Sheet.Book.NotifyChanged();
            }
        }

        /// <summary>Width in documents (1/300 inch each, so 300 is 96 px at 96 dpi); unset columns use DefaultColumnWidth.</summary>
        public double Width
        {
            get => Sheet.ColumnWidths.TryGetValue(LeftColumnIndex, out var w) ? w : Sheet.DefaultColumnWidth;
            set { Sheet.ColumnWidths[LeftColumnIndex] = Math.Max(0, value); Sheet.Book.NotifyChanged(); }
        }
    }

    public class Cell : CellRange
    {
        internal Cell(Worksheet sheet, int row, int col) : base(sheet, row, col, row, col) { }

        public int RowIndex => TopRowIndex;
        public int ColumnIndex => LeftColumnIndex;

        /// <summary>Never null: an empty cell gives CellValue.Empty. Setting null or "" empties the cell.</summary>
        public CellValue Value
        {
            get => Sheet.GetValue(RowIndex, ColumnIndex);
            set => Sheet.SetValue(RowIndex, ColumnIndex, value);
        }

        public string DisplayText => Value.ToString();
    }

    public class RowCollection
    {
        private readonly Worksheet sheet;
        internal RowCollection(Worksheet sheet) { this.sheet = sheet; }

        public Row this[int index]
        {
            get
            {
                if (index < 0 || index > Worksheet.MaxRow) throw new ArgumentOutOfRangeException(nameof(index));
                return new Row(sheet, index);
            }
        }
    }

    public class ColumnCollection
    {
        private readonly Worksheet sheet;
        internal ColumnCollection(Worksheet sheet) { this.sheet = sheet; }

        public Column this[int index]
        {
            get
            {
                if (index < 0 || index > Worksheet.MaxColumn) throw new ArgumentOutOfRangeException(nameof(index));
                return new Column(sheet, index);
            }
        }
    }

    public class Worksheet
    {
        internal const int MaxRow = 1048575, MaxColumn = 16383;

        internal readonly Workbook Book;
        private readonly Dictionary<(int, int), CellValue> values = new Dictionary<(int, int), CellValue>();
        private readonly Dictionary<(int, int), Format> cellFormats = new Dictionary<(int, int), Format>();
        private readonly Dictionary<int, Format> rowFormats = new Dictionary<int, Format>();
        private readonly Dictionary<int, Format> columnFormats = new Dictionary<int, Format>();
        private Format sheetFormat = new Format();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly HashSet<int> HiddenColumns = new HashSet<int>();
        private double defaultColumnWidth = 300;
        private CellRange selection;

        // View state used by SpreadsheetControl.
        internal int FrozenRowCount;   // rows 0..FrozenRowCount-1 stay at the top
        internal int ScrollRow;        // first scrolled row shown below the frozen ones
        internal int ScrollColumn;     // first column shown
        internal int ActiveRow, ActiveColumn;

        internal Worksheet(Workbook book, string name)
        {
            Book = book;
            Name = name;
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
            selection = new Cell(this, 0, 0);
        }

        public string Name { get; }
        public RowCollection Rows { get; }
        public ColumnCollection Columns { get; }
        public CellRange Cells => new CellRange(this, 0, 0, MaxRow, MaxColumn);
        public Cell this[int row, int col] => new Cell(this, row, col);

        public double DefaultColumnWidth
        {
            get => defaultColumnWidth;
            set { defaultColumnWidth = Math.Max(0, value); Book.NotifyChanged(); }
        }

        /// <summary>Keeps rows 0..rowOffset at the top while scrolling; FreezeRows(0) freezes the first row.</summary>
        public void FreezeRows(int rowOffset)
        {
            FrozenRowCount = Math.Max(0, Math.Min(rowOffset + 1, MaxRow));
            Book.NotifyChanged();
        }

        /// <summary>
        /// From A1 to the furthest cell with a value or a cell/row format. A blank sheet gives A1.
        /// </summary>
        public CellRange GetUsedRange()
        {
            int maxRow = 0, maxCol = 0;
            foreach (var key in values.Keys) { maxRow = Math.Max(maxRow, key.Item1); maxCol = Math.Max(maxCol, key.Item2); }
            foreach (var kv in cellFormats)
                if (!kv.Value.IsEmpty) { maxRow = Math.Max(maxRow, kv.Key.Item1); maxCol = Math.Max(maxCol, kv.Key.Item2); }
            foreach (var kv in rowFormats)
                if (!kv.Value.IsEmpty) maxRow = Math.Max(maxRow, kv.Key);
            return new CellRange(this, 0, 0, maxRow, maxCol);
        }

        /// <summary>
        /// Setting it selects the range. The active cell stays if it lies inside the range,
        /// otherwise it moves to the range's top-left visible cell.
        /// </summary>
        public CellRange Selection
        {
            get => selection;
            set
            {
                if (value == null) return;
                int row = ActiveRow, col = ActiveColumn;
                if (!value.Contains(row, col))
                {
                    row = value.TopRowIndex;
                    col = value.LeftColumnIndex;
                    while (HiddenColumns.Contains(col) && col < value.RightColumnIndex) col++;
                }
                Select(value, row, col);
            }
        }

        public IList<CellRange> GetSelectedRanges() => new List<CellRange> { selection };

        internal void Select(CellRange range, int activeRow, int activeCol)
        {
            if (range.Sheet != this) throw new ArgumentException("The range belongs to another worksheet.");
            selection = range;
            ActiveRow = activeRow;
            ActiveColumn = activeCol;
            Book.NotifyChanged();
        }

        internal CellValue GetValue(int row, int col) =>
            values.TryGetValue((row, col), out var v) ? v : CellValue.Empty;

        internal void SetValue(int row, int col, CellValue value)
        {
            if (value == null || value.IsEmpty) values.Remove((row, col));
            else values[(row, col)] = value;
            Book.NotifyChanged();
        }

        internal int ColumnPixelWidth(int col)
        {
            if (HiddenColumns.Contains(col)) return 0;
            double w = ColumnWidths.TryGetValue(col, out var cw) ? cw : defaultColumnWidth;
            return (int)Math.Round(w * ScreenDpi / 300);
        }

        private static float screenDpi;

        /// <summary>The screen's horizontal resolution in dots per inch, read once.</summary>
        private static float ScreenDpi
        {
            get
            {
                if (screenDpi <= 0) using (var g = Graphics.FromHwnd(IntPtr.Zero)) screenDpi = g.DpiX;
                return screenDpi;
            }
        }

        internal Look GetLook(int row, int col)
        {
            cellFormats.TryGetValue((row, col), out var cf);
            rowFormats.TryGetValue(row, out var rf);
            columnFormats.TryGetValue(col, out var colf);
            return Look.Resolve(cf, rf, colf, sheetFormat);
        }

        private static Format GetOrAdd<TKey>(Dictionary<TKey, Format> map, TKey key)
        {
            if (!map.TryGetValue(key, out var f)) map[key] = f = new Format();
            return f;
        }

        /// <summary>
        /// Applies a format change to a range. Like Excel, the change also overrides the same
        /// property on narrower formats already inside the range, so the latest change wins.
        /// </summary>
        internal void Apply(CellRange r, Action<Format> set)
        {
            if (r.Sheet != this) throw new ArgumentException("The range belongs to another worksheet.");
            if (r.IsWholeRows && r.IsWholeColumns)
            {
                set(sheetFormat);
                foreach (var f in rowFormats.Values) set(f);
                foreach (var f in columnFormats.Values) set(f);
                foreach (var f in cellFormats.Values) set(f);
            }
            else if (r.IsWholeRows)
            {
                for (int row = r.TopRowIndex; row <= r.BottomRowIndex; row++) set(GetOrAdd(rowFormats, row));
                foreach (var kv in cellFormats) if (r.Contains(kv.Key.Item1, kv.Key.Item2)) set(kv.Value);
            }
            else if (r.IsWholeColumns)
            {
                for (int col = r.LeftColumnIndex; col <= r.RightColumnIndex; col++) set(GetOrAdd(columnFormats, col));
                foreach (var kv in cellFormats) if (r.Contains(kv.Key.Item1, kv.Key.Item2)) set(kv.Value);
                // Row formats outrank column formats, so cells where a formatted row crosses get their own.
                foreach (int row in rowFormats.Keys.ToList())
                    for (int col = r.LeftColumnIndex; col <= r.RightColumnIndex; col++) set(GetOrAdd(cellFormats, (row, col)));
            }
            else
            {
                for (int row = r.TopRowIndex; row <= r.BottomRowIndex; row++)
                    for (int col = r.LeftColumnIndex; col <= r.RightColumnIndex; col++)
                        set(GetOrAdd(cellFormats, (row, col)));
            }
            Book.NotifyChanged();
        }

        /// <summary>
        /// Removes values and formats inside the range, including formats of whole rows/columns it
        /// covers. A range from A1 that covers the used range (e.g. GetUsedRange()) blanks the sheet,
        /// sheet-wide and column formats included. Widths, hidden columns and frozen rows stay.
        /// </summary>
        internal void ClearRange(CellRange r)
        {
            var used = GetUsedRange();
            if (r.TopRowIndex == 0 && r.LeftColumnIndex == 0 &&
                r.BottomRowIndex >= used.BottomRowIndex && r.RightColumnIndex >= used.RightColumnIndex)
            {
                values.Clear(); cellFormats.Clear(); rowFormats.Clear(); columnFormats.Clear();
                sheetFormat = new Format();
            }
            else
            {
                foreach (var key in values.Keys.Where(k => r.Contains(k.Item1, k.Item2)).ToList()) values.Remove(key);
                foreach (var key in cellFormats.Keys.Where(k => r.Contains(k.Item1, k.Item2)).ToList()) cellFormats.Remove(key);
                if (r.IsWholeRows)
                    foreach (int row in rowFormats.Keys.Where(k => k >= r.TopRowIndex && k <= r.BottomRowIndex).ToList()) rowFormats.Remove(row);
                if (r.IsWholeColumns)
                    foreach (int col in columnFormats.Keys.Where(k => k >= r.LeftColumnIndex && k <= r.RightColumnIndex).ToList()) columnFormats.Remove(col);
            }
            Book.NotifyChanged();
        }

        /// <summary>Empties the values of a range, keeping formats (the Delete key).</summary>
        internal void ClearValues(CellRange r)
        {
            foreach (var key in values.Keys.Where(k => r.Contains(k.Item1, k.Item2)).ToList()) values.Remove(key);
            Book.NotifyChanged();
        }

        /// <summary>Non-empty cells of the selection: how many, and the count and sum of the numbers.</summary>
        internal void SummarizeSelection(out int count, out int numbers, out double sum)
        {
            count = 0; numbers = 0; sum = 0;
            foreach (var kv in values)
            {
                if (!selection.Contains(kv.Key.Item1, kv.Key.Item2)) continue;
                count++;
                if (kv.Value.IsNumeric) { numbers++; sum += kv.Value.NumericValue; }
            }
        }

        /// <summary>The used range as CSV, one line per row, using each cell's DisplayText.</summary>
        internal string ToCsv()
        {
            var used = GetUsedRange();
            var sb = new StringBuilder();
            for (int row = 0; row <= used.BottomRowIndex; row++)
            {
                for (int col = 0; col <= used.RightColumnIndex; col++)
                {
                    if (col > 0) sb.Append(',');
                    string text = GetValue(row, col).ToString();
                    if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0) text = "\"" + text.Replace("\"", "\"\"") + "\"";
                    sb.Append(text);
                }
                sb.Append("\r\n");
            }
            return sb.ToString();
        }

        internal static string ColumnName(int col)
        {
            string name = "";
            for (col++; col > 0; col = (col - 1) / 26) name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }

        /// <summary>Parses "A:D", "B", "A1:C3", "2:4" relative to the given range.</summary>
        internal CellRange ParseRange(string reference, CellRange within)
        {
            if (string.IsNullOrWhiteSpace(reference)) throw new ArgumentException("Empty range reference.");
            string[] parts = reference.Trim().Split(':');
            if (parts.Length > 2) throw new ArgumentException("Bad range reference: " + reference);
            ParsePart(parts[0], reference, out int c1, out int r1);
            int c2 = c1, r2 = r1;
            if (parts.Length == 2) ParsePart(parts[1], reference, out c2, out r2);
            int top = r1 >= 0 ? within.TopRowIndex + r1 : within.TopRowIndex;
            int bottom = r2 >= 0 ? within.TopRowIndex + r2 : within.BottomRowIndex;
            int left = c1 >= 0 ? within.LeftColumnIndex + c1 : within.LeftColumnIndex;
            int right = c2 >= 0 ? within.LeftColumnIndex + c2 : within.RightColumnIndex;
            if (bottom > within.BottomRowIndex || right > within.RightColumnIndex)
                throw new ArgumentOutOfRangeException(nameof(reference), "The reference lies outside the range.");
            return new CellRange(this, Math.Min(top, bottom), Math.Min(left, right), Math.Max(top, bottom), Math.Max(left, right));
        }

        // Column and row come back zero-based, or -1 when the part leaves them out.
        private static void ParsePart(string part, string reference, out int col, out int row)
        {
            part = part.Trim().Replace("$", "").ToUpperInvariant();
            int i = 0;
            col = -1; row = -1;
            while (i < part.Length && part[i] >= 'A' && part[i] <= 'Z') { col = (col + 1) * 26 + (part[i] - 'A'); i++; }
            if (i < part.Length)
            {
                if (!int.TryParse(part.Substring(i), NumberStyles.None, CultureInfo.InvariantCulture, out int n) || n < 1)
                    throw new ArgumentException("Bad range reference: " + reference);
                row = n - 1;
            }
            if (col < 0 && row < 0) throw new ArgumentException("Bad range reference: " + reference);
        }
    }
}
