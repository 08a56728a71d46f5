namespace CQBClasses
{
    /// <summary>
    /// One entry of the resource catalogue: a group (3-character ID), a subgroup (6) or a resource
    /// (9). Kept in Resources.XML, so every member is public.
    /// </summary>
    public class Resource
    {
        public string xID = "";
        public string xCode = "";
        public string xName = "";
        public string xDescription = "";
        public string xUnitID = "";
        public double xRate;
        public int xSeqNo;

        public Resource()
        {
        }

        public Resource(string xID, string xCode, string xName, string xDescription, string xUnitID, double xRate)
        {
            this.xID = xID;
            this.xCode = xCode;
            this.xName = xName;
            this.xDescription = xDescription;
            this.xUnitID = xUnitID;
            this.xRate = xRate;
        }
    }

    /// <summary>
    /// A unit category (3-character ID) or a unit (6-character ID).
    /// </summary>
    public class Unit
    {
        public string xID = "";
        public string xName = "";
        public string xDescription = "";
        public int xSeqNo;

        public Unit()
        {
        }

        public Unit(string xID, string xName, string xDescription, int xSeqNo)
        {
            this.xID = xID;
            this.xName = xName;
            this.xDescription = xDescription;
            this.xSeqNo = xSeqNo;
        }
    }

    /// <summary>
    /// A resource with its quantity, as a child of a composition or a line of a batch.
    /// </summary>
    public class ResQty
    {
        public int xSeqNo;
        public string xResID = "";
        public double xQuantity;

        public ResQty()
        {
        }

        public ResQty(int xSeqNo, string xResID, double xQuantity)
        {
            this.xSeqNo = xSeqNo;
            this.xResID = xResID;
            this.xQuantity = xQuantity;
        }

        public ResQty(ResQty xResQty)
        {
            xSeqNo = xResQty.xSeqNo;
            xResID = xResQty.xResID;
            xQuantity = xResQty.xQuantity;
        }
    }

    /// <summary>
    /// The children of the parent resource xPResID with their quantities.
    /// </summary>
    public class ResComposition
    {
        public int xSeqNo;
        public string xPResID = "";
        public List<ResQty> xLstResQty = new List<ResQty>();

        public ResComposition()
        {
        }

        public ResComposition(int xSeqNo, string xPResID)
        {
            this.xSeqNo = xSeqNo;
            this.xPResID = xPResID;
        }
    }

    /// <summary>
    /// One row of a batch's quantity tree: the child xCResID of xPResID, xMF per unit of the
    /// parent, xCQuantity in all. xCalculated marks a row already expanded, xLast a leaf.
    /// </summary>
    public class ResPCQty
    {
        public string xID = "";
        public string xPResID = "";
        public double xPQuantity;
        public string xCResID = "";
        public double xCQuantity;
        public double xMF;
        public bool xCalculated;
        public bool xLast;

        public ResPCQty()
        {
        }

        public ResPCQty(string xID, string xPResID, double xPQuantity, string xCResID, double xCQuantity, double xMF)
        {
            this.xID = xID;
            this.xPResID = xPResID;
            this.xPQuantity = xPQuantity;
            this.xCResID = xCResID;
            this.xCQuantity = xCQuantity;
            this.xMF = xMF;
        }
    }

    /// <summary>
    /// A month record (3-character ID) or a batch under it (6-character ID) with its resources and
    /// their quantity tree.
    /// </summary>
    public class Production
    {
        public string xID = "";
        public string xName = "";
        public string xDescription = "";
        public List<ResQty> xLstResQty = new List<ResQty>();
        public List<ResPCQty> xLstPCResQty = new List<ResPCQty>();

        public Production()
        {
        }

        public Production(string xID, string xName, string xDescription, List<ResQty> xLstResQty)
        {
            this.xID = xID;
            this.xName = xName;
            this.xDescription = xDescription;
            this.xLstResQty = xLstResQty;
        }
    }
}
