/*
 * Expands a production's resource list into a tree of quantities needed per component. Calculate
 * numbers the production's top-level resources, then xRecursive expands each row through its
 * resource composition, and GetNewID gives each child an ID that extends its parent's. The result
 * is stored on the production and saved, and any failure yields an empty list.
 */
using CQBClasses;

namespace DaldaDex;

public class CalcResQty
{
    public static List<ResPCQty> Calculate(string xID6)
    {
        try
        {
            Production xBatch = new();
            // If the production is not found, an empty list is returned and nothing is saved.
            if (!Productions.xGet(xID6, out xBatch))
            {
                return new List<ResPCQty>();
            }

            List<ResQty> xLstSrc = xBatch.xLstResQty.OrderBy(p => p.xSeqNo).ToList();
            List<ResPCQty> xLstDest = new();
            // The counter is incremented before use, so the first root ID is "101", the same form
            // GetNewID gives children.
            int j = 100;
            foreach (ResQty xResQty in xLstSrc)
            {
                j++;
                xLstDest.Add(new ResPCQty(j.ToString(), "-", 0, xResQty.xResID,
                    xResQty.xQuantity, 1));
            }

            // Returns false only on an exception, so a failed expansion is never saved.
            if (!xRecursive(ref xLstDest)) { return new List<ResPCQty>(); }
            xBatch.xLstPCResQty = xLstDest;
            Productions.xSerialize();
            return xBatch.xLstPCResQty;
        }
        catch
        {
            return new List<ResPCQty>();
        }
    }

    public static bool xRecursive(ref List<ResPCQty> xLstResQ)
    {
        try
        {
            List<ResPCQty> xLstPending = xLstResQ.FindAll(p => !p.xCalculated);

            for (int i = 0; i < xLstPending.Count; i++)
            {
                // Takes the first composition for the row's resource; a row with no composition is
                // marked as a leaf through xLast.
                ResComposition xRC =
                    ResCompositions.xGetList().Find(p => p.xPResID == xLstPending[i].xCResID);
                xLstPending[i].xCalculated = true;
                if (xRC == null)
                {
                    xLstPending[i].xLast = true;
                    continue;
                }

                xLstPending[i].xLast = false;
                List<ResQty> xLstChild = xRC.xLstResQty;
                for (int j = 0; j < xLstChild.Count; j++)
                {
                    string xNewID = GetNewID(xLstPending[i].xID, xLstResQ);
                    // Quantities multiply down the tree: a row needing 2, with a child at 3 per
                    // unit, gives 6.
                    double xCQuantity = xLstPending[i].xCQuantity * xLstChild[j].xQuantity;
                    xLstResQ.Add(new ResPCQty(xNewID, xRC.xPResID, xLstPending[i].xCQuantity,
                        xLstChild[j].xResID, xCQuantity, xLstChild[j].xQuantity));
                }
            }

            // Rows added in this pass are expanded on the next call. At 9999 rows expansion stops,
            // but true is still returned.
            if (xLstResQ.Exists(p => !p.xCalculated) && xLstResQ.Count < 9999) return xRecursive(ref xLstResQ);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public static string GetNewID(string PID, List<ResPCQty> xLstResQ)
    {
        try
        {
            List<ResPCQty> xLstChild = xLstResQ.FindAll(p => p.xID.Length > PID.Length && (p.xID.Substring(0, PID.Length) == PID));
            if (xLstChild.Count == 0)
            {
                // For example, the first child of 101 is 101101.
                return PID + "101";
            }

            // The next ID is one above the highest existing child, e.g. 101102 gives 101103. Only
            // the child's own three digits are counted, so deep IDs need no 64-bit number.
            return PID + (xLstChild.Select(p => Convert.ToInt32(p.xID.Substring(PID.Length))).Max() + 1).ToString();
        }
        catch
        {
            return "";
        }
    }
}
