/*
 * Loads a small ANSI X12 850 purchase order and checks how the document splits it: the ISA and IEA
 * lines form the interchange envelope, GS and GE the function group, and each set from ST to SE
 * keeps its header lines, a list of items and a summary.
 */
using EDI.ASCX12;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class EDIASCX12DocumentTest
    {
        private const string PO850 =
            "ISA*00*          *00*          *ZZ*BUYER1         *ZZ*HATMAKER       *080115*0930*U*00401*000000001*0*P*>\n" +
            "GS*PO*BUYER1*HATMAKER*20080115*0930*1*X*004010\n" +
            "ST*850*0001\n" +
            "BEG*00*SA*PO4471**20080115\n" +
            "DTM*010*20080201\n" +
            "PO1*1*24*EA*12.5**UP*755236000010*VN*HAT-1\n" +
            "SDQ*EA*92*0001*12*0002*12\n" +
            "PO1*2*6*EA*9**UP*755236000027*VN*HAT-2\n" +
            "SDQ*EA*92*0001*6\n" +
            "CTT*2\n" +
            "SE*10*0001\n" +
            "GE*1*1\n" +
            "IEA*1*000000001\n";

        [Test]
        public void LoadReadsEnvelopeGroupAndSet()
        {
            EDIASCX12Document doc = new EDIASCX12Document();
            doc.Load(PO850);

            Assert.AreEqual(2, doc.InterchangeEnvelop.LineList.Count);
            // The fixed-width sender field keeps its trailing padding spaces.
            Assert.AreEqual("BUYER1         ", doc.InterchangeEnvelop[0].Line[(int)ISA.SENDER]);
            Assert.AreEqual(1, doc.FunctionGroups.Count);
            Assert.AreEqual(2, doc.FunctionGroups[0].LineList.Count);
            Assert.AreEqual(1, doc.TransationalSets.Count);

            TransationalSet set = doc.TransationalSets[0];
            // The header starts with ST, so index 1 is BEG and index 2 is DTM.
            Assert.AreEqual("PO4471", set.Header[1].Line[(int)BEG.BEGPO]);
            Assert.AreEqual("20080201", set.Header[2].Line[(int)DTM.DTMDATE]);
            Assert.AreEqual(2, set.Items.Count);
            Assert.AreEqual("755236000027", set.Items[1][0].Line[(int)PO1.PO1UPCCODE]);
            // Each item is a list holding its PO1 line and then its SDQ line; in
            // SDQ*EA*92*0001*12*0002*12 the field two past SDQSUBID is the second store id, 0002.
            Assert.AreEqual("0002", set.Items[0][1].Line[(int)SDQ.SDQSUBID + 2]);
            Assert.AreEqual("6", set.Items[1][1].Line[(int)SDQ.SDQQTY]);
            // CTT and SE form the summary.
            Assert.AreEqual(2, set.Summer.LineList.Count);
        }
    }
}
