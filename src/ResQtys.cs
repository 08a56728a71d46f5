/*
 * Keeps one shared list of ResPCQty records that is saved to and loaded from the file ResQty.cqd
 * in the data folder through the XML helpers. xDeserialize replaces the list, and xSerialize
 * writes whatever list is held at that moment.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DaldaDex {
    public class ResQtys {
        static List<CQBClasses.ResPCQty> mLst = new List<CQBClasses.ResPCQty>();
        public static string mResID;

        /// <summary>
        /// A failed write is shown in a message.
        /// </summary>
        internal static void xSerialize()
        {
            try
            {
                string tFile = CQBClasses.BaseVar.DataFolderName + "ResQty.cqd";
                CQBClasses.BaseFunctions.xXmlSerialize(mLst, tFile);
            }
            catch (System.Exception ex) { MessageBox.Show(ex.Message); }
        }

        public static void xDeserialize()
        {
            string tFile = CQBClasses.BaseVar.DataFolderName + "ResQty.cqd";
            mLst = new List<CQBClasses.ResPCQty>();
            mLst = (List<CQBClasses.ResPCQty>) CQBClasses.BaseFunctions.xXmlDeserialize(mLst, tFile);
            // If the helper returns null, an empty list is used instead, so readers of mLst never
            // get null.
            if (mLst == null)
            {
                mLst = new List<CQBClasses.ResPCQty>();
            }
        }

    }
}
