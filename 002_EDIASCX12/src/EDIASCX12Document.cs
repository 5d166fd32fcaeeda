/*
 * Parses a text of X12 segments, one per line, into envelope lines, functional groups and
 * transaction sets. Load feeds each line to ProcessSelect, which splits it on the first character
 * of Separator and routes it by its leading tag. Groups, transaction sets and item groups under
 * construction are held in static Globle fields of their classes, so they are shared by every
 * document instance. GS, ST and PO1 start a new one, and GE, SE and SDQ attach it to its parent.
 * Lines must therefore arrive in envelope order, and calling Load again appends to the existing
 * lists.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EDI.ASCX12
{
    public sealed class EDIASCX12Document
    {
       public EDIASCX12Document()
        {
            Initial();
        }

        private InterchangeEnvelopCollection interchangeEnvelop;
        public InterchangeEnvelopCollection InterchangeEnvelop
        {
            get { return interchangeEnvelop; }
        }

        private IList<FunctionalGroupCollection> functionGroups;
        public IList<FunctionalGroupCollection> FunctionGroups
        {
            get { return functionGroups; }
        }

        private IList<TransationalSet> transationalSets;
        public IList<TransationalSet> TransationalSets
        {
            get { return transationalSets; }
        }

        /// <summary>
        /// Only the first character is used as the field delimiter; it must be non-empty and should
        /// be set before Load.
        /// </summary>
        string separator;
        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }


        public void Load(string str)
        {
            Process(str);
        }

        private void Process(string str)
        {
            StringReader sr = new StringReader(str);
            string lineStr = string.Empty;
            // Reading stops at the end of the text or at the first empty line, so segments after a
            // blank line are not parsed.
            while (true)
            {
                lineStr = sr.ReadLine();
                if (string.IsNullOrEmpty(lineStr))
                {
                    break;
                }
                ProcessSelect(lineStr);
            }
        }

        private void ProcessSelect(string lineStr)
        {
            IList<string> list = ProcessLine(lineStr);
            // The tag is trimmed before matching, and a line whose tag matches no case is dropped
            // silently.
            switch (list[0].Trim())
            {
                case "ISA":
                    {
                        AddLineToInterchangeEnvelop(list);
                        break;
                    }
                case "IEA":
                    {
                        AddLineToInterchangeEnvelop(list);
                        break;
                    }
                case "GS":
                    {
                        // Each GS replaces the shared group, and the group joins FunctionGroups
                        // only when its GE arrives; a GS with no GE is never added.
                        FunctionalGroupCollection.Globle = new FunctionalGroupCollection();
                        AddLineToFunctionalGroup(list);
                        break;
                    }
                case "GE":
                    {
                        AddLineToFunctionalGroup(list);
                        functionGroups.Add(FunctionalGroupCollection.Globle);
                        break;
                    }
                case "ST":
                    {
                        // The header, item and summary lines that follow go into this shared set,
                        // so they rely on an earlier ST. Until the first ST is seen in the process
                        // the field is null and adding to it throws.
                        TransationalSet.Globle = new TransationalSet();
                        AddLineToTransationalSetHeader(list);
                        break;
                    }
                case "BEG":
                    {
                        AddLineToTransationalSetHeader(list);
                        break;
                    }
                case "PER":
                    {
                        AddLineToTransationalSetHeader(list);
                        break;
                    }
                case "DTM":
                    {
                        AddLineToTransationalSetHeader(list);
                        break;
                    }
                case "N9":
                    {
                        AddLineToTransationalSetHeader(list);
                        break;
                    }
                case "MSG":
                    {
                        AddLineToTransationalSetHeader(list);
                        break;
                    }
                case "PO1":
                    {
                        // PO1 only starts an item group; the group reaches the set's Items through
                        // a following SDQ, so a PO1 with no SDQ is parsed but not attached.
                        EDIItemCollection.Globle = new EDIItemCollection();
                        AddLineToTransationalSetItem(list);
                        break;
                    }
                case "SDQ":
                    {
                        AddLineToTransationalSetItem(list);
                        // A PO1 with several SDQ segments is one item group, added once.
                        if (!TransationalSet.Globle.Items.Contains(EDIItemCollection.Globle))
                        {
                            TransationalSet.Globle.Items.Add(EDIItemCollection.Globle);
                        }
                        break;
                    }
                case "CTT":
                    {
                        AddLineToTransationalSetSummer(list);
                        break;
                    }
                case "SE":
                    {
                        AddLineToTransationalSetSummer(list);
                        // The set is added once its CTT and SE lines are stored, and the same
                        // object stays in Globle until the next ST.
                        transationalSets.Add(TransationalSet.Globle);
                        break;
                    }
            }
        }

        /// <summary>
        /// Each of these helpers wraps the split fields in a new line object, sharing the list
        /// rather than copying it, and adds it to the current shared container.
        /// </summary>
        private static void AddLineToTransationalSetSummer(IList<string> list)
        {
            EDISummer oneLine = new EDISummer();
            oneLine.Line.FieldList = list;
            TransationalSet.Globle.Summer.Add(oneLine);
        }

        private static void AddLineToTransationalSetItem(IList<string> list)
        {
            EDIItem oneLine = new EDIItem();
            oneLine.Line.FieldList = list;
            EDIItemCollection.Globle.Add(oneLine);
        }

        private static void AddLineToTransationalSetHeader(IList<string> list)
        {
            EDIHeader oneLine = new EDIHeader();
            oneLine.Line.FieldList = list;
            TransationalSet.Globle.Header.Add(oneLine);
        }

        private static void AddLineToFunctionalGroup(IList<string> list)
        {
            FunctionalGroup oneLine = new FunctionalGroup();
            oneLine.Line.FieldList = list;
            FunctionalGroupCollection.Globle.Add(oneLine);
        }

        /// <summary>
        /// Unlike the other helpers this one is an instance method, because the envelope list
        /// belongs to the document rather than to a shared static.
        /// </summary>
        private void AddLineToInterchangeEnvelop(IList<string> list)
        {
            InterchangeEnvelop oneLine = new InterchangeEnvelop();
            oneLine.Line.FieldList = list;
            interchangeEnvelop.Add(oneLine);
        }

        /// <summary>
        /// For "ST*850*0001" with separator "*", the result is ST, 850, 0001. Adjacent separators
        /// give empty fields, which keep later positions aligned.
        /// </summary>
        private IList<string> ProcessLine(string lineStr)
        {
            char lineSep = Convert.ToChar(separator.Substring(0, 1));
            string[] lineArray = lineStr.Split(lineSep);
            if (lineArray.Length <= 0)
            {
                return null;
            }
            return ConvertToIListString(lineArray);
        }

        /// <summary>
        /// Copies the array into a List so callers get a growable IList.
        /// </summary>
        private IList<string> ConvertToIListString(string[] arrayStr)
        {
            IList<string> list = new List<string>();
            foreach (string item in arrayStr)
            {
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Sets "*" as the default delimiter and creates empty result lists; the static Globle
        /// fields are not reset here.
        /// </summary>
        void Initial()
        {
            separator = "*";//初始化分割符
            interchangeEnvelop = new InterchangeEnvelopCollection();
            functionGroups = new List<FunctionalGroupCollection>();
            transationalSets = new List<TransationalSet>();
        }
    }
}
