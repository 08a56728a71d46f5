/*
 * Keeps the resource catalogue in one static list, loaded from and saved to Resources.XML in the
 * data folder, and arranges it by ID length: 3-character groups, 6-character subgroups and
 * 9-character items, each ID starting with its parent's ID. Lookups scan the list and return a
 * fallback value instead of throwing. The Add, Update, Delete, reorder and import paths change the
 * list and most then call xSerialize, so the XML file follows the list. Other methods draw the
 * list into WinForms TreeViews, validate editor text boxes, and move it to and from a DevExpress
 * worksheet or a comma-separated file. xSeqNo orders siblings in the trees and in the file export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet;
using DevExpress.Spreadsheet;
using CQBClasses;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Serialization;


namespace DaldaDex
{
    /// <summary>
    /// Every member is static and works on mLst directly, so a change made through one method is
    /// seen at once by every other caller in the program.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// The whole catalogue as one flat list; the hierarchy exists only through ID length and
        /// prefix, so item 101102103 sits under subgroup 101102, which sits under group 101.
        /// xDeserialize and xSaveSpSh assign a new list object, while AddRange and ReadFile clear
        /// and refill the existing one.
        /// </summary>
        private static List<Resource> mLst = new List<Resource>();
        /// <summary>
        /// A write failure is shown in a message, so the user knows the file was not saved.
        /// </summary>
        internal static void xSerialize()
        {
            try
            {
                // This is the same path that xDeserialize reads, so whatever is written here is
                // what the next load picks up.
                string xFileName = BaseVar.DataFolderName + "Resources.XML";
                BaseFunctions.xXmlSerialize(mLst, xFileName);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// A failed read leaves the previous list in place and shows the error; xXmlDeserialize has
        /// kept the unreadable file as Resources.XML.bad. A null result becomes an empty list.
        /// </summary>
        public static void xDeserialize()
        {
            try
            {
                string xFileName = BaseVar.DataFolderName + "Resources.XML";
                // The current list is passed in along with the path, and whatever comes back
                // replaces mLst, so the previous contents are not merged with the result.
                mLst = (List<CQBClasses.Resource>)BaseFunctions.xXmlDeserialize(mLst, xFileName);
                if (mLst == null)
                {
                    mLst = new List<Resource>() { };
                }
                // Runs after each load that gets this far, so groups 101 to 109 are present as
                // top-level tree nodes even when the file is new or lacks them; xCheckGroup saves
                // only if it had to add one.
                xCheckGroup(new List<string>() { "101", "102", "103", "104", "105", "106", "107", "108", "109" });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Replaces the whole catalogue with xLst and saves it. Any exception is swallowed; with a
        /// null xLst, Clear has already run when AddRange throws, so mLst is left empty and nothing
        /// is saved.
        /// </summary>
        public static void AddRange(List<Resource> xLst)
        {
            try
            { mLst.Clear(); mLst.AddRange(xLst); xSerialize(); }
            catch { }
        }

        /// <summary>
        /// Next free item ID under subgroup xID6. The first one is xID6 followed by 101; after that
        /// it is the highest existing ID plus one. Example: with 101102101 and 101102102 present,
        /// the result is 101102103. A descending string sort finds the highest because every
        /// candidate has the same length and prefix. Gaps left by deletions are not reused.
        /// </summary>
        private static string xGetNewID9(string xID6)
        {
            List<Resource> xLst = mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xID6).OrderByDescending(p => p.xID).ToList();
            if (xLst.Count == 0)
            {
                return (xID6 + "101");
            }
            else
            {
                // The whole 9-digit ID is parsed as a number and incremented. This method has no
                // catch, so a parse failure reaches xAdd9, which then returns its own fallback ID.
                return Convert.ToString(Convert.ToInt64(xLst[0].xID) + 1);
            }
        }

        /// <summary>
        /// Same rule one level down: the first 12-character child of xID9 is xID9 followed by 101,
        /// and later ones are the highest plus one. Returns an empty string if anything throws.
        /// </summary>
        private static string xGetNewID12(string xID9)
        {
            try
            {
                List<Resource> xLst = mLst.FindAll(p => p.xID.Length == 12 && p.xID.Substring(0, 9) == xID9).OrderByDescending(p => p.xID).ToList();
                if (xLst.Count == 0)
                {
                    return (xID9 + "101");
                }
                else
                {
                    return Convert.ToString(Convert.ToInt64(xLst[0].xID) + 1);
                }
            }
            catch { return ""; }
        }

        /// <summary>
        /// Next subgroup ID under group xID3. For example, group 103 with no subgroups gives
        /// 103101, and with 103101 and 103102 present it gives 103103. Returns "-" if anything
        /// throws, such as a non-numeric ID.
        /// </summary>
        public static string xGetNewID6(string xID3)
        {
            try
            {
                List<Resource> xLst = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xID3).OrderByDescending(p => p.xID).ToList();
                if (xLst.Count == 0)
                {
                    return (xID3 + "101");
                }
                else
                {
                    return Convert.ToString(Convert.ToInt64(xLst[0].xID) + 1);
                }
            }
            catch { return "-"; }
        }

        /// <summary>
        /// Returns one more than the largest xSeqNo in the whole catalogue, not just among
        /// siblings, so a new record sorts after every existing one at its level. Returns 1 for an
        /// empty list and 0 only when an exception occurs.
        /// </summary>
        public static int xGetNewSeqNo()
        {
            try
            {
                if (mLst.Count == 0) { return 1; }
                List<Resource> xLst = mLst.OrderByDescending(p => p.xSeqNo).ToList();
                if (xLst.Count == 0) { return 1; }
                return xLst[0].xSeqNo + 1;
            }
            catch { return 0; }
        }

        /// <summary>
        /// IDs of the items directly under one subgroup, in list order; on any exception the result
        /// is an empty list.
        /// </summary>
        public static List<string> xGetChildIDList9(string xGroupID6)
        {
            try
            {
                return mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xGroupID6).Select(p => p.xID).ToList();
            }
            catch { return new List<string> { }; }
        }

        /// <summary>
        /// Never returns null. A missing ID gives a new blank Resource, so callers can only tell
        /// "not found" from the blank fields; the bool overload below reports that case directly.
        /// </summary>
        public static Resource xGetByID(string xID)
        {
            try
            {
                Resource xRes = mLst.Find(p => p.xID == xID);
                if (xRes == null) { return new Resource(); }
                return xRes;
            }
            catch { return new Resource(); }
        }

        /// <summary>
        /// Results follow catalogue order, not xLstID order, and an ID repeated in xLstID still
        /// yields one record. A null xLstID throws inside the predicate, which is caught, giving an
        /// empty list.
        /// </summary>
        public static List<Resource> xGetLstByLstID(List<string> xLstID)
        {
            try
            {
                return mLst.FindAll(p => xLstID.Contains(p.xID));
            }
            catch { return new List<Resource>() { }; }
        }

        /// <summary>
        /// Unlike xGetLstByLstID, the result follows the order of xLstID and repeats a record once
        /// for each repeat of its ID. IDs that are not found are skipped, so the result can be
        /// shorter than the input.
        /// </summary>
        public static List<Resource> xGetLstByLstID1(List<string> xLstID)
        {
            try
            {
                List<Resource> xLst = new List<Resource>() { };
                for (int i = 0; i < xLstID.Count; i++)
                {
                    Resource xItem = mLst.Find(p => p.xID == xLstID[i]);
                    if (xItem != null) { xLst.Add(xItem); }
                }
                return xLst;
            }
            catch { return new List<Resource>() { }; }
        }

        /// <summary>
        /// xRes starts as a blank Resource, but Find overwrites it, so on a miss the out value is
        /// null rather than blank. Only the exception path leaves the blank instance in place.
        /// </summary>
        public static bool xGetByID(string xID, out Resource xRes)
        {
            xRes = new Resource();
            try
            {
                xRes = mLst.Find(p => p.xID == xID);
                if (xRes == null) { return false; }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Tries the trimmed name first, then the trimmed code, both case-sensitive. A name match
        /// wins even when another record's code equals the same text. xID stays "-" when nothing
        /// matches.
        /// </summary>
        public static bool xGetIDFromNameOrCode(string xNameOrCode, out string xID)
        {
            xID = "-";
            try
            {
                if (mLst.Count == 0) { return false; }
                Resource xRes = new Resource();
                // Only the stored name is trimmed inside the lambda; the input is trimmed on every
                // comparison. A record with a null name throws here, which ends the lookup with
                // false.
                xRes = mLst.Find(p => p.xName.Trim() == xNameOrCode.Trim());
                if (xRes == null)
                {
                    xRes = mLst.Find(p => p.xCode.Trim() == xNameOrCode.Trim());
                    if (xRes == null)
                    {
                        return false;
                    }
                }
                xID = xRes.xID;
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// The comparison ignores case and trims the input but not the stored name, so a stored
        /// name with trailing spaces never matches. On a miss the out value is null.
        /// </summary>
        public static bool xGetByName(string xName, out Resource xRes)
        {
            xRes = new Resource();
            try
            {
                xRes = mLst.Find(p => p.xName.ToLower() == xName.ToLower().Trim());
                if (xRes == null) { return false; }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Same match rule as the overload above, but it returns null both on a miss and on an
        /// exception, unlike xGetByID, which returns a blank Resource.
        /// </summary>
        public static Resource xGetByName(string xName)
        {
            try
            {
                Resource xRes = mLst.Find(p => p.xName.ToLower() == xName.ToLower().Trim());
                return xRes;
            }
            catch { return null; }
        }
        /// <summary>
        /// The 12-character children of xID9, in list order and unsorted; on an exception the
        /// result is an empty list.
        /// </summary>
        private static List<Resource> GetList12(string xID9)
        {
            try
            {
                List<Resource> xLst = new List<Resource>() { };
                xLst = mLst.FindAll(p => p.xID.Length == 12 && p.xID.Substring(0, 9) == xID9);
                return xLst;
            }
            catch { return new List<Resource>() { }; }
        }

        /// <summary>
        /// Two sentinels: "-9999" when no name matches (ignoring case) and "000" when an exception
        /// occurs. Callers comparing against one of them will not see the other.
        /// </summary>
        public static string xGetIDFromName(string xName)
        {
            try
            {
                Resource xRes = mLst.Find(p => p.xName.ToLower() == xName.ToLower().Trim());
                if (xRes == null)
                { return "-9999"; }
                return xRes.xID;
            }
            catch
            { return "000"; }
        }

        /// <summary>
        /// Returns "-" for an empty catalogue or an unknown ID, and "000" if an exception occurs.
        /// </summary>
        public static string xGetNameFromID(string xID)
        {
            try
            {
                if (mLst.Count == 0) { return "-"; }
                Resource xRes = mLst.Find(p => p.xID == xID);
                if (xRes == null) { return "-"; }
                return xRes.xName;
            }
            catch
            { return "000"; }
        }

        /// <summary>
        /// Names come back in catalogue order, not in xLstID order, and unknown IDs are dropped, so
        /// the position of a name cannot be used to find its ID.
        /// </summary>
        public static List<string> xGetNameFromID(List<string> xLstID)
        {
            try
            {
                return mLst.FindAll(p => xLstID.Contains(p.xID)).Select(p => p.xName).ToList();
            }
            catch
            { return new List<string>() { }; }
        }

        /// <summary>
        /// xName is an empty string on every failure path; the return value says whether a name was
        /// found.
        /// </summary>
        public static bool xGetNameFromID(string xID, out string xName)
        {
            xName = "";
            try
            {
                if (mLst.Count == 0) { return false; }
                Resource xRes = mLst.Find(p => p.xID == xID);
                if (xRes == null) { return false; }
                xName = xRes.xName;
                return true;
            }
            catch { return false; }
        }

        //for group
        public static List<Resource> xGetList3()
        {
            try
            {
                // Groups only, ordered by xSeqNo, which is the same order xPopTV uses for its
                // top-level nodes.
                return mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xSeqNo).ToList();
            }
            catch
            { return new List<Resource>(); }
        }

        /// <summary>
        /// Every subgroup across all groups, in list order and unsorted; ReOrderSeqNo sorts this
        /// list itself.
        /// </summary>
        public static List<Resource> xGetList6()
        {
            try
            {
                List<Resource> xLst = mLst.FindAll(p => p.xID.Length == 6);
                return xLst;
            }
            catch { return new List<Resource>() { }; }
        }

        /// <summary>
        /// Subgroups of one group ordered by ID, not by xSeqNo, so this order can differ from the
        /// one shown in the tree after UpOrDown6.
        /// </summary>
        public static List<Resource> xGetList6(string xResID3)
        {
            try
            {
                List<Resource> xLst = new List<Resource>() { };
                xLst = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xResID3).OrderBy(p => p.xID).ToList();
                return xLst;
            }
            catch { return new List<Resource>() { }; }
        }

        /// <summary>
        /// Items of one subgroup ordered by ID, again independent of xSeqNo.
        /// </summary>
        public static List<Resource> xGetList9(string xResID6)
        {
            try
            {
                List<Resource> xLst = new List<Resource>() { };
                xLst = mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xResID6).OrderBy(p => p.xID).ToList();
                return xLst;
            }
            catch { return new List<Resource>() { }; }
        }

        /// <summary>
        /// Every item in the catalogue, in list order.
        /// </summary>
        public static List<Resource> xGetList9()
        {
            try
            {
                return mLst.FindAll(p => p.xID.Length == 9);
            }
            catch { return new List<Resource>() { }; }
        }
        /// <summary>
        /// Has no try block, unlike its neighbours; the length test runs before Substring, so short
        /// IDs do not reach Substring.
        /// </summary>
        public static List<Resource> xGetList12(string xResID9)
        {
            List<Resource> xLst = new List<Resource>() { };
            xLst = mLst.FindAll(p => p.xID.Length == 12 && p.xID.Substring(0, 9) == xResID9);
            return xLst;
        }
        /// <summary>
        /// Returns every record whose ID equals xID, so the list holds more than one entry only
        /// when the catalogue contains a duplicate ID.
        /// </summary>
        public static List<Resource> xGetListAll(string xID)
        {
            return mLst.FindAll(p => p.xID == xID);
        }
        /// <summary>
        /// The whole catalogue sorted by xSeqNo. OrderBy is stable, so records that share a number
        /// keep their list order.
        /// </summary>
        public static List<Resource> xGetListAll()
        {
            try
            {
                return mLst.OrderBy(p => p.xSeqNo).ToList();
            }
            catch { return new List<Resource>(); }
        }

        public static bool xGetCapacity(string xResID, out double xCapacity)
        {
            xCapacity = 0;
            try
            {
                Resource xItem = mLst.Find(p => p.xID == xResID);
                if (xItem == null) { return false; }

                return true;
            }
            catch { return false; }

        }

        /// <summary>
        /// Unlike the string-returning xGetIDFromName, this one is case-sensitive and trims both
        /// sides. For example, a stored "Cement" with the input "cement " is missed here but found
        /// there.
        /// </summary>
        public static bool xGetIDFromName(string xName, out string xId)
        {
            xId = "-9999";
            try
            {
                if (mLst.Count == 0) { return false; }
                Resource xRes = new Resource();
                xRes = mLst.Find(p => p.xName.Trim() == xName.Trim());
                if (xRes == null) { return false; }
                else
                {
                    xId = xRes.xID;
                    return true;
                }

            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Builds "name : unit", with the unit name looked up from the item's xUnitID. Returns "-"
        /// for an unknown ID and an empty string if an exception occurs.
        /// </summary>
        public static string xGetNameAndUnit(string xId)
        {
            try
            {
                Resource xItem;
                xItem = mLst.Find(p => p.xID == xId);
                if (xItem == null) { return "-"; }

                // Groups and subgroups carry the unit ID "-", so for them this part is whatever
                // Units returns for that ID.
                string xUnit = Units.xGetNameFromID(xItem.xUnitID);
                return xItem.xName + " : " + xUnit;
            }
            catch (Exception)
            { return ""; }
        }

        /// <summary>
        /// Same result as xGetChildIDList9, except that an exception is shown to the user before
        /// the empty list is returned.
        /// </summary>
        public static List<string> xGetChildIDList(string xID6)
        {
            try
            {
                return mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xID6).Select(p => p.xID).ToList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return new List<string>() { };
            }
        }

        /// <summary>
        /// Add handler for a subgroup. Validates the boxes, creates the record under the group of
        /// the selected node, redraws the tree and selects the new node. Any node under group 104,
        /// at any depth, adds to 104, because xAdd6 keeps only the first three characters.
        /// Exceptions end the handler silently.
        /// </summary>
        public static void xAdd6Click(TreeView TV, TextBox txtCode, TextBox txtName, TextBox txtDescription, TextBox txtRate)
        {
            try
            {

                if (!xValidation6(TV, txtCode, txtName, txtDescription, txtRate, "Add")) { return; }

                // The selected node's key is a record ID of whatever length was clicked; xAdd6
                // cuts it down to the group prefix.
                string xid369 = TV.SelectedNode.Name;

                string xID = xAdd6(txtCode.Text, txtName.Text, xid369, txtDescription.Text, "-", Convert.ToDouble(txtRate.Text));
                xPopTV(TV);

                // Tree nodes are keyed by ID (xPopTV adds them that way), so the new subgroup is
                // reached through its 3-character group key and then its own ID. A fallback ID
                // from xAdd6 has no node, and the resulting exception is swallowed.
                TV.SelectedNode = TV.Nodes[xID.Substring(0, 3)].Nodes[xID];

                TV.SelectedNode.Parent.Expand();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add handler for an item. The parent subgroup is taken from the selected subgroup (level
        /// 1), or from the parent of a selected item (level 2). With a group selected, xID6 has
        /// only three characters, the Substring in xAdd9 throws before anything is added, and the
        /// handler ends silently.
        /// </summary>
        public static void xAdd9Click(TreeView TV, TextBox txtCode, TextBox txtName, TextBox txtDescription, TextBox txtRate, TreeView TVUnit)
        {
            try
            {
             
                // Besides the text checks, xValidation9 requires a unit node at level 1 in TVUnit,
                // which is why TVUnit.SelectedNode can be used below without a null check.
                if (!xValidation9(TV, txtCode, txtName, txtDescription, txtRate, TVUnit, "Add")) { return; }
                string xID6 = "000";
                // Validation has already required a selected node; nodes deeper than items are
                // ignored here.
                if (TV.SelectedNode.Level > 2) { return; }
                if (TV.SelectedNode.Level == 2)
                {
                    xID6 = TV.SelectedNode.Parent.Name;
                }
                else
                {
                    xID6 = TV.SelectedNode.Name;
                }

                // The unit node's key is taken as the unit ID stored on the item.
                string xUnitID = TVUnit.SelectedNode.Name;
                string xID = xAdd9(txtCode.Text, txtName.Text, xID6, txtDescription.Text, xUnitID, Convert.ToDouble(txtRate.Text));
                xPopTV(TV);
                // A new item is found through three keys, group, subgroup and item, and both
                // ancestors are expanded so that it is visible.
                TV.SelectedNode = TV.Nodes[xID.Substring(0, 3)].Nodes[xID.Substring(0, 6)].Nodes[xID];
                TV.SelectedNode.Parent.Parent.Expand();
                TV.SelectedNode.Parent.Expand();
            }
            catch 
            {

            }
        }

       

        /// <summary>
        /// Checks the editor for a subgroup. It trims the boxes in place, copies the name into an
        /// empty description, and forces the rate box to a non-negative number. Name and code must
        /// be unique across all levels, ignoring case. In Edit mode a field is checked only if it
        /// changed, so saving a record under its own name passes. Returns false on any exception.
        /// </summary>
        private static bool xValidation6(TreeView TVResource, TextBox txtCode, TextBox txtName, TextBox txtDesc, TextBox txtRate, string xCheckFor)
        {
            try
            {
                // The trimming writes back to the boxes, so the user sees the cleaned text even
                // when validation then fails.
                txtName.Text = txtName.Text.Trim();
                txtDesc.Text = txtDesc.Text.Trim();
                txtRate.Text = txtRate.Text.Trim();
                txtCode.Text = txtCode.Text.Trim();
                if (TVResource.SelectedNode == null)
                {
                    MessageBox.Show("Please select Group Name", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (txtCode.Text == "")
                {
                    MessageBox.Show("Please enter Resource Code.", "-", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (txtName.Text == "")
                {
                    MessageBox.Show("Please enter Resource Name.", "-", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (txtDesc.Text == "")
                {
                    txtDesc.Text = txtName.Text;
                }

                double xRate;
                // TryParse sets xRate to 0 on failure, so the rate becomes "0". For example, "abc"
                // gives "0", "-5" is clamped to "0", and " 12.5 " gives "12.5" after the earlier
                // trim.
                if (!double.TryParse(txtRate.Text, out xRate)) { txtRate.Text = "0"; }

                if (xRate < 0) { xRate = 0; }
                txtRate.Text = xRate.ToString();

                // A selected group (3-character key) cannot be edited here. The comparisons use
                // ToLower, so changing only the case, such as "Sand" to "SAND", counts as
                // unchanged and is not searched for duplicates.
                if (xCheckFor == "Edit")
                {
                    if (TVResource.SelectedNode.Name.Length == 3)
                    {
                        MessageBox.Show("Please select Resource Name", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // If the selected ID is not in the catalogue, both uniqueness checks are
                    // skipped and validation passes.
                    Resource xItem = mLst.Find(p => p.xID == TVResource.SelectedNode.Name);
                    if (xItem != null)
                    {
                        if (xItem.xName.ToLower() != txtName.Text.ToLower())
                        {
                            if (mLst.Find(p => p.xName.ToLower() == txtName.Text.ToLower()) != null)
                            {
                                MessageBox.Show("Resource Name already exists", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        if (xItem.xCode.ToLower() != txtCode.Text.ToLower())
                        {
                            if (mLst.Find(p => p.xCode.ToLower() == txtCode.Text.ToLower()) != null)
                            {
                                MessageBox.Show("Resource Code already exists", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }

                // An add must not reuse any existing name or code, ignoring case, at any level,
                // including group names.
                if (xCheckFor == "Add")
                {
                    if (mLst.Find(p => p.xName.ToLower() == txtName.Text.ToLower()) != null)
                    {
                        MessageBox.Show("Resource Name already exists", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (mLst.Find(p => p.xCode.ToLower() == txtCode.Text.ToLower()) != null)
                    {
                        MessageBox.Show("Resource Code already exists", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Same checks and side effects as xValidation6, plus a unit requirement. The node selected
        /// in TVUnit must sit at level 1, which in the unit tree is an individual unit rather than
        /// a unit group.
        /// </summary>
        private static bool xValidation9(TreeView TVResource, TextBox txtCode, TextBox txtName, TextBox txtDesc, TextBox txtRate, TreeView TVUnit, string xCheckFor)
        {
            try
            {
                txtName.Text = txtName.Text.Trim();
                txtDesc.Text = txtDesc.Text.Trim();
                txtRate.Text = txtRate.Text.Trim();
                txtCode.Text = txtCode.Text.Trim();

                if (TVResource.SelectedNode == null)
                {
                    MessageBox.Show("Please select Group Name", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // The null test comes first, so Level is never read from a missing node.
                if (TVUnit.SelectedNode == null || TVUnit.SelectedNode.Level != 1)
                {
                    MessageBox.Show("Please select Unit Name", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (txtCode.Text == "")
                {
                    MessageBox.Show("Please enter Resource Code.", "-", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                if (txtName.Text == "")
                {
                    MessageBox.Show("Please enter Resource Name.", "-", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (txtDesc.Text == "")
                {
                    txtDesc.Text = txtName.Text;
                }

                double xRate;
                if (!double.TryParse(txtRate.Text, out xRate)) { txtRate.Text = "0"; }

                if (xRate < 0) { xRate = 0; }
                txtRate.Text = xRate.ToString();

                if (xCheckFor == "Edit")
                {
                    if (TVResource.SelectedNode.Name.Length == 3)
                    {
                        MessageBox.Show("Please select Resource Name", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    Resource xItem = mLst.Find(p => p.xID == TVResource.SelectedNode.Name);
                    if (xItem != null)
                    {
                        if (xItem.xName.ToLower() != txtName.Text.ToLower())
                        {
                            if (mLst.Find(p => p.xName.ToLower() == txtName.Text.ToLower()) != null)
                            {
                                MessageBox.Show("Resource Name already exists", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }

                        if (xItem.xCode.ToLower() != txtCode.Text.ToLower())
                        {
                            if (mLst.Find(p => p.xCode.ToLower() == txtCode.Text.ToLower()) != null)
                            {
                                MessageBox.Show("Resource Code already exists", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                    }
                }

                if (xCheckFor == "Add")
                {
                    if (mLst.Find(p => p.xName.ToLower() == txtName.Text.ToLower()) != null)
                    {
                        MessageBox.Show("Resource Name already exists", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (mLst.Find(p => p.xCode.ToLower() == txtCode.Text.ToLower()) != null)
                    {
                        MessageBox.Show("Resource Code already exists", "-", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Creates a subgroup under the group given by the first three characters of xParentID and
        /// saves the catalogue. If the name already exists (ignoring case), that record's ID is
        /// returned unchanged and nothing is added. Returns "000" if an exception occurs before the
        /// ID is assigned, and the new ID otherwise.
        /// </summary>
        public static string xAdd6(string xCode, string xName, string xParentID, string xDescription, string xUnitID, double xRate)
        {

            string xId = "000";
            try
            {
                Resource xItem = new Resource();
                // The duplicate check spans every level, so an item or group that already has this
                // name also blocks the add.
                Resource xExst = mLst.Find(p => p.xName.ToLower() == xName.ToLower());
                if (xExst != null) { return xExst.xID; }

                // Callers may pass any descendant ID; only the group prefix is kept, so 104102101
                // becomes 104.
                xParentID = xParentID.Substring(0, 3);
                xItem.xName = xName;
                xItem.xCode = xCode;
                xItem.xDescription = xDescription;
                xItem.xUnitID = xUnitID;
                xItem.xRate = xRate;
                // The sequence number is the catalogue-wide maximum plus one, so the new subgroup
                // appears last among its siblings.
                xItem.xSeqNo = Resources.xGetNewSeqNo();
                xId = xGetNewID6(xParentID);
                xItem.xID = xId;

                mLst.Add(xItem);
                xSerialize();
                return xId;
            }
            catch { return xId; }
        }

        /// <summary>
        /// Creates an item under the subgroup given by the first six characters of xParentID and
        /// saves the catalogue. An existing name (ignoring case) returns that record's ID and adds
        /// nothing. Any exception, such as a parent shorter than six characters, returns
        /// "000000000".
        /// </summary>
        public static string xAdd9(string xCode, string xName, string xParentID, string xDescription, string xUnitID, double xRate)
        {
            try
            {
                Resource xItem = new Resource();
                Resource xExst = mLst.Find(p => p.xName.ToLower() == xName.ToLower());
                if (xExst != null) { return xExst.xID; }

                // Cutting to six characters lets an item ID be passed as the parent; a group ID
                // throws here, before anything is added.
                xParentID = xParentID.Substring(0, 6);
                xItem.xID = Resources.xGetNewID9(xParentID);
                xItem.xName = xName;
                xItem.xCode = xCode;
                xItem.xDescription = xDescription;
                xItem.xUnitID = xUnitID;
                xItem.xRate = xRate;
                xItem.xSeqNo = Resources.xGetNewSeqNo();

                mLst.Add(xItem);
                xSerialize();
                return xItem.xID;
            }
            catch { return "000000000"; }
        }

        /// <summary>
        /// Rebuilds the whole catalogue from the "Resources" sheet in the layout xPopEdSpSh writes.
        /// Only rows whose ID has 3, 6 or 9 characters are read. A row is accepted only if its
        /// parents were accepted above it, and an item also needs a known unit name. Each candidate
        /// row is painted red and turned black only when accepted, so rejected rows stay red for
        /// the user. Records missing from the sheet are dropped from the catalogue.
        /// </summary>
        public static void xSaveSpSh(SpreadsheetControl SpSh)
        {
            try
            {
                // BeginUpdate is matched by EndUpdate in the finally block, so the control resumes
                // drawing even after an early return or an exception.
                SpSh.BeginUpdate();
                // Ends any in-place edit first so that the loop reads the cell text the user has
                // just typed.
                SpSh.CloseCellEditor(DevExpress.XtraSpreadsheet.CellEditorEnterValueMode.Default);
                if (SpSh.Document.Worksheets["Resources"] == null) { return; }
                Worksheet xWS = SpSh.Document.Worksheets["Resources"];
                if (xWS == null) { return; }


                // BottomRowIndex is zero-based, so the loop from 1 up to it inclusive covers every
                // used row below the header row.
                int xRowCount = xWS.GetUsedRange().BottomRowIndex;
                Row xRow;
                string xID;
                string xName;
                string xCode;
                string xUnit;
                string xRate;
                string xDescription;

                List<Resource> xLstRes = new List<Resource>();

                for (int i = 1; i <= xRowCount; i++)
                {

                    xRow = xWS.Rows[i];
                    // DisplayText is the text as shown in the cell, so an ID held as a number is
                    // compared by its displayed digits.
                    xID = xRow[0].DisplayText;
                    if (xID.Length == 3 || xID.Length == 6 || xID.Length == 9)
                    {

                        // Red marks a row as not yet accepted; each branch below that adds the row
                        // sets it back to black.
                        xRow.Font.Color = Color.Red;

                        xCode = xRow[1].DisplayText;
                        xName = xRow[2].DisplayText.Trim();
                        xUnit = xRow[3].DisplayText;
                        xRate = xRow[4].DisplayText;
                        xDescription = xRow[5].DisplayText;


                        // A second row with an ID that was already accepted is ignored and stays
                        // red.
                        if (!xLstRes.Exists(p => p.xID == xID))
                        {
                            // Names and codes are compared case-sensitively and only against rows
                            // accepted so far, and a blank name rejects the row.
                            if (xName != "" && !xLstRes.Exists(p=>p.xName == xName) && !xLstRes.Exists(p =>p.xCode == xCode))
                            {
                                //1. Add Group 
                                if (xID.Length == 3)
                                {
                                    xLstRes.Add(new Resource(xID, xCode, xName, xDescription, "-", 0));
                                    xRow.Font.Color = Color.Black;
                                }

                                //2. Sub Group Level 1 
                                else if (xID.Length == 6)
                                {
                                    // A subgroup row is accepted only if its group row appears
                                    // above it, so the sheet order matters; moving a group below
                                    // its subgroups makes them stay red.
                                    if (!xLstRes.Exists(p => p.xID == xID.Substring(0, 3)))
                                    {
                                        continue;
                                    }

                                    xLstRes.Add(new Resource(xID, xCode, xName, xDescription, "-", 0));
                                    xRow.Font.Color = Color.Black;
                                }

                                //3. Resource
                                else if (xID.Length == 9)
                                {

                                    if (!xLstRes.Exists(p => p.xID == xID.Substring(0, 3)) || !xLstRes.Exists(p => p.xID == xID.Substring(0, 6)))
                                    {
                                        continue;
                                    }

                                    Unit xExsUnit = new Unit();
                                    // The unit is matched by the name in column 3; an unknown name
                                    // skips the row, leaving it red.
                                    if (!Units.xGetByName(xUnit, out xExsUnit)) { continue; }

                                    double xRte = 0;
                                    // An unreadable rate still accepts the row, with a rate of 0.
                                    double.TryParse(xRate, out xRte);
                                    xLstRes.Add(new Resource(xID, xCode, xName, xDescription, xExsUnit.xID, xRte));
                                    xRow.Font.Color = Color.Black;

                                }
                            }
                        }
                    }
                }

                // The catalogue is replaced only after the whole sheet has been read, so an
                // exception part way through leaves mLst as it was.
                mLst = xLstRes;
                xSerialize();

            }
            catch (Exception ex) { MessageBox.Show(ex.Message); return; }
            finally
            {
                SpSh.EndUpdate();
            }
        }

        /// <summary>
        /// Deletes the selected subgroup together with everything under it, or a single item.
        /// Groups (level 0) are never deleted here. Afterwards the catalogue is saved, the tree is
        /// rebuilt, and the node that held the deleted entry is expanded again.
        /// </summary>
        public static void xDelete(TreeView TV)
        {
            try
            {
               
                if (TV.SelectedNode == null) { return; }
                // Checking for null first keeps Level from being read on a missing selection.
                if (TV.SelectedNode.Level == 0) { return; }
                int seln = TV.SelectedNode.Level;
                string xID69 = TV.SelectedNode.Name;

                if (seln == 1)
                {
                    // Every record whose first six characters equal the subgroup ID is removed.
                    // For example, deleting 101102 also removes 101102101 and 101102102.
                    mLst.RemoveAll(p => p.xID.Length >= 6 && p.xID.Substring(0, 6) == xID69);
                }

                else
                {
                    mLst.RemoveAll(p => p.xID == xID69);
                }

                xSerialize();
                xPopTV(TV);

                // xPopTV rebuilt the tree collapsed, so the parent of the deleted node is reopened
                // through the ID prefixes.
                if (seln == 1) { TV.Nodes[xID69.Substring(0, 3)].Expand(); }
                if (seln == 2) { TV.Nodes[xID69.Substring(0, 3)].Nodes[xID69.Substring(0, 6)].Expand(); }
            }
            catch { }
        }

        /// <summary>
        /// Removes everything under group ResType but keeps the group record itself, because of the
        /// Length greater than 3 test. For example, "103" removes 103101 and 103101101 while
        /// keeping 103.
        /// </summary>
        public static void xDeleteAll(string ResType)
        {
            try
            {
                // The test uses only the first three characters, so it covers both subgroups and
                // items in one pass.
                mLst.RemoveAll(p => p.xID.Length > 3 && p.xID.Substring(0, 3) == ResType);
                xSerialize();
            }
            catch { }
        }
        
        /// <summary>
        /// Rebuilds the three-level tree from scratch. Each node's key and tooltip are its ID,
        /// siblings are ordered by xSeqNo, and item text is "name (unit name)". A record whose
        /// parent is missing is not shown, and 12-character records are never drawn. Other methods
        /// find nodes through these ID keys.
        /// </summary>
        public static void xPopTV(TreeView xTV)
        {
            try
            {
                xTV.Nodes.Clear();
                var xLst3 = mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xSeqNo).ToList();
                for (int i = 0; i < xLst3.Count; i++)
                {
                    TreeNode xend3 = xTV.Nodes.Add(xLst3[i].xID, xLst3[i].xName);
                    xend3.ToolTipText = xLst3[i].xID;
                    // Each level is a fresh scan of the whole list, filtered by length and parent
                    // prefix.
                    var xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xLst3[i].xID).OrderBy(p => p.xSeqNo).ToList();
                    for (int x = 0; x < xLst6.Count; x++)
                    {
                        TreeNode xTN6 = xend3.Nodes.Add(xLst6[x].xID, xLst6[x].xName);
                        xTN6.ToolTipText = xLst6[x].xID;
                        var xLstGED = mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xLst6[x].xID).OrderBy(p => p.xSeqNo).ToList();

                        for (int j = 0; j < xLstGED.Count; j++)
                        {

                            // The unit name is looked up per item at draw time, so renaming a unit
                            // shows up on the next redraw.
                            TreeNode xEend = xTN6.Nodes.Add(xLstGED[j].xID, xLstGED[j].xName + " (" + Units.xGetNameFromID(xLstGED[j].xUnitID) + ")");
                            xEend.ToolTipText = xLstGED[j].xID;
                        }
                    }
                }


              
            }
            catch
            { }
        }

        /// <summary>
        /// Two-level variant of xPopTV with groups and their subgroups only, ordered by xSeqNo and
        /// keyed by ID, without tooltips.
        /// </summary>
        public static void xPopTV36(TreeView xTV)
        {
            try
            {

                xTV.Nodes.Clear();

                var xLst3 = mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xSeqNo).ToList();

                for (int i = 0; i < xLst3.Count; i++)
                {
                    TreeNode xend3 = xTV.Nodes.Add(xLst3[i].xID, xLst3[i].xName);
                    var xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xLst3[i].xID).OrderBy(p => p.xSeqNo).ToList();

                    for (int j = 0; j < xLst6.Count; j++)
                    {
                        xend3.Nodes.Add(xLst6[j].xID, xLst6[j].xName);
                    }
                }


            }
            catch { }
        }

        /// <summary>
        /// Loads the record of the selected node into the editor boxes. The unit tree is collapsed
        /// and deselected first, so a stale unit never stays selected. Rate and unit are filled
        /// only for items; groups and subgroups get an empty rate box. Exceptions, such as a
        /// missing selection, end the method silently.
        /// </summary>
        public static void xPopInRev(TreeView TV, TextBox txtCode, TextBox txtName, TextBox txtDescription, TreeView TVUnit, TextBox txtRate)
        {
            try
            {
                // Clearing the unit selection before the lookup means an unknown ID leaves the
                // unit tree cleared but the text boxes unchanged.
                TVUnit.CollapseAll();
                TVUnit.SelectedNode = null;

                Resource xItem = mLst.Find(p => p.xID == TV.SelectedNode.Name);
                if (xItem == null)
                    return;

                txtCode.Text = xItem.xCode;
                txtName.Text = xItem.xName;
                txtDescription.Text = xItem.xDescription;
                txtRate.Text = "";
                // Only 9-character IDs show a rate and a unit.
                if (TV.SelectedNode.Name.Length == 9)
                {
                    txtRate.Text = xItem.xRate.ToString();
                    Unit xUnit = new Unit();
                    if (xItem.xUnitID.Length == 6)
                    {
                        if (Units.xGetByID(xItem.xUnitID, out xUnit))
                        {
                            // The unit node is found through its 3-character group key and then
                            // its full ID; if that path is missing, the exception is caught and no
                            // unit is selected.
                            TVUnit.SelectedNode = TVUnit.Nodes[xUnit.xID.Substring(0, 3)].Nodes[xUnit.xID];
                            TVUnit.SelectedNode.Parent.Expand();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same tree as xPopTV, but it keeps only items for which ResCompositions.xCheckIfCRes is
        /// true. Subgroups and groups left without children are removed, so only branches leading
        /// to such items remain. Nodes carry no tooltips.
        /// </summary>
        public static void xPopTV_CRes(TreeView xTV)
        {
            try
            {
                xTV.Nodes.Clear();
                var xLst3 = mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xSeqNo).ToList();
                for (int i = 0; i < xLst3.Count; i++)
                {
                    TreeNode xend3 = xTV.Nodes.Add(xLst3[i].xID, xLst3[i].xName);
                    var xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xLst3[i].xID).OrderBy(p => p.xSeqNo).ToList();
                    for (int x = 0; x < xLst6.Count; x++)
                    {
                        TreeNode xTN6 = xend3.Nodes.Add(xLst6[x].xID, xLst6[x].xName);
                        var xLstGED = mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xLst6[x].xID).OrderBy(p => p.xSeqNo).ToList();

                        for (int j = 0; j < xLstGED.Count; j++)
                        {
                            // Items that fail the test are not added, which is what can leave a
                            // subgroup empty for the check below.
                            if (ResCompositions.xCheckIfCRes(xLstGED[j].xID))
                            {
                                TreeNode xEend = xTN6.Nodes.Add(xLstGED[j].xID, xLstGED[j].xName + " (" + Units.xGetNameFromID(xLstGED[j].xUnitID) + ")");
                            }
                            
                        }
                        // Pruning happens bottom-up: an empty subgroup is removed first, which can
                        // then leave its group empty for the check after the loop.
                        if (xTN6.Nodes.Count == 0) { xTN6.Remove(); }
                    }
                    if (xend3.Nodes.Count == 0) { xend3.Remove(); }
                }


             
            }
            catch
            { }
        }


        /// <summary>
        /// Writes the catalogue to the "Resources" sheet in the layout xSaveSpSh reads back. Row 0
        /// is the header; then each group is followed by its subgroups, and each subgroup by its
        /// items, all ordered by ID rather than xSeqNo. The unit column shows "-" for groups and
        /// subgroups and the unit name for items.
        /// </summary>
        public static void xPopEdSpSh(SpreadsheetControl SpSh)
        {
            try
            {
                SpSh.BeginUpdate();
                DevExp.CheckWSExists(SpSh.Document, "Resources");

                Worksheet xWS = SpSh.Document.Worksheets["Resources"];
                SpSh.Document.Worksheets.ActiveWorksheet = xWS;
                // Old content is cleared first so rows from a previous, longer catalogue do not
                // remain below the new data.
                xWS.GetUsedRange().Clear();
                xWS.FreezeRows(0);
                // With an empty catalogue the sheet is left cleared, without even the header row.
                if (mLst.Count == 0) { return; }
             
                // Works on a copy of the list, holding the same Resource objects, while filling
                // the sheet.
                List<Resource> xRes = mLst.ToList();
                List<Resource> xLst3 = new List<Resource>() { };

                // Groups are written in ID order, so this sheet can order them differently from
                // the trees, which follow xSeqNo.
                xLst3 = xRes.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xID).ToList();

                int xRow = 0;
                Row xR = xWS.Rows[xRow];

                xR.Font.Bold = true;
                // These header texts are only labels; xSaveSpSh reads by column position and skips
                // row 0.
                xR[0].Value = "xID";
                xR[1].Value = "Code";
                xR[2].Value = "Name";
                xR[3].Value = "Unit";
                xR[4].Value = "Rate";
                xR[5].Value = "Desc";

                for (int i = 0; i < xLst3.Count; i++)
                {
                    xRow++; xR = xWS.Rows[xRow];
                    xR[0].Value = xLst3[i].xID;
                    xR[1].Value = xLst3[i].xCode;
                    xR[2].Value = xLst3[i].xName;
                    xR[3].Value = "-";
                    xR[4].Value = xLst3[i].xRate;
                    xR[5].Value = xLst3[i].xDescription;
                  

                   // A subgroup whose group record is missing is never written, and the same holds
                   // for an item whose subgroup is missing.
                   List<Resource> xLst6 = xRes.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xLst3[i].xID).OrderBy(p => p.xID).ToList();

                    for (int j = 0; j < xLst6.Count; j++)
                    {
                        xRow++; xR = xWS.Rows[xRow];
                        xR[0].Value = xLst6[j].xID;
                        xR[1].Value = xLst6[j].xCode;
                        xR[2].Value = xLst6[j].xName;
                        xR[3].Value = "-";
                        xR[4].Value = xLst6[j].xRate;
                        xR[5].Value = xLst6[j].xDescription;

                        List<Resource> xLstGED = xRes.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xLst6[j].xID).OrderBy(p => p.xID).ToList();

                        for (int k = 0; k < xLstGED.Count; k++)
                        {
                            xRow++; xR = xWS.Rows[xRow];
                            xR[0].Value = xLstGED[k].xID;
                            xR[1].Value = xLstGED[k].xCode;
                            xR[2].Value = xLstGED[k].xName;
                            xR[3].Value = Units.xGetNameFromID(xLstGED[k].xUnitID);
                            xR[4].Value = xLstGED[k].xRate;
                            xR[5].Value = xLstGED[k].xDescription;

                      
                        }
                    }
                }

                ColumnCollection xCol = xWS.Columns;
                // Column 0 is hidden but still holds the IDs that xSaveSpSh reads back to match
                // each row to its level and parent.
                xCol[0].Visible = false;
                xCol[1].Width = 500;
                xCol[2].Width = 1000;
                xCol[5].Width = 1000;
            }
            catch { return; }
            finally
            {
                SpSh.EndUpdate();
            }
        }

        /// <summary>
        /// Draws only the items whose IDs ResCompositions.xGetDistPresId returns, under their group
        /// and subgroup, ordered by xSeqNo. A group or subgroup appears only when it prefixes a
        /// listed ID, so no pruning pass is needed. Each returned ID needs at least six characters;
        /// a shorter one throws and leaves the tree empty.
        /// </summary>
        public static void xPopTV_PRes(TreeView xTV)
        {
            try
            {
                xTV.Nodes.Clear();
                List<string> xLstResources = ResCompositions.xGetDistPresId();

                // Prefixes of the listed IDs. For example, item 104102101 contributes group 104
                // and subgroup 104102.
                List<string> xLst1 = xLstResources.Select(p => p.Substring(0, 3)).Distinct().ToList();
                List<string> xLst2 = xLstResources.Select(p => p.Substring(0, 6)).Distinct().ToList();

                List<Resource> xLst3 = mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xSeqNo).ToList();

                for (int i = 0; i < xLst3.Count; i++)
                {
                    // A listed ID whose group or subgroup is missing from the catalogue cannot
                    // appear, because nodes are drawn from catalogue records only.
                    if (xLst1.Contains(xLst3[i].xID))
                    {
                        TreeNode xendG = xTV.Nodes.Add(xLst3[i].xID, xLst3[i].xName);
                        List<Resource> xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xLst3[i].xID).OrderBy(p => p.xSeqNo).ToList();

                        for (int j = 0; j < xLst6.Count; j++)
                        {
                            if (xLst2.Contains(xLst6[j].xID))
                            {
                                TreeNode xEndS = xendG.Nodes.Add(xLst6[j].xID, xLst6[j].xName);
                                List<Resource> xLstGED = mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xLst6[j].xID).OrderBy(p => p.xSeqNo).ToList();
                                for (int k = 0; k < xLstGED.Count; k++)
                                {
                                    if (xLstResources.Contains(xLstGED[k].xID))
                                    {
                                        TreeNode xEnd = xEndS.Nodes.Add(xLstGED[k].xID, xLstGED[k].xName + " (" + Units.xGetNameFromID(xLstGED[k].xUnitID) + ")");
                                    }
                                }
                            }
                        }
                    }
                }




            }
            catch { return; }
        }

        /// <summary>
        /// Save handler for the editor. A subgroup is validated with xValidation6 and keeps the
        /// unit "-", while an item is validated with xValidation9 and takes the selected unit.
        /// After the update the tree is rebuilt and the edited node is selected again. Groups are
        /// not edited here.
        /// </summary>
        public static void xUpdateClick(TreeView TVResource, TextBox txtCode, TextBox txtName, TextBox txtDescription, TextBox txtRate, TreeView TVUnit)
        {
            try
            {
                string xResourceID = TVResource.SelectedNode.Name;
                // Group IDs have three characters, so this return keeps groups out of the edit
                // path.
                if (xResourceID.Length < 6) { return; }
                string xUnitID = "-";
                if (xResourceID.Length == 6)
                {
                    
                    if (!xValidation6(TVResource, txtCode, txtName, txtDescription, txtRate, "Edit")) { return; }
                }
                else if (xResourceID.Length == 9)
                {
                    if (!xValidation9(TVResource, txtCode, txtName, txtDescription, txtRate, TVUnit, "Edit")) { return; }
                    // Validation has confirmed a level-1 unit node, so reading its key is valid
                    // here.
                    xUnitID = TVUnit.SelectedNode.Name;
                }
                xUpdate(xResourceID, txtCode.Text, txtName.Text, txtDescription.Text, xUnitID, Convert.ToDouble(txtRate.Text));
                xPopTV(TVResource);
                if (xResourceID.Length == 6)
                {
                    // The rebuilt tree is keyed by ID, so the edited record is found again through
                    // its prefixes; its ID does not change on update.
                    TVResource.SelectedNode = TVResource.Nodes[xResourceID.Substring(0, 3)].Nodes[xResourceID];
                }
                else if (xResourceID.Length == 9)
                {
                    TVResource.SelectedNode = TVResource.Nodes[xResourceID.Substring(0, 3)].Nodes[xResourceID.Substring(0, 6)].Nodes[xResourceID];
                }
            }
            catch { }
        }

        /// <summary>
        /// Overwrites code, name, description, unit and rate of the record with this ID and saves
        /// the catalogue. The ID and xSeqNo stay as they were, so the record keeps its place among
        /// its siblings. An unknown ID does nothing.
        /// </summary>
        private static void xUpdate(string xResourceID, string xCode, string xName, string xDescription, string xUnitID, double xRate)
        {
            try
            {
                if (!mLst.Exists(p => p.xID == xResourceID)) { return; }
                int xI = mLst.FindIndex(p => p.xID == xResourceID);
                mLst[xI].xCode = xCode;
                mLst[xI].xName = xName;
                mLst[xI].xDescription = xDescription;
                mLst[xI].xUnitID = xUnitID;
                // The rate is stored rounded to two decimals; for example, 7.456 is saved as 7.46.
                mLst[xI].xRate = Math.Round(xRate, 2);
                xSerialize();
            }
            catch { }

        }

        public static void xUpDateResCapacity1(string xResID, int xCapacity)
        {
            try
            {
                int xI = mLst.FindIndex(p => p.xID == xResID);
            }
            catch { }
        }

        /// <summary>
        /// Changes the rate of a record in memory only. Nothing is saved here, so the change
        /// reaches the file only when a later call runs xSerialize.
        /// </summary>
        public static void xUpdateRate(string xResID, double xRate)
        {
            try
            {
                Resource xItem = mLst.Find(p => p.xID == xResID);
                if (xItem != null) { xItem.xRate = xRate; }
            }
            catch { }
        }

        /// <summary>
        /// Reads the active sheet: column 0 is the resource ID, column 3 the rate. Rows with a
        /// blank ID, a blank rate or an unknown ID are skipped silently. An invalid rate reloads the
        /// saved catalogue, so rates changed above it are neither kept nor saved.
        /// </summary>
        public static void xSaveRate(IWorkbook xWB)
        {
            try
            {

                Worksheet xWS = xWB.Worksheets.ActiveWorksheet;
                CellRange xRange = xWS.GetUsedRange();

                // Starting at 1 skips the header row, and BottomRowIndex is zero-based, so the
                // last used row is included.
                for (int i = 1; i <= xRange.BottomRowIndex; i++)
                {
                    string xResID;
                    if (xWS[i, 0].Value == null || xWS[i, 0].Value.ToString() == "") { continue; }
                    if (xWS[i, 3].Value == null || xWS[i, 3].Value.IsEmpty) { continue; }

                    xResID = xWS[i, 0].Value.ToString();

                    Resource xRes = new Resource();

                    if (Resources.xGetByID(xResID, out xRes) == false) { continue; }

                    double xRate = 0;
                    // A negative rate is treated the same as text that is not a number.
                    if (!double.TryParse(xWS[i, 3].Value.ToString(), out xRate) || xRate < 0)
                    {
                        xDeserialize();
                        MessageBox.Show("Invalid Rate");
                        return;
                    }
                    xRes = mLst.Find(p => p.xID == xResID);
                    if (xRes != null)
                    {
                        xRes.xRate = xRate;
                    }

                }
                xSerialize();
            
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Moves the selected 12-character node one place up or down among its siblings by swapping
        /// xSeqNo values with its neighbour, then saves, redraws and reselects it. Only a node at
        /// tree level 3 with a 12-character key is handled. The tree's BeginUpdate is matched by
        /// EndUpdate in the finally block, so every early return still resumes drawing.
        /// </summary>
        public static void UpOrDown12(TreeView TV, bool MoveUp)
        {
            try
            {
                TV.BeginUpdate();
                if (TV.SelectedNode == null)
                { return; }
                if (TV.SelectedNode.Level != 3)
                { return; }
                string xID = TV.SelectedNode.Name;
                var xLst = new List<Resource>() { };
                if (xID.Length != 12) { return; }

                xLst = mLst.FindAll(p => p.xID.Length == 12 && p.xID.Substring(0, 9) == xID.Substring(0, 9));
                if (xLst.Count < 2) { return; }
                xLst = xLst.OrderBy(p => p.xSeqNo).ToList();
                // If any two siblings share a sequence number, swapping would change nothing, so
                // all of them are first renumbered 0, 1, 2 and so on in their current order.
                if (xLst.Count() != xLst.Select(p => p.xSeqNo).Distinct().Count())
                {
                    for (int i = 0; i < xLst.Count; i++)
                    {
                        xLst[i].xSeqNo = i;
                    }
                }
                // Reversing the list turns a move down into a move up, so the single loop below
                // serves both directions. A node that is already first in the chosen direction is
                // left where it is.
                if (!MoveUp) { xLst.Reverse(); }
                if (xLst[0].xID == xID) { return; }

                // Example: siblings A(5), B(7), C(9) with C moving up. C takes 7 and B takes 9,
                // and the new order is A, C, B.
                for (int i = 1; i < xLst.Count; i++)
                {
                    if (xLst[i].xID == xID)
                    {
                        int xSn = xLst[i].xSeqNo;
                        xLst[i].xSeqNo = xLst[i - 1].xSeqNo;
                        xLst[i - 1].xSeqNo = xSn;
                    }
                }
                // The swapped numbers are saved before the redraw, and xPopTV orders siblings by
                // them.
                xSerialize();
                xPopTV(TV);

                TV.SelectedNode = TV.Nodes[xID.Substring(0, 3)].Nodes[xID.Substring(0, 6)].Nodes[xID.Substring(0, 9)].Nodes[xID];
              
            }
            catch { return; }
            finally
            {
                TV.EndUpdate();
            }

        }

        /// <summary>
        /// Same swap as UpOrDown12, applied to an item (tree level 2, 9-character key) among the
        /// items of its subgroup; afterwards the item is reselected through its group and subgroup
        /// keys.
        /// </summary>
        public static void UpOrDown9(TreeView TV, bool MoveUp)
        {
            try
            {
                TV.BeginUpdate();
                if (TV.SelectedNode == null)
                { return; }
                if (TV.SelectedNode.Level != 2)
                { return; }
                string xID = TV.SelectedNode.Name;
                var xLst = new List<Resource>() { };
                if (xID.Length != 9) { return; }

                xLst = mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xID.Substring(0, 6));
                if (xLst.Count < 2) { return; }
                xLst = xLst.OrderBy(p => p.xSeqNo).ToList();
                if (xLst.Count() != xLst.Select(p => p.xSeqNo).Distinct().Count())
                {
                    for (int i = 0; i < xLst.Count; i++)
                    {
                        xLst[i].xSeqNo = i;
                    }
                }
                if (!MoveUp) { xLst.Reverse(); }
                if (xLst[0].xID == xID) { return; }

                for (int i = 1; i < xLst.Count; i++)
                {
                    if (xLst[i].xID == xID)
                    {
                        int xSn = xLst[i].xSeqNo;
                        xLst[i].xSeqNo = xLst[i - 1].xSeqNo;
                        xLst[i - 1].xSeqNo = xSn;
                    }
                }
                xSerialize();
                xPopTV(TV);

                TV.SelectedNode = TV.Nodes[xID.Substring(0, 3)].Nodes[xID.Substring(0, 6)].Nodes[xID];


            
            }
            catch { return; }
            finally
            {
                TV.EndUpdate();
            }

        }

        /// <summary>
        /// Same swap as UpOrDown12, applied to a subgroup (tree level 1, 6-character key) among the
        /// subgroups of its group.
        /// </summary>
        public static void UpOrDown6(TreeView TV, bool MoveUp)
        {
            try
            {
                TV.BeginUpdate();
                if (TV.SelectedNode == null)
                { return; }
                if (TV.SelectedNode.Level != 1)
                { return; }
                string xID = TV.SelectedNode.Name;
                var xLst = new List<Resource>() { };
                if (xID.Length != 6) { return; }

                xLst = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xID.Substring(0, 3));
                if (xLst.Count < 2) { return; }
                xLst = xLst.OrderBy(p => p.xSeqNo).ToList();
                if (xLst.Count() != xLst.Select(p => p.xSeqNo).Distinct().Count())
                {
                    for (int i = 0; i < xLst.Count; i++)
                    {
                        xLst[i].xSeqNo = i;
                    }
                }
                if (!MoveUp) { xLst.Reverse(); }
                if (xLst[0].xID == xID) { return; }

                for (int i = 1; i < xLst.Count; i++)
                {
                    if (xLst[i].xID == xID)
                    {
                        int xSn = xLst[i].xSeqNo;
                        xLst[i].xSeqNo = xLst[i - 1].xSeqNo;
                        xLst[i - 1].xSeqNo = xSn;
                    }
                }
                xSerialize();
                xPopTV(TV);

                TV.SelectedNode = TV.Nodes[xID.Substring(0, 3)].Nodes[xID];


            
            }
            catch { return; }
            finally
            {
                TV.EndUpdate();
            }

        }

        /// <summary>
        /// Renumbers sequence numbers in memory without saving. All subgroups, across every group,
        /// become 0, 1, 2 and so on in their current order. Items under each subgroup become 100,
        /// 101 and so on. Relative order within each sibling set is unchanged.
        /// </summary>
        public static void ReOrderSeqNo()
        {
            try
            {
                // Subgroups of different groups are numbered in a single sequence, which does not
                // matter because siblings are only ever compared with each other.
                List<Resource> xLst3 = Resources.xGetList6().OrderBy(p => p.xSeqNo).ToList();

                for (int i = 0; i < xLst3.Count; i++)
                {
                    xLst3[i].xSeqNo = i;
                    List<Resource> xLst6 = Resources.xGetList9(xLst3[i].xID).OrderBy(p => p.xSeqNo).ToList();
                    for (int x = 0; x < xLst6.Count; x++)
                    {
                        // Items start at 100 under every subgroup, so items in different subgroups
                        // share numbers.
                        xLst6[x].xSeqNo = x + 100;
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Exact ID match, with no try block.
        /// </summary>
        public static bool xExistID(string xID)
        {
            return mLst.Exists(p => p.xID == xID);
        }
        /// <summary>
        /// Case-sensitive and untrimmed, unlike the add and edit validation, which ignores case.
        /// </summary>
        public static bool xExistName(string xName)
        {
            return mLst.Exists(p => p.xName == xName);
        }
       

        //Other Functions

        public static void xCheckGroup(List<string> xLstGroupID)
        {
            try
            {
                // Each missing group gets a record with unit "-" and rate 0, named as in
                // PTM_DemoProject.ReadResource; other IDs are named by the ID itself.
                Dictionary<string, string> xNames = new Dictionary<string, string>() { { "101", "Materials" }, { "103", "Labour" },
                    { "104", "Machinery" }, { "105", "Transport" }, { "106", "Services" }, { "107", "Rents and Other Costs" }, { "110", "Final Items" } };
                // The flag limits saving to one write, and only when a group was actually added,
                // so an ordinary load does not rewrite the file.
                bool xAdded = false;
                for (int i = 0; i < xLstGroupID.Count; i++)
                {
                    string xID = xLstGroupID[i];

                    if (mLst.Exists(p => p.xID == xID)) { continue; }
                    string xName = xNames.ContainsKey(xID) ? xNames[xID] : xID;
                    // The ID doubles as the code and the name as the description. Each added group
                    // takes the catalogue-wide sequence maximum plus one, so groups added in one
                    // pass keep the order of xLstGroupID after the existing groups.
                    mLst.Add(new Resource(xID, xID, xName, xName, "-", 0) { xSeqNo = xGetNewSeqNo() });
                    xAdded = true;
                }
                if (xAdded) { xSerialize(); }

            }
            catch { }
        }

        public static bool xCheckDependency(string xResourceID)
        {
            try
            {

                return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// Exact, case-sensitive match, like xExistName, but an exception gives false instead of
        /// propagating.
        /// </summary>
        public static bool NameExists(string xName)
        {
            try
            {
                return mLst.Exists(p => p.xName == xName);
            }
            catch { return false; }
        }

        /// <summary>
        /// Same as xExistID, except that an exception gives false.
        /// </summary>
        public static bool IDExists(string xID)
        {
            try
            {
                return mLst.Exists(p => p.xID == xID);
            }
            catch { return false; }
        }

        /// <summary>
        /// Each group row is written before its subgroups, so ReadFile takes them back. Commas are
        /// removed from text fields rather than quoted, so each line splits into exactly six
        /// fields. Group and subgroup rows leave unit and rate empty.
        /// </summary>
        public static bool IWriteToFileAll(string xFileName, bool xOpen)
        {
            try
            {
                string xStr;
                StringBuilder xSb = new StringBuilder();
                xStr = "xID,ItemCode,ShortName,Description,Unit,Rate";
                xSb.AppendLine(xStr);

                // Groups, subgroups and items are each written in xSeqNo order, which is the order
                // shown in the trees, so ReadFile's row-based numbering keeps that order on
                // import.
                var xLst3 = mLst.FindAll(p => p.xID.Length == 3).OrderBy(p => p.xSeqNo).ToList();
                for (int i = 0; i < xLst3.Count; i++)
                {
                    string xID3 = xLst3[i].xID;
                    xSb.AppendLine(xID3 + "," + xLst3[i].xCode.Replace(",", "") + "," + xLst3[i].xName.Replace(",", "") + "," + xLst3[i].xDescription.Replace(",", "") + ",,");
                    var xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xID3).OrderBy(p => p.xSeqNo).ToList();
                    for (int x = 0; x < xLst6.Count; x++)
                    {
                        xStr = xLst6[x].xID + "," + xLst6[x].xCode.Replace(",", "") + "," + xLst6[x].xName.Replace(",", "") + "," + xLst6[x].xDescription.Replace(",", "") + "," + "" + ",";
                        xSb.AppendLine(xStr);
                            

                        var xLstGED = mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xLst6[x].xID).OrderBy(p => p.xSeqNo).ToList();

                        for (int j = 0; j < xLstGED.Count; j++)
                        {
                            string xUntName = Units.xGetNameFromID(xLstGED[j].xUnitID);
                            // An item line carries the unit name rather than its ID, and ReadFile
                            // turns the name back into an ID. The rate is written with the default
                            // ToString formatting.
                            xStr = xLstGED[j].xID + "," + xLstGED[j].xCode.Replace(",", "") + "," + xLstGED[j].xName.Replace(",", "") + "," + xLstGED[j].xDescription.Replace(",", "") + "," + xUntName + "," + xLstGED[j].xRate.ToString();
                            xSb.AppendLine(xStr);
                              
                        }
                    }
                }

                // StreamWriter on a path overwrites any existing file and writes UTF-8.
                StreamWriter xStWriter = new StreamWriter(xFileName);
                xStWriter.Write(xSb);
                xStWriter.Close();

                if (xOpen)
                {
                    // UseShellExecute opens the file with the program the system associates with
                    // its extension. A failure to open also returns false, even though the file
                    // has already been written.
                    ProcessStartInfo xPsi = new ProcessStartInfo() { FileName = xFileName, UseShellExecute = true };
                    Process xPs = new Process() { StartInfo = xPsi };
                    xPs.Start();
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Same layout as IWriteToFileAll, limited to one group and everything under it. The
        /// group's own line is written only when the record exists; its subgroups and items are
        /// written either way.
        /// </summary>
        public static bool IWriteToFile(string xFileName, string xID3, bool xOpen)
        {
            try
            {
                string xStr;
                StringBuilder xSb = new StringBuilder();
                xStr = "xID,ItemCode,ShortName,Description,Unit,Rate";
                xSb.AppendLine(xStr);

                // The group is looked up by exact ID, so xID3 must be the 3-character group ID
                // itself.
                Resource xGroup = mLst.Find(p => p.xID == xID3);
                if (xGroup != null)
                {
                    xSb.AppendLine(xID3 + "," + xGroup.xCode.Replace(",", "") + "," + xGroup.xName.Replace(",", "") + "," + xGroup.xDescription.Replace(",", "") + ",,");
                }

                var xLst6 = mLst.FindAll(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xID3).OrderBy(p => p.xSeqNo).ToList();
                for (int x = 0; x < xLst6.Count; x++)
                {
                    xStr = xLst6[x].xID + "," + xLst6[x].xCode.Replace(",", "") + "," + xLst6[x].xName.Replace(",", "") + "," + xLst6[x].xDescription.Replace(",", "") + "," + "" + ",";
                    xSb.AppendLine(xStr);

                    var xLstGED = mLst.FindAll(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xLst6[x].xID).OrderBy(p => p.xSeqNo).ToList();

                    for (int j = 0; j < xLstGED.Count; j++)
                    {
                        string xUntName = Units.xGetNameFromID(xLstGED[j].xUnitID);
                        xStr = xLstGED[j].xID + "," + xLstGED[j].xCode.Replace(",", "") + "," + xLstGED[j].xName.Replace(",", "") + "," + xLstGED[j].xDescription.Replace(",", "") + "," + xUntName + "," + xLstGED[j].xRate.ToString();
                        xSb.AppendLine(xStr);
                            
                    }
                }


               

                StreamWriter xStWriter = new StreamWriter(xFileName);
                xStWriter.Write(xSb);
                xStWriter.Close();

                if (xOpen)
                {
                    ProcessStartInfo xPsi = new ProcessStartInfo() { FileName = xFileName, UseShellExecute = true };
                    Process xPs = new Process() { StartInfo = xPsi };
                    xPs.Start();
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Imports a comma-separated file in the layout the two write methods produce, replacing
        /// the whole catalogue and saving it. The first line is skipped as a header. A parent must
        /// appear above its children, because subgroups and items are accepted only once their
        /// parent row has been accepted. A row that fails validation asks the user whether to skip
        /// it or stop; stopping returns false.
        /// </summary>
        public static bool ReadFile(string xFileName)
        {
            int xRowNo = 0;
            try
            {
                string xID = "";
                List<Resource> xItems = new List<Resource> { };


                string xCode;
                string xName;
                string xDescription;
                string xBillUnit;
                string xRate;
                string xErr = "";

                if (!System.IO.File.Exists(xFileName))
                {
                    MessageBox.Show("File Does Not Exist.. " + Environment.NewLine + xFileName + Environment.NewLine + " ");
                    return false;
                }

                // The reader is closed however the import ends.
                using StreamReader xStrRdr = new StreamReader(xFileName);
                string xRead;
                // Accepted rows collect in xItems and replace mLst only after the last line, so an
                // aborted import leaves the catalogue as it was.
                xStrRdr.ReadLine();
                do
                {
                    Application.DoEvents();
                    // xRowNo counts data lines from 1, so the row number shown in messages is one
                    // less than the file's line number.
                    xRowNo++;
                    xRead = xStrRdr.ReadLine();
                    if (xRead == null) { break; }
                    // Single quotes are stripped before splitting, and fields are split on every
                    // comma, with no quoting recognised.
                    xRead = xRead.Trim().Replace("'", "");

                    string[] xArr = xRead.Split(',');
                    // A short line stops the whole import at once, without the skip prompt, and
                    // the catalogue is left unchanged.
                    if (xArr.Length < 6)
                    {
                        MessageBox.Show("Column Missing In Row No " + xRowNo.ToString());
                        return false;
                    }
                    xID = xArr[0].Trim();
                    xCode = xArr[1].Trim();
                    xName = xArr[2].Trim();
                    xDescription = xArr[3].Trim();
                    xBillUnit = xArr[4].Trim();
                    xRate = xArr[5].Trim();

                    // Blank-ID lines are passed over; a repeated ID is also passed over silently,
                    // because of the Exists check that follows.
                    if (xID.Trim() != "")
                    {
                        // A subgroup or item whose parent was not accepted matches none of the
                        // branches below and is dropped without any message, and the same happens
                        // to IDs of any other length.
                        if (!xItems.Exists(p => p.xID == xID))
                        {
                            //1. Add Group
                            if (xID.Length == 3)
                            {
                                if (IValidationReadFile(xItems, xID, xCode, xName, xBillUnit, xRate, out xErr))
                                {
                                    Resource xItem = new Resource();
                                    xItem.xID = xID;
                                    xItem.xCode = xCode;
                                    xItem.xName = xName;
                                    xItem.xDescription = xDescription;
                                    // Groups get the row number plus 100, and subgroups and items
                                    // get the row number alone. For example, a group on data row 1
                                    // gets 101 and its subgroup on row 2 gets 2. Only siblings are
                                    // ever compared, so file order decides display order.
                                    xItem.xSeqNo = xRowNo + 100;
                                    xItems.Add(xItem);
                                }
                                else
                                {
                                    if (MessageBox.Show(xErr + " : Error Near Line No " + xRowNo.ToString() + " Do You Wish To Skip Row And Continue ?", "Error", MessageBoxButtons.YesNo) == DialogResult.No)
                                    {
                                        return false;
                                    }
                                }
                            }

                            //2. Sub Group
                            else if (xID.Length == 6 && xItems.Exists(p => p.xID.Length == 3 && p.xID == xID.Substring(0, 3)))
                            {
                                // Validation compares the row only with rows accepted earlier in
                                // this file, not with the current catalogue.
                                if (IValidationReadFile(xItems, xID, xCode, xName, xBillUnit, xRate, out xErr))
                                {
                                    Resource xItem = new Resource();
                                    xItem.xID = xID;
                                    xItem.xCode = xCode;
                                    xItem.xName = xName;
                                    xItem.xDescription = xDescription;
                                    // For groups and subgroups, unit and rate are not set, so they
                                    // keep whatever defaults a new Resource has.
                                    xItem.xSeqNo = xRowNo;
                                    xItems.Add(xItem);
                                }
                                else
                                {
                                    if (MessageBox.Show(xErr + " : Error Near Line No " + xRowNo.ToString() + " Do You Wish To Skip Row And Continue ?", "Error", MessageBoxButtons.YesNo) == DialogResult.No)
                                    {
                                        return false;
                                    }
                                }
                            }

                            //3. Resource
                            else if (xID.Length == 9 && xItems.Exists(p => p.xID.Length == 6 && p.xID == xID.Substring(0, 6)))
                            {
                                if (IValidationReadFile(xItems, xID, xCode, xName, xBillUnit, xRate, out xErr))
                                {

                                    Resource xItem = new Resource();
                                    xItem.xID = xID;
                                    xItem.xCode = xCode;
                                    xItem.xName = xName;
                                    xItem.xDescription = xDescription;
                                    // The unit name has already passed Units.xIsUnitNameExists in
                                    // validation, so this lookup is expected to find an ID.
                                    xItem.xUnitID = Units.xGetIDFromName(xBillUnit);
                                    double xval;
                                    // The rate has already parsed once in validation, so this
                                    // parse succeeds for every accepted item.
                                    if (double.TryParse(xRate, out xval)) { xItem.xRate = xval; }

                                    xItem.xSeqNo = xRowNo;
                                    xItems.Add(xItem);
                                }
                                else
                                {
                                    if (MessageBox.Show(xErr + " : Error Near Line No " + xRowNo.ToString() + " Do You Wish To Skip Row And Continue ?", "Error", MessageBoxButtons.YesNo) == DialogResult.No)
                                    {
                                        return false;
                                    }
                                }
                            }

                        }
                    }
                } while (xRead != null);
                xStrRdr.Close();
                // The list is refilled in place rather than replaced, so any holder of the same
                // list object sees the imported data.
                mLst.Clear();
                mLst.AddRange(xItems);
                xSerialize();
                return true;
            }
            catch (Exception ex)
            {
                // An exception shows the data row where reading stopped; mLst is unchanged unless
                // the failure came after the refill.
                MessageBox.Show(ex.Message + " : Error Near Line No " + xRowNo.ToString());
                return false;
            }

        }
        /// <summary>
        /// Checks a row against the rows accepted so far, xLst. Codes must be unique,
        /// case-sensitive, across all levels. For 3- and 6-character IDs the name is checked against
        /// subgroups of the same group; for items, against items of the same subgroup. Items also
        /// need a numeric rate and a known unit name. Any other length is rejected.
        /// </summary>
        private static bool IValidationReadFile(List<Resource> xLst, string xID, string xItemCode, string xShortName, string xUnit, string xRate, out string xError)
        {
            // The error text stays empty whenever the row is valid.
            xError = "";
            try
            {

                // The ID is checked first, so a repeated ID reports only that error, whatever else
                // is wrong with the row.
                if (xLst.Exists(p => p.xID == xID)) { xError = "Id Repeated"; return false; }

                // A group is checked against subgroup names that share its 3-character prefix, the
                // same test as for a subgroup.
                if (xID.Length == 3)
                {
                    if (xLst.Exists(p => p.xCode == xItemCode))
                    {
                        xError = "Item Code Repeated";
                        return false;
                    }
                    else if (xLst.Exists(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xID.Substring(0, 3) && p.xName == xShortName))
                    {
                        xError = "Item Name Repeated";
                        return false;
                    }

                    else
                    {
                        return true;
                    }
                }
                else if (xID.Length == 6)
                {
                    if (xLst.Exists(p => p.xCode == xItemCode))
                    {
                        xError = "Item Code Repeated";
                        return false;
                    }
                    else if (xLst.Exists(p => p.xID.Length == 6 && p.xID.Substring(0, 3) == xID.Substring(0, 3) && p.xName == xShortName))
                    {
                        xError = "Item Name Repeated";
                        return false;
                    }

                    else
                    {
                        return true;
                    }
                    
                }

                else if (xID.Length == 9)
                {
                    if (xLst.Exists(p => p.xCode == xItemCode))
                    {
                        xError = "Item Short Code Repeated";
                        return false;
                    }
                    else if (xLst.Exists(p => p.xID.Length == 9 && p.xID.Substring(0, 6) == xID.Substring(0, 6) && p.xName == xShortName))
                    {
                        xError = "Item Name Repeated, In The Same SubGroup";
                        return false;
                    }

                    double xRte = 0;
                    // The rate is checked after code and name, so a row with several problems
                    // reports only the first one found.
                    if (!double.TryParse(xRate, out xRte)) { xError = "InValid Rate"; return false; }

                    if (!Units.xIsUnitNameExists(xUnit))
                    {
                        xError = "Invalid Unit : " + xUnit;
                        return false;
                    }
                    return true;
                }

                // IDs of any other length, including 12 characters, are rejected here.
                return false;
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); return false; }
        }
    }
}
