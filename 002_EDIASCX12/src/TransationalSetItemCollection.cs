/*
 * EDIItemCollection holds one item group, a PO1 line followed by its SDQ lines, and EDIItem wraps
 * each such line as a LineNode. The indexer returns null outside the valid range.
 */
using System.Collections.Generic;

namespace EDI.ASCX12
{
    public sealed class EDIItemCollection
    {
        IList<EDIItem> lineList;
        public EDIItem this[int index]
        {
            get
            {
                if (index >= 0 && index < lineList.Count)
                {
                    return lineList[index];
                }
                else
                {
                    return null;
                }
            }
        }
        public IList<EDIItem> LineList
        {
            get { return lineList; }
        }
        public EDIItemCollection()
        {
            Inital();
        }
        void Inital()
        {
            lineList = new List<EDIItem>();
        }



        public void Add(EDIItem oneLine)
        {
            lineList.Add(oneLine);
        }
        public void Remove(EDIItem oneLine)
        {
            lineList.Remove(oneLine);
        }

        /// <summary>
        /// The group being filled, shared by every document. PO1 replaces it, and the first SDQ
        /// after it attaches it to the current transaction set's Items. Later SDQ lines still land
        /// in that attached group because it is the same object.
        /// </summary>
        internal static EDIItemCollection Globle = null;
    }
    public sealed class EDIItem
    {
        public EDIItem()
        {
            this.oneLine = new LineNode();
        }

        private LineNode oneLine;
        public LineNode Line
        {
            get { return oneLine; }
            set { oneLine = value; }
        }
    }
}
