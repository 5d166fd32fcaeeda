/*
 * Tests packing a work ticket into ship boxes, then editing, shipping and measuring them. Ticket
 * chains the other test builders: a product at 20, an order of two lines of it, and a work ticket
 * generated from those lines and saved. GenShipBox splits the ticket into boxes, which Add saves
 * before the box queries, updates and shipping flags are checked.
 */
using System.Collections.Generic;
using System.Data;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class PackingBoxTest
    {
        private PackingBox pb = new PackingBox();

        /// <summary>A saved work ticket of a new order of two lines of a new product: s63 hats of
        /// size 6 3/8 and s64 of 6 1/2, sold at 20 less 2.5%. upc is the product's root UPC.</summary>
        internal static WORK_ORDERInfo Ticket(int s63, int s64, out string upc)
        {
            Product p = ProductTest.AddProduct(20);
            // The first three characters of the product UPC; box lines show it with the suffix
            // "01".
            upc = p.product.UPC_CODE.Substring(0, 3);
            ORDER_LINEInfo l = OrderTest.Line(1, p.product.SKU, s63, 0), l2 = OrderTest.Line(2, p.product.SKU, 0, s64);
            l.SOLD_PRICE = l2.SOLD_PRICE = 20;
            l.DISCOUNT = l2.DISCOUNT = 2.5;
            ORDERSInfo r = OrderTest.NewOrder(OrderTest.NewCustomer("NY"), "N", l, l2);
            WorkTickets wt = new WorkTickets();
            // GenerateWorkOrder2 returns a list of tickets, and the first one is taken and saved.
            WORK_ORDERInfo t = wt.GenerateWorkOrder2(new Order().GetOrderLinesByOrderID(r.ORDER_ID), r, wt.GetWorkOrderByOrder(r))[0];
            Assert.IsTrue(wt.AddWorkTicket(t, t.Lines, true), TestSetup.Output.ToString());
            return t;
        }

        [Test]
        public void GenShipBoxPacksEverySizeOnceAndSaves()
        {
            string upc;
            WORK_ORDERInfo t = Ticket(2, 3, out upc);
            string wo = t.WORK_ORDER_ID.ToString();
            IList<SHIP_BOXInfo> boxes = pb.GenShipBox(t);
            // 5 hats go 4 and 1: A holds both 6 3/8 and two 6 1/2, B the last 6 1/2.
            Assert.AreEqual(2, boxes.Count);
            Assert.AreEqual(2, boxes[0].Lines.Count);
            Assert.AreEqual(upc + "01", boxes[1].Lines[0].UPC_CODE);
            // WEIGHT is stored as text, so both boxes compare as strings ("3" here, "15" for box
            // A).
            Assert.AreEqual("3", boxes[1].WEIGHT);
            foreach (SHIP_BOXInfo b in boxes)
                Assert.IsTrue(pb.Add(b, b.Lines, 0), TestSetup.Output.ToString());
            Assert.AreEqual(2, pb.SumShipBox(wo));
            Assert.AreEqual(2, pb.GetShipBoxListByWorkOrderID(t.WORK_ORDER_ID).Count);
            Assert.AreEqual("15", pb.GetAShipBox(wo, "A").WEIGHT);
            IList<SHIP_BOX_LINEInfo> lines = pb.GetShipBoxLineList("B", wo);
            Assert.AreEqual(1, lines[0].QUANTITY);
            // The box line keeps the 2.5 discount from its order line.
            Assert.AreEqual(2.5, lines[0].DISCOUNT);
            Assert.IsTrue(PackingBox.IsHasOrderID(t.ORDER_ID));
            Assert.AreEqual(2, pb.GetShipBoxByOrderIDNotToInvoice(t.ORDER_ID).Tables[0].Rows.Count);
        }

        [Test]
        public void EditShipAndMeasureBox()
        {
            string upc;
            WORK_ORDERInfo t = Ticket(2, 3, out upc);
            string wo = t.WORK_ORDER_ID.ToString(), track = "1Z" + wo;
            SHIP_BOXInfo a = pb.GenShipBox(t)[0];
            Assert.IsTrue(pb.Add(a, a.Lines, 0));
            a.Lines = pb.GetShipBoxLineList("A", wo);
            // After the first line is removed, UpdateShipBox rewrites box A's lines, and one line
            // is left, whose UPC is read straight from SHIP_BOX_LINE.
            a.Lines.RemoveAt(0);
            a.WAREHOUSE = "W2";
            Assert.IsTrue(pb.UpdateShipBox(a, wo, "A", a.Lines));
            Assert.AreEqual("W2", pb.GetAShipBox(wo, "A").WAREHOUSE);
            Assert.AreEqual(1, pb.GetShipBoxLineList("A", wo).Count);
            Assert.AreEqual(upc + "01", SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.Text,
                "select UPC_CODE from SHIP_BOX_LINE where BOX_ID='A' and WORK_ORDER_ID=" + wo));

            // Sets freight 7.5 and the tracking number, then marks box A shipped; each call
            // reports one row.
            Assert.AreEqual(1, pb.SetBoxFreightAndTrackingNumber(7.5, track, a));
            Assert.AreEqual(1, pb.SetShipBoxShipped(t.WORK_ORDER_ID, "A"));
            a = pb.GetAShipBox(wo, "A");
            Assert.AreEqual("Y", a.SHIPPED);
            Assert.AreEqual(7.5, a.FREIGHT);
            // The tracking number and the work order id are both given as from–to ranges of one
            // value.
            Assert.AreEqual(1, pb.GetShipBoxByConditions("A", track, track, wo, wo).Tables[0].Rows.Count);
            Assert.AreEqual(track, pb.GetShipBoxContentList(wo).Tables[0].Rows[0]["TRACKING_ID"]);

            PREFER_CARRIERInfo c = new PREFER_CARRIERInfo();
            c.OWNER_ID = new Order().GetAnOrder(t.ORDER_ID).COMPANY_ID;
            c.SUB_ID = 1;
            c.PREFERRED = "Y";
            c.CARRIER = "FEDEX";
            // A preferred FEDEX carrier is added for the order's customer before the box is
            // measured.
            new Carrier().AddCarrier(c);
            double l = 0, w = 0, h = 0;
            // The three dimensions come back through the ref parameters.
            pb.GetBoxDemention(a, ref l, ref w, ref h);
            Assert.AreEqual(new double[] { 31, 18, 21 }, new double[] { l, w, h });
        }
    }
}
