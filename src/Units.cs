/*
 * Keeps a two-level list of units of measure in memory. Three-character IDs are categories, and
 * six-character IDs are members whose first three characters name their category. Every method
 * works on the one static list: xDeserialize loads it from Units.XML and seeds defaults when it is
 * empty, and the methods that change it save it back through xSerialize. UI helpers build a
 * TreeView and a "Units" worksheet from the list, and add, rename or delete entries using text
 * boxes and the selected node. The list can also be rebuilt from the edited sheet or a CSV file,
 * and exported back to CSV.
 */
using CQBClasses;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Serialization;
namespace DaldaDex
{
    public class Units
    {
        /// <summary>
        /// Shared store for every method here. xDeserialize and xSaveSpSh replace it, while
        /// xReadFromFile and AddRange with xClear empty it in place.
        /// </summary>
        static List<Unit> mLst = new List<Unit>();
        internal static void xSerialize()
        {
            // A failed save is shown in a message.
            try
            {
                // The folder name is joined directly to "Units.XML", so the path is whatever
                // BaseVar.DataFolderName holds followed immediately by the file name.
                string xFileName = BaseVar.DataFolderName + "Units.XML";
                BaseFunctions.xXmlSerialize(mLst, xFileName);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        public static void xDeserialize()
        {
            try
            {
                string xFileName = BaseVar.DataFolderName + "Units.XML";
                // If the call or the cast throws, the assignment never happens and mLst keeps its
                // previous contents.
                mLst = (List<Unit>)BaseFunctions.xXmlDeserialize(mLst, xFileName);
                if (mLst == null)
                {
                    mLst = new List<Unit>();
                }
                if (mLst.Count == 0)
                {
                    // xLoadDefault saves once it has seeded the list, so a missing or empty file
                    // is written back as the default set.
                    xLoadDefault();
                }
            }
            catch (Exception ex)
            {
                // xXmlDeserialize has kept the unreadable file as Units.XML.bad.
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// A Unit whose xID is null makes the search throw, and the result is then an empty string.
        /// After "999" the result would be "1000", a four-character ID that the length checks
        /// elsewhere treat as neither category nor member.
        /// </summary>
        static string xGetNewID3()
        {
            try
            {
                // Takes the numeric maximum plus one, e.g. categories 100 to 131 give "132"; with
                // no numeric categories the result is "101". Non-numeric three-character IDs, which
                // the sheet and the file import let in, are passed over.
                var xLst3 = mLst.FindAll(p => p.xID.Length == 3 && p.xID.All(char.IsDigit)).OrderByDescending(p => Convert.ToInt32(p.xID)).ToList();
                if (xLst3.Count == 0) { return "101"; }
                return Convert.ToString(Convert.ToInt32(xLst3[0].xID) + 1);
            }
            catch { return ""; }
        }
        public static string xGetNewID6(string xID3)
        {
            try
            {
                // All IDs here are six digits sharing a prefix, so string order matches numeric
                // order. For example, "103" with units up to "103105" gives "103106". Non-numeric
                // IDs are passed over.
                var xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xID3 && p.xID.All(char.IsDigit)).OrderByDescending(p => p.xID).ToList();
                // A category with no members yet starts at prefix plus "101", e.g. "121" gives
                // "121101".
                if (xLst6.Count == 0) { return xID3 + "101"; }
                return Convert.ToString(Convert.ToInt32(xLst6[0].xID) + 1);
            }
            catch { return ""; }
        }
        /// <summary>
        /// Takes one more than the highest xSeqNo across categories and members together. An empty
        /// list gives 1, and any exception gives 0. With the default set the highest value is 131,
        /// so the next is 132.
        /// </summary>
        static int xGetNewSeqNo()
        {
            try
            {
                if (mLst.Count == 0) { return 1; }
                var xLst = mLst.OrderByDescending(p => p.xSeqNo).ToList();
                if (xLst.Count == 0) { return 1; }
                return xLst[0].xSeqNo + 1;
            }
            catch { return 0; }
        }
        public static List<Unit> xGetList()
        {
            try
            {
                // Returns a new list, but it holds the same Unit objects as the store, so changing
                // an item changes the stored unit. OrderBy is stable, so equal xSeqNo values keep
                // their stored order.
                return mLst.OrderBy(p => p.xSeqNo).ToList();
            }
            catch { return new List<Unit>(); }
        }
        public static List<Unit> xGetList3()
        {
            try
            {
                // Categories only, ordered by xSeqNo rather than by ID.
                return mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xSeqNo).ToList();
            }
            catch { return new List<Unit>(); }
        }
        /// <summary>
        /// Never returns null. A missing ID gives a fresh Unit() from the parameterless
        /// constructor, so use the out overload or IDExists to tell a miss from a hit.
        /// </summary>
        public static Unit xGetByID(string xID)
        {
            try
            {
                Unit xUnit = mLst.Find(p => p.xID == xID);
                if (xUnit == null) { return new Unit(); }
                return xUnit;
            }
            catch { return new Unit(); }
        }
        public static bool xGetByID(string xID, out Unit xUnit)
        {
            xUnit = new Unit();
            try
            {
                // On a miss, Find sets xUnit to null, so the caller gets null and false. The Unit
                // created above survives only if the search throws.
                xUnit = mLst.Find(p => p.xID == xID);
                if (xUnit == null) { return false; }
                return true;
            }
            catch { return false; }
        }
        public static bool xGetByName(string xName, out Unit xUnit)
        {
            xUnit = new Unit();
            try
            {
                // The name match is exact and case-sensitive, unlike xGetIDFromName.
                xUnit = mLst.Find(p => p.xName == xName);
                if (xUnit == null) { return false; }
                return true;
            }
            catch { return false; }
        }
        public static string xGetIDFromName(string xName)
        {
            try
            {
                if (mLst.Count == 0) { return "-"; }
                // Compares lower-cased names, so "kg" finds "Kg". A null xName throws and is
                // caught, giving "-".
                Unit xUnit = mLst.Find(p => p.xName.ToLower() == xName.ToLower());
                if (xUnit == null) { return "-"; }
                return xUnit.xID;
            }
            catch { return "-"; }
        }
        /// <summary>
        /// Has no try block, so a null xName, or a stored unit with a null name, throws to the
        /// caller.
        /// </summary>
        public static bool xGetIDFromName(string xName, out string xID)
        {
            xID = "-";
            if (mLst.Count == 0) { return false; }
            Unit xUnit = mLst.Find(p => p.xName.ToLower() == xName.ToLower());
            if (xUnit == null) { return false; }
            xID = xUnit.xID;
            return true;
        }
        public static string xGetNameFromID(string xID)
        {
            if (mLst.Count == 0) { return "-"; }
            // The ID match is exact, and "-" means not found.
            Unit xUnit = mLst.Find(p => p.xID == xID);
            if (xUnit == null) { return "-"; }
            return xUnit.xName;
        }
        public static bool xGetNameFromID(string xID, out string xName)
        {
            xName = "-";
            if (mLst.Count == 0) { return false; }
            Unit xUnit = mLst.Find(p => p.xID == xID);
            if (xUnit == null) { return false; }
            xName = xUnit.xName;
            return true;
        }
        /// <summary>
        /// With xClear false the new units are appended without any check for repeated IDs or
        /// names. The list is saved either way.
        /// </summary>
        public static void AddRange(List<Unit> xLst, bool xClear)
        {
            try
            {
                if (xClear) { mLst.Clear(); }
                mLst.AddRange(xLst);
                xSerialize();
            }
            catch { }
        }
        /// <summary>
        /// Trims the name, then rejects blanks and any name already used by a category or a member,
        /// ignoring case. For example, "kg" is refused when "Kg" exists.
        /// </summary>
        public static bool xValidationAdd(string xName)
        {
            try
            {
                xName = xName.Trim();
                if (xName == "")
                {
                    MessageBox.Show("Invalid Unit Name", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (mLst.Find(p => p.xName.ToLower() == xName.ToLower()) != null)
                {
                    MessageBox.Show("Unit Name is already exists", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch { return false; }
        }
        public static string xAdd3(string xName, string xDescription)
        {
            try
            {
                // Does no validation of its own; the click handlers call xValidationAdd first.
                string xID = xGetNewID3();
                int xSeqNo = xGetNewSeqNo();
                mLst.Add(new Unit(xID, xName, xDescription, xSeqNo));
                xSerialize();
                return xID;
            }
            catch { return ""; }
        }
        public static void xAddClick3(TreeView TV, TextBox txtName, TextBox txtDesc)
        {
            try
            {
                if (!xValidationAdd(txtName.Text)) { return; }
                // A blank description is replaced by the untrimmed name text, so " Mass " is
                // stored as the description while the name is stored as "Mass".
                if (txtDesc.Text == "") { txtDesc.Text = txtName.Text; }
                string xID = xAdd3(txtName.Text.Trim(), txtDesc.Text);
                xPopTV(TV);
                // xPopTV keys each node by its ID, so the new category is found by its ID.
                TV.SelectedNode = TV.Nodes[xID];
            }
            catch { }
        }
        public static string xAdd6(string xID3, string xName, string xDescription)
        {
            try
            {
                string xID = xGetNewID6(xID3);
                int xSeqNo = xGetNewSeqNo();
                mLst.Add(new Unit(xID, xName, xDescription, xSeqNo));
                xSerialize();
                return xID;
            }
            catch { return ""; }
        }
        public static void xAddClick6(TreeView TV, TextBox txtName, TextBox txtDesc)
        {
            try
            {
                if (TV.SelectedNode == null) { return; }
                if (!xValidationAdd(txtName.Text.Trim())) { return; }
                // xPopTV builds only two levels: a root node is the category itself, and a child's
                // parent is the category.
                string xID3 = "";
                if (TV.SelectedNode.Level == 0)
                {
                    xID3 = TV.SelectedNode.Name;
                }
                else if (TV.SelectedNode.Level == 1)
                {
                    xID3 = TV.SelectedNode.Parent.Name;
                }
                if (txtDesc.Text == "") { txtDesc.Text = txtName.Text; }
                string xID = xAdd6(xID3, txtName.Text.Trim(), txtDesc.Text);
                xPopTV(TV);
                // The tree is rebuilt, so the new member is found again under its category key,
                // and the category is expanded to show it.
                TV.SelectedNode = TV.Nodes[xID3].Nodes[xID];
                TV.Nodes[xID3].Expand();
            }
            catch { }
        }
        /// <summary>
        /// Requires a selected node and a non-blank name. It refuses the name only if a unit with a
        /// different ID already uses it, ignoring case, so recasing a unit's own name passes.
        /// </summary>
        static bool xValidationUpdate(TreeView TV, string xName)
        {
            try
            {

                if (TV.SelectedNode == null)
                {
                    MessageBox.Show("Please select Unit Name", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                xName = xName.Trim();
                if (xName == "")
                {
                    MessageBox.Show("Invalid Name", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (mLst.Exists(p => p.xID != TV.SelectedNode.Name && (p.xName.ToLower() == xName.Trim().ToLower())))
                {
                    MessageBox.Show("Duplicate Name");
                    return false;
                }
                return true;
            }
            catch { return false; }
        }
        public static void xUpdate(string xID, string xName, string xDescription)
        {
            try
            {
                Unit xUnit = mLst.Find(p => p.xID == xID);
                // An unknown ID changes nothing and saves nothing. ID and xSeqNo are never changed
                // here.
                if (xUnit == null) { return; }
                xUnit.xName = xName;
                xUnit.xDescription = xDescription;
                xSerialize();
            }
            catch { }
        }
        public static void xUpdateClick(TreeView TV, TextBox txtName, TextBox txtDesc)
        {
            try
            {
                if (!xValidationUpdate(TV, txtName.Text)) { return; }
                string xID = TV.SelectedNode.Name;
                if (txtDesc.Text == "") { txtDesc.Text = txtName.Text; }
                // The name is stored as typed, spaces included; only the validation uses the
                // trimmed form.
                xUpdate(xID, txtName.Text, txtDesc.Text);
                xPopTV(TV);
                // The ID length shows which level the node sits at, and so how to find it again
                // after the rebuild.
                if (xID.Length == 3)
                {
                    TV.SelectedNode = TV.Nodes[xID];
                }
                else if (xID.Length == 6)
                {
                    TV.SelectedNode = TV.Nodes[xID.Substring(0, 3)].Nodes[xID];
                    TV.Nodes[xID.Substring(0, 3)].Expand();
                }
            }
            catch { }
        }
        public static void xDeleteMember(string xID)
        {
            try
            {
                mLst.RemoveAll(p => p.xID == xID);
                xSerialize();
            }
            catch { }
        }
        /// <summary>
        /// Removes every unit whose first three characters equal xID, which is the category and all
        /// its members. For example, "103" removes "103" and "103101" to "103105".
        /// </summary>
        public static void xDeleteGrp(string xID)
        {
            try
            {
                mLst.RemoveAll(p => p.xID.Length >= 3 && p.xID.Substring(0, 3) == xID);
                xSerialize();
            }
            catch { }
        }
        public static void xDeleteClick(TreeView TV)
        {
            try
            {
                // Deletes at once, with no confirmation, and any other ID length does nothing.
                if (TV.SelectedNode == null) { return; }
                string xID = TV.SelectedNode.Name;
                if (xID.Length == 3)
                {
                    xDeleteGrp(xID);
                    xPopTV(TV);
                }
                else if (xID.Length == 6)
                {
                    xDeleteMember(xID);
                    xPopTV(TV);
                    // Expanding the category keeps the deleted member's siblings visible after the
                    // rebuild.
                    TV.Nodes[xID.Substring(0, 3)].Expand();
                }
                xSerialize();
            }
            catch { }
        }
        /// <summary>
        /// Rebuilds the whole list from the "Units" sheet written by xPopEdSpSh. Row 0 is the
        /// header and is skipped, column 0 holds the ID, column 1 the name and column 2 the
        /// description. Each row's index becomes that unit's xSeqNo.
        /// </summary>
        public static void xSaveSpSh(SpreadsheetControl SpSh)
        {
            try
            {
                SpSh.BeginUpdate();
                // Closes any open cell editor before the cells are read.
                SpSh.CloseCellEditor(CellEditorEnterValueMode.Default);
                Worksheet xWSht = SpSh.Document.Worksheets["Units"];
                // The finally block still calls EndUpdate on this early return.
                if (xWSht == null) { return; }
                List<Unit> xLst = new List<Unit>();
                // BottomRowIndex is the last used row itself, so the loop runs up to and including
                // it.
                int xEnd = xWSht.GetUsedRange().BottomRowIndex;
                Row xRow;
                string xID;
                for (int xSlNo = 1; xSlNo <= xEnd; xSlNo++)
                {
                    xRow = xWSht.Rows[xSlNo];
                    xID = xRow[0].DisplayText;
                    if (xID.Length == 3 || xID.Length == 6)
                    {
                        // Each candidate row is first marked red and turned black only when it is
                        // accepted, so rejected rows stay red for the user to see.
                        xRow.Font.Color = System.Drawing.Color.Red;
                        string xName = xRow[1].DisplayText.Trim();
                        // A row is rejected if its ID or name already appeared in an earlier
                        // accepted row, or its name is blank. The name check here is
                        // case-sensitive.
                        if (xLst.Exists(p => p.xID == xID) == false && xName != "" 
                            && xLst.Exists(p => p.xName == xName) ==false)
                        {
                            if(xID.Length == 3)
                            {
                                xLst.Add(new Unit(xID, xName, xRow[2].DisplayText, xSlNo));
                            }
                            else if(xID.Length == 6)
                            {
                                // A member is accepted only if its category row was accepted
                                // further up. For example, "104101" with no "104" row above stays
                                // red, because continue skips the black colouring.
                                if (xLst.Exists(p => p.xID == xID.Substring(0,3)) == false) { continue; }
                                xLst.Add(new Unit(xID, xName, xRow[2].DisplayText, xSlNo));
                            }
                            xRow.Font.Color = System.Drawing.Color.Black;
                        }
                    }
                }
                // The store is replaced only after every row has been read, so an exception part
                // way through leaves the old list in place.
                mLst = xLst;
                xSerialize();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            finally { SpSh.EndUpdate(); }
        }
        public static void xPopInRev(TreeView TV, TextBox txtName, TextBox txtDescription)
        {
            try
            {
                // The boxes are cleared first, so with no selection they are left blank.
                txtName.Text = "";
                txtDescription.Text = "";
                if (TV.SelectedNode == null) { return; }
                Unit xUnit = xGetByID(TV.SelectedNode.Name);
                if (xUnit == null) { return; }
                txtName.Text = xUnit.xName;
                txtDescription.Text = xUnit.xDescription;
            }
            catch { }
        }
        /// <summary>
        /// Rebuilds the tree from scratch. Categories are root nodes in ID string order, and
        /// members with a matching prefix are their children, also in ID order. Each node's key is
        /// the ID and its text is the name. Units of any other length, and members whose category
        /// is missing, are not shown.
        /// </summary>
        public static void xPopTV(TreeView TV)
        {
            try
            {
                TV.Nodes.Clear();
                if (mLst.Count == 0) { return; }
                var xLst3 = mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xID).ToList();
                for (int xRow3 = 0; xRow3 < xLst3.Count; xRow3++)
                {
                    TreeNode xNode = TV.Nodes.Add(xLst3[xRow3].xID, xLst3[xRow3].xName);
                    var xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xLst3[xRow3].xID).OrderBy(p => p.xID).ToList();
                    for (int xRow6 = 0; xRow6 < xLst6.Count; xRow6++)
                    {
                        xNode.Nodes.Add(xLst6[xRow6].xID, xLst6[xRow6].xName);
                    }
                }
            }
            catch { }
        }
        public static void xPopEdSpSh(SpreadsheetControl SpSh)
        {
            try
            {
                SpSh.BeginUpdate();
                // The "Units" sheet is fetched by name on the next line after DevExp.CheckWSExists
                // is called with that name.
                DevExp.CheckWSExists(SpSh.Document, "Units");
                Worksheet xWSht = SpSh.Document.Worksheets["Units"];
                SpSh.Document.Worksheets.ActiveWorksheet = xWSht;
                // Clears old content and freezes the top row. With an empty list it returns before
                // the header is written, and EndUpdate still runs.
                xWSht.GetUsedRange().Clear();
                xWSht.FreezeRows(0);
                if (mLst.Count == 0) { return; }

                // Grouping.
                var xLst3 = mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xID).ToList();
                // One row counter is shared by categories and members, so each category is
                // followed at once by its members with no gaps.
                int xRow = 0;
                Row xRowHeader = xWSht.Rows[xRow];
                xRowHeader.Font.Bold = true;
                xRowHeader[0].Value = "xID";
                xRowHeader[1].Value = "Name";
                xRowHeader[2].Value = "Description";
                for (int xRow03 = 0; xRow03 < xLst3.Count; xRow03++)
                {
                    xRow++;
                    Row xRow31 = xWSht.Rows[xRow];
                    xRow31[0].Value = xLst3[xRow03].xID;
                    xRow31[1].Value = xLst3[xRow03].xName;
                    xRow31[2].Value = xLst3[xRow03].xDescription;
                    var xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xLst3[xRow03].xID).OrderBy(p => p.xID).ToList();
                    for (int xRow6 = 0; xRow6 < xLst6.Count; xRow6++)
                    {
                        xRow++;
                        Row xRow61 = xWSht.Rows[xRow];
                        xRow61[0].Value = xLst6[xRow6].xID;
                        xRow61[1].Value = xLst6[xRow6].xName;
                        xRow61[2].Value = xLst6[xRow6].xDescription;
                    }
                }
                // Hiding the ID column leaves only names and descriptions visible, but xSaveSpSh
                // still reads column 0.
                xWSht.Columns[0].Visible = false;
                xWSht.Columns[1].Width = 500;
                xWSht.Columns[2].Width = 1000;
            }
            catch { }
            finally { SpSh.EndUpdate(); }
        }
        /// <summary>
        /// Replaces the list with the contents of a CSV file: one header line, then ID, name and
        /// description fields. On an exception the message is shown and false is returned. The list
        /// may then be partly filled and is not saved.
        /// </summary>
        public static bool xReadFromFile(string xFileName)
        {
            try
            {
                string[] xText;
                StreamReader xStreamReader = new StreamReader(xFileName);
                string xInputStr = "";
                mLst.Clear();
                // Sequence numbers count up from 100 in the order lines are accepted, so the first
                // accepted line gets 100.
                int xSerial = 100;
                // Discards the header line. For an empty file this returns null, the next read is
                // null as well, and the saved list is empty.
                xStreamReader.ReadLine();
                do
                {
                    xInputStr = xStreamReader.ReadLine();
                    if (xInputStr == null) { break; }
                    // Commas inside a quoted field belong to the field, as xWriteToFile writes
                    // them. Only the first three fields are used, and lines with fewer are skipped.
                    xText = xCsvSplit(xInputStr);
                    if (xText.Count() > 2)
                    {
                        // Apostrophes in the three fields become spaces. Name and description are
                        // otherwise stored untrimmed.
                        xText[0] = xText[0].Replace("'", " ");
                        xText[1] = xText[1].Replace("'", " ");
                        xText[2] = xText[2].Replace("'", " ");
                        if ((xText[0].Trim().Length == 3 || xText[0].Trim().Length == 6))
                        {
                            // Repeated IDs are dropped, as are names that match an accepted name
                            // after trimming and ignoring case. Unlike xSaveSpSh, a member is
                            // accepted even when its category line is absent.
                            if (mLst.Exists(p => p.xID == xText[0].Trim()) == false 
                                && mLst.Exists(p => p.xName.Trim().ToLower() == xText[1].Trim().ToLower()) == false)
                            {
                                mLst.Add(new Unit(xText[0].Trim(),xText[1],xText[2],xSerial++));
                            }
                        }
                    }
                } while (xInputStr != null) ;
                xStreamReader.Close();
                xSerialize();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }
        /// <summary>
        /// A field holding a comma or a quote is written in quotes, inner quotes doubled.
        /// </summary>
        static string xCsvField(string xText)
        {
            if (!xText.Contains(",") && !xText.Contains("\"")) { return xText; }
            // For example, a,b becomes "a,b", and 5" pipe becomes "5"" pipe".
            return "\"" + xText.Replace("\"", "\"\"") + "\"";
        }
        /// <summary>
        /// Splits a line on the commas outside quotes. A field opening with a quote runs to its
        /// closing quote, and a doubled quote inside it is one quote.
        /// </summary>
        static string[] xCsvSplit(string xLine)
        {
            List<string> xFields = new List<string>();
            StringBuilder xField = new StringBuilder();
            bool xQuoted = false;
            // For example, 101,"a, b",x splits into 101, a, b and x, with the comma kept inside
            // the second field. A quote that is not at the start of a field is kept as an ordinary
            // character.
            for (int i = 0; i < xLine.Length; i++)
            {
                char xChar = xLine[i];
                if (xQuoted && xChar == '"' && i + 1 < xLine.Length && xLine[i + 1] == '"') { xField.Append('"'); i++; }
                else if (xQuoted && xChar == '"') { xQuoted = false; }
                else if (!xQuoted && xChar == '"' && xField.Length == 0) { xQuoted = true; }
                else if (!xQuoted && xChar == ',') { xFields.Add(xField.ToString()); xField.Clear(); }
                else { xField.Append(xChar); }
            }
            // The last field is added after the loop, so "a," gives "a" and an empty field, and an
            // empty line gives one empty field.
            xFields.Add(xField.ToString());
            return xFields.ToArray();
        }
        /// <summary>
        /// Writes the header, then each category in ID order followed by its members in ID order.
        /// Members without a category are left out, and IDs are written unquoted. Any exception
        /// gives false.
        /// </summary>
        public static bool xWriteToFile(string xFileName, bool xOpen)
        {
            try
            {
                if (File.Exists(xFileName)) { File.Delete(xFileName); }
                StringBuilder xStrB = new StringBuilder();
                string xLine = "xID,Unit,Description";
                xStrB.AppendLine(xLine);
                var xLst3 = mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xID).ToList();
                if (xLst3.Count > 0)
                {
                    for (int xRow03 = 0; xRow03 < xLst3.Count; xRow03++)
                    {
                        // A name or description with a comma is quoted, and xReadFromFile keeps
                        // it whole.
                        xLine = xLst3[xRow03].xID + "," + xCsvField(xLst3[xRow03].xName) + "," + xCsvField(xLst3[xRow03].xDescription);
                        xStrB.AppendLine(xLine);
                        var xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xLst3[xRow03].xID).OrderBy(p => p.xID).ToList();
                        for (int xRow6 = 0; xRow6 < xLst6.Count; xRow6++)
                        {
                            xLine = xLst6[xRow6].xID + "," + xCsvField(xLst6[xRow6].xName) + "," + xCsvField(xLst6[xRow6].xDescription);
                            xStrB.AppendLine(xLine);
                        }
                    }
                }
                StreamWriter xSW = new StreamWriter(xFileName);
                xSW.Write(xStrB);
                xSW.Close();
                // UseShellExecute opens the file with the program the system links to its
                // extension.
                if (xOpen) { Process.Start(new ProcessStartInfo(xFileName) { UseShellExecute = true }); }
                return true;
            }
            catch { return false; }
        }
        public static bool xIsUnitNameExists(string xName)
        {
            // Case-insensitive check across categories and members alike.
            return mLst.Exists(p => p.xName.ToLower() == xName.ToLower());
        }

        public static bool IDExists(string xID)
        {
            return mLst.Exists(p => p.xID == xID);
        }
        /// <summary>
        /// Seeds eight categories and 27 members, but only into an empty list. A category's xSeqNo
        /// equals its numeric ID, and member sequence numbers restart at 101 in each category. With
        /// this set xGetNewID3 gives "132", and "100" starts with no members.
        /// </summary>
        public static void xLoadDefault()
        {
            try
            {
                if (mLst.Count > 0) { return; }
                mLst.Add(new Unit("100", "Misc", "Misc", 100));
                //Length
                mLst.Add(new Unit("101", "Length", "Length", 101));
                mLst.Add(new Unit("101101", "M", "M", 101));
                mLst.Add(new Unit("101102", "RMT", "Running Meter", 102));
                mLst.Add(new Unit("101103", "KM", "KiloMeter", 103));
                mLst.Add(new Unit("101104", "CM HT", "CM HT", 104));
                //Area
                mLst.Add(new Unit("102", "Area", "Area", 102));
                mLst.Add(new Unit("102101", "SQM", "Square Meter", 101));
                mLst.Add(new Unit("102102", "M2", "M2", 102));
                mLst.Add(new Unit("102103", "HECT", "Hector", 103));
                //Volume
                mLst.Add(new Unit("103", "Volume", "Volume", 103));
                mLst.Add(new Unit("103101", "L", "Litre", 101));
                mLst.Add(new Unit("103102", "KL", "Kilo Litre", 102));
                mLst.Add(new Unit("103103", "M3", "M3", 103));
                mLst.Add(new Unit("103104", "CUM", "Cubic Meter", 104));
                mLst.Add(new Unit("103105", "CUC", "Cubic CM", 105));
                //TIme
                mLst.Add(new Unit("111", "Time", "Time", 111));
                mLst.Add(new Unit("111101", "Day", "Day", 101));
                mLst.Add(new Unit("111102", "Week", "Week", 102));
                mLst.Add(new Unit("111103", "Month", "Month", 103));
                mLst.Add(new Unit("111104", "Year", "Year", 104));
                mLst.Add(new Unit("111105", "Hrs", "Hours", 105));
                //Weight
                mLst.Add(new Unit("121", "Weight", "Weight", 121));
                mLst.Add(new Unit("121101", "Kg", "Kilo Gram", 101));
                mLst.Add(new Unit("121102", "MT", "Metric Tonne", 102));
                //MassHaul
                mLst.Add(new Unit("122", "MassHaul", "MassHaul", 122));
                mLst.Add(new Unit("122101", "MT.KM", "MTone KM", 101));
                mLst.Add(new Unit("122102", "M3-KM", "M3-KM", 102));
                //Count
                mLst.Add(new Unit("131", "Count", "Count", 131));
                mLst.Add(new Unit("131101", "Nos", "Numbers", 101));
                mLst.Add(new Unit("131102", "Each", "Each", 102));
                mLst.Add(new Unit("131103", "1000 Nos", "1000 Numbers", 103));
                mLst.Add(new Unit("131104", "LS", "Lumpsum", 104));
                mLst.Add(new Unit("131105", "Job", "Job", 105));
                mLst.Add(new Unit("131106", "Qty", "Qty", 106));
                xSerialize();
            }
            catch { }
        }
    }
}
