/*
 * EDISummer wraps one CTT or SE segment as a LineNode, and EDISummerCollection keeps those lines
 * for one transaction set in the order read. Unlike the other collections, it has no shared static
 * for a current instance; the parser reaches it through the set's Summer field.
 */
using System.Collections.Generic;

namespace EDI.ASCX12
{
    public sealed class EDISummer
    {
        public EDISummer()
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

    public sealed class EDISummerCollection
    {
        IList<EDISummer> lineList;
        /// <summary>
        /// Returns null rather than throwing for an index outside 0 to Count-1.
        /// </summary>
        public EDISummer this[int index]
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
        public IList<EDISummer> LineList
        {
            get { return lineList; }
        }
        public EDISummerCollection()
        {
            Inital();
        }
        void Inital()
        {
            lineList = new List<EDISummer>();
        }

        public void Add(EDISummer oneLine)
        {
            lineList.Add(oneLine);
        }
        public void Remove(EDISummer oneLine)
        {
            lineList.Remove(oneLine);
        }
    }
}
