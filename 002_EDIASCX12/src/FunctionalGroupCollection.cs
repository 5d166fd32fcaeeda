/*
 * Collects the GS and GE segments of one functional group, with a bounds-checked indexer that
 * returns null when out of range.
 */
using System.Collections.Generic;

namespace EDI.ASCX12
{
    public sealed class FunctionalGroupCollection
    {
        IList<FunctionalGroup> lineList;
        public FunctionalGroup this[int index]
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
        public IList<FunctionalGroup> LineList
        {
            get { return lineList; }
        }
        public FunctionalGroupCollection()
        {
            Inital();
        }
        void Inital()
        {
            lineList = new List<FunctionalGroup>();
        }



        public void Add(FunctionalGroup oneLine)
        {
            lineList.Add(oneLine);
        }
        public void Remove(FunctionalGroup oneLine)
        {
            lineList.Remove(oneLine);
        }

        /// <summary>
        /// The group currently being parsed, shared by every document. GS replaces it, each group
        /// line adds to it, and GE appends it to the document's FunctionGroups list.
        /// </summary>
        internal static FunctionalGroupCollection Globle = null;
    }
}
