/*
 * Defines the per-segment data shapes for an X12 parse. LineNode holds one segment split into
 * fields. EDIHeader and InterchangeEnvelop each wrap one LineNode, and the parser fills it by
 * replacing its FieldList. Static classes list segment tags as strings. The enums give integer
 * values that, cast to int, can index a LineNode, where position 0 is the tag itself.
 */
using System.Collections.Generic;

namespace EDI.ASCX12
{
    /// <summary>
    /// Indexer reads are bounds-checked. For "BEG*00*SA*123" split on '*', the fields are BEG, 00,
    /// SA and 123, so this[3] gives "123", while this[9] or this[-1] gives an empty string rather
    /// than throwing.
    /// </summary>
    public sealed class LineNode
    {
        IList<string> fieldList;
        public string this[int index]
        {
            get
            {
                if (index >= 0 && index < fieldList.Count)
                {
                    return fieldList[index];
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        public LineNode()
        {
            Inital();
        }

        /// <summary>
        /// The parser assigns its split list here directly, without copying it; setting null would
        /// make the indexer throw on Count.
        /// </summary>
        public IList<string> FieldList
        {
            get { return fieldList; }
            set { fieldList = value; }
        }
        void Inital()
        {
            fieldList = new List<string>();
        }

    }

    public sealed class EDIHeader
    {
        public EDIHeader()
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

    public sealed class InterchangeEnvelop
    {
        public InterchangeEnvelop()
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

    public static class InterchangeEnvelopType
    {
        /// <summary>
        /// These tags repeat the literals in EDIASCX12Document's switch, which matches on its own
        /// strings, so editing a value here does not change parsing.
        /// </summary>
        public static string ISA = "ISA";
        public static string IEA = "IEA";
    }

    public static class FunctionalGroupType
    {
        public static string GS = "GS";
        public static string GE = "GE";

    }

    public static class TransationalSetHeaderType
    {
        public static string ST = "ST";
        public static string BEG = "BEG";
        public static string PER = "PER";
        public static string DTM = "DTM";
        public static string N9 = "N9";
        public static string MSG = "MSG";
    }

    public static class TransationalSetItemType
    {
        public static string PO1 = "PO1";
        public static string SDQ = "SDQ";
    }

    public static class TransationalSetSummerType
    {
        public static string CTT = "CTT";
        public static string SE = "SE";
    }

    public enum ISA 
    { 
        SENDER = 6,
        MHTID = 8,
        ORDERDATE = 9,
        TIME = 10,
        NUMBER = 13,
        TEST = 15,
        SEPERATOR = 16
    };

    public enum GS 
    { 
        PO = 1,
        SENDER = 8,
        OBROTIX = 9,
        GROUPID = 10

    };

    public enum ST 
    { 
        STType = 1,
        STControlID = 2
    };

    /// <summary>
    /// (int)BEG.BEGPO is 3, so indexing the BEG line from the example above with it yields "123".
    /// </summary>
    public enum BEG
    {
        BEGPO = 3,
        BEGPODATE = 5
    };

    public enum DTM
    {
        DTMCODE = 1,
        DTMDATE = 2

    };

    public enum PER
    {
        PER = 1, 
        PERNAME = 2
    };

    public enum PO1
    {
        PO1 = 1,
        PO1QTY = 2,
        PO1UPC =6,
        PO1UPCCODE = 7,
        PO1IT = 8,
        PO1ITCODE =9,
        PO1VA = 10,
        PO1SKU = 11
    };

    public enum SDQ
    {
        SDQ = 1,
        SDQSTORE = 2,
        SDQSUBID = 3,
        SDQQTY=4
    };

    public enum CTT
    {
        TXNNUM = 1
    };
}
