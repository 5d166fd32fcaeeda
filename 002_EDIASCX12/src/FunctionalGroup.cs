/*
 * Wraps one GS or GE segment as a LineNode; the parser replaces its field list with the split
 * segment.
 */
namespace EDI.ASCX12
{
    public sealed class FunctionalGroup
    {
        public FunctionalGroup()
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
