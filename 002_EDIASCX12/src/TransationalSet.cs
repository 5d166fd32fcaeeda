/*
 * Groups one transaction set: header lines from ST to MSG, item groups of a PO1 with its SDQ
 * lines, and the CTT and SE summary lines.
 */
using System.Collections.Generic;

namespace EDI.ASCX12
{
    public sealed class TransationalSet
    {
        public EDIHeaderCollection Header;
        public IList<EDIItemCollection> Items;
        public EDISummerCollection Summer;

        public TransationalSet()
        {
            Inital();
        }
        void Inital()
        {
            Header = new EDIHeaderCollection();
            Items = new List<EDIItemCollection>();
            Summer = new EDISummerCollection();
        }

        internal static TransationalSet Globle = null;
    }
}
