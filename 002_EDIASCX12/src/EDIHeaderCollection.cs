/*
 * Holds the header segments of one transaction set, ST through MSG, in the order the parser adds
 * them. The indexer returns null for an out-of-range position instead of throwing.
 */
using System.Collections.Generic;

namespace EDI.ASCX12
{
    public sealed class EDIHeaderCollection
    {
        IList<EDIHeader> lineList;
        public EDIHeader this[int index]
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
        public IList<EDIHeader> LineList
        {
            get { return lineList; }
        }
        public EDIHeaderCollection()
        {
            Inital();
        }
        void Inital()
        {
            lineList = new List<EDIHeader>();
        }



        public void Add(EDIHeader oneLine)
        {
            lineList.Add(oneLine);
        }
        /// <summary>
        /// Removes only the first entry that is the same object, since EDIHeader uses reference
        /// equality; nothing happens if it is absent.
        /// </summary>
        public void Remove(EDIHeader oneLine)
        {
            lineList.Remove(oneLine);
        }
    }
}
