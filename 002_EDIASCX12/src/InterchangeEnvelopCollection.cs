/*
 * Stores the ISA and IEA segments in the order read. A document has one such collection, and it
 * holds the envelope lines of every interchange in the text, since nothing starts a new collection
 * at ISA. The indexer returns null for an out-of-range position.
 */
using System.Collections.Generic;

namespace EDI.ASCX12
{
    public class InterchangeEnvelopCollection
    {
        IList<InterchangeEnvelop> lineList;
        public InterchangeEnvelop this[int index]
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
        public IList<InterchangeEnvelop> LineList
        {
            get { return lineList; }
        }
        public InterchangeEnvelopCollection()
        {
            Inital();
        }
        void Inital()
        {
            lineList = new List<InterchangeEnvelop>();
        }



        public void Add(InterchangeEnvelop oneLine)
        {
            lineList.Add(oneLine);
        }
        public void Remove(InterchangeEnvelop oneLine)
        {
            lineList.Remove(oneLine);
        }
    }
}
