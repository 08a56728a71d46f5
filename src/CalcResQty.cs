using CQBClasses;

namespace DaldaDex;

public class CalcResQty
{
    public static List<ResPCQty> Calculate(string xID6)
    {
        try
        {
            Production production = new();
            if (!Productions.xGet(xID6, out production))
            {
                return new List<ResPCQty>();
            }

            List<CQBClasses.ResQty> xLstSrc = production.xLstResQty.OrderBy(p => p.xSeqNo).ToList();
            List<CQBClasses.ResPCQty> xLstDest = new();
            // Top-level IDs run from 101; each level below appends three digits, so 101's children
            // are 101101, 101102.
            int j = 100;
            foreach (CQBClasses.ResQty ResQty in xLstSrc)
            {
                j++;
                xLstDest.Add(new CQBClasses.ResPCQty(j.ToString(), "-", 0, ResQty.xResID,
                    ResQty.xQuantity, 1));
            }

            if (!xRecursive(ref xLstDest)) { return new List<ResPCQty>(); }
            production.xLstPCResQty = xLstDest;
            Productions.xSerialize();
            return production.xLstPCResQty;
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
            // Only rows not yet expanded are taken; rows added in this pass wait for the next
            // call.
            List<ResPCQty> resPcQties = xLstResQ.FindAll(p => !p.xCalculated);

            for (int i = 0; i < resPcQties.Count; i++)
            {
                ResComposition resComposition =
                    ResCompositions.xGetList().Find(p => p.xPResID == resPcQties[i].xCResID);
                resPcQties[i].xCalculated = true;
                if (resComposition == null)
                {
                    // A resource with no composition is a leaf.
                    resPcQties[i].xLast = true;
                    continue;
                }

                resPcQties[i].xLast = false;
                List<CQBClasses.ResQty> lstResQty = resComposition.xLstResQty;
                for (int j = 0; j < lstResQty.Count; j++)
                {
                    string newId = GetNewID(resPcQties[i].xID, xLstResQ);
                    double num = 0;
                    // The quantity is cumulative: a parent needing 2 units, with 3 per unit, gives
                    // 6.
                    num = resPcQties[i].xCQuantity * lstResQty[j].xQuantity;
                    xLstResQ.Add(new ResPCQty(newId, resComposition.xPResID, resPcQties[i].xCQuantity,
                        lstResQty[j].xResID, num, lstResQty[j].xQuantity));
                }
            }

            // The 9999-row cap stops recursion even if compositions keep expanding.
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
            List<ResPCQty> list = xLstResQ.FindAll(p => p.xID.Length > PID.Length && (p.xID.Substring(0, PID.Length) == PID));
            if (list.Count == 0)
            {
                return PID + "101";
            }

            // The next ID is one above the highest existing child, e.g. 101102 gives 101103. Only
            // the child's own three digits are counted, so deep IDs need no 64-bit number.
            return PID + (list.Select(p => Convert.ToInt32(p.xID.Substring(PID.Length))).Max() + 1).ToString();
        }
        catch
        {
            return "";
        }
    }
}
