/*
 * Tests the work-ticket business layer against the database. Each test builds its own customer,
 * products and order through the OrderTest helpers. It then turns the order lines into tickets
 * with GenerateWorkOrder2 or GenerateWorkOrder2V4, starting from a header made by
 * GetWorkOrderByOrder. Finally it saves the tickets and reads back the stored tickets, the line
 * balances and the order status. The split tests assert exact pieces and counts, and the later
 * tests load, search, edit, print and delete a saved ticket. The ValidateWorkOrder test uses a
 * ticket built in memory, with limits of six lines and twelve pieces.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Model;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class WorkTicketTest
    {
        /// <summary>
        /// Shared by all tests of the fixture; each test works on an order of its own, so tickets
        /// made in one test do not reach another test's assertions.
        /// </summary>
        private WorkTickets wt = new WorkTickets();

        /// <summary>The order's lines split into tickets and the first ticket saved.</summary>
        private WORK_ORDERInfo SaveTicket(ORDERSInfo r)
        {
            // Reads the order's stored lines and a header built with ticket id 0, lets
            // GenerateWorkOrder2 split them, and keeps only the first ticket; the orders given to
            // this helper are small enough for one ticket.
            WORK_ORDERInfo t = wt.GenerateWorkOrder2(new Order().GetOrderLinesByOrderID(r.ORDER_ID), r, wt.GetWorkOrderByOrder(r.ORDER_ID, 0))[0];
            // On failure the assertion message shows what TestSetup collected in Output.
            Assert.IsTrue(wt.AddWorkTicket(t, t.Lines, true), TestSetup.Output.ToString());
            return t;
        }

        [Test]
        public void HeaderFromOrderTakesShipOrDropShipAddress()
        {
            string co = OrderTest.NewCustomer("NY");
            // Two orders of one customer, made with "N" and "Y": the header of the "N" order takes
            // the street "1 Main", the "Y" order the city "Dropcity", and both overloads of
            // GetWorkOrderByOrder agree.
            ORDERSInfo n = OrderTest.NewOrder(co, "N"), y = OrderTest.NewOrder(co, "Y");
            // The second argument becomes WORK_ORDER_ID as given, and the user is the one logged
            // in through Security.
            WORK_ORDERInfo w = wt.GetWorkOrderByOrder(n.ORDER_ID, 5);
            Assert.AreEqual(5, w.WORK_ORDER_ID);
            Assert.AreEqual("1 Main", w.ADDRESS_1);
            Assert.AreEqual("N" + co, w.COMPANY_NAME);
            Assert.AreEqual(Security.LoginUser, w.USER_ID);
            Assert.AreEqual("Dropcity", wt.GetWorkOrderByOrder(y.ORDER_ID, 6).CITY);
            Assert.AreEqual("1 Main", new WorkTickets().GetWorkOrderByOrder(n).ADDRESS_1);
            Assert.AreEqual("Dropcity", new WorkTickets().GetWorkOrderByOrder(y).CITY);
        }

        [Test]
        public void GenerateV4SplitsByBalanceAndMaterialAndSaves()
        {
            string wool = OrderTest.NewProduct("WOOL"), straw = OrderTest.NewProduct("STRAW");
            ORDERSInfo r = OrderTest.NewOrder(OrderTest.NewCustomer("NY"), "N",
                OrderTest.Line(1, wool, 15, 5), OrderTest.Line(2, straw, 1, 2));
            WORK_ORDERInfo model = wt.GetWorkOrderByOrder(r);
            IList<ORDER_LINEInfo> lines = new Order().GetOrderLinesByOrderID(r.ORDER_ID);
            Assert.AreEqual(2, wt.GenerateWorkOrder2(lines, r, model).Count);
            IList<WORK_ORDERInfo> ts = wt.GenerateWorkOrder2V4(lines, r, model);
            // V4 gives three tickets: 12 pieces of wool, the other 8 of wool (3 of SIZE63 and 5 of
            // SIZE64), and the 3 of straw. The 8 and the 3 would fit one ticket of 12 but stay
            // apart, while GenerateWorkOrder2 gives two tickets.
            Assert.AreEqual(3, ts.Count);
            Assert.AreEqual(12, ts[0].Lines[0].SIZE63);
            Assert.AreEqual(5, ts[1].Lines[0].SIZE64);
            Assert.IsTrue(wt.AddWorkTicketV4(ts[0], ts[0].Lines));
            ORDER_WOLINE b = new ORDER_WOLINE();
            Assert.AreEqual(8, b.GetAnOrder_WOLINE(r.ORDER_ID, 1).QTY_BALANCE);
            Assert.AreEqual(3, b.GetAnOrder_WOLINE(r.ORDER_ID, 1).SIZE63);
            Assert.AreEqual("ACTIVE", new Order().GetAnOrder(r.ORDER_ID).STATUS);
            // Generating again from the reloaded lines starts from the balances, not the ordered
            // amounts, so two tickets remain.
            ts = wt.GenerateWorkOrder2V4(new Order().GetOrderLinesByOrderID(r.ORDER_ID), r, model);
            Assert.AreEqual(2, ts.Count);
            Assert.AreEqual(8, ts[0].Lines[0].QUANTITY);
            Assert.IsTrue(wt.AddWorkTicketV4(ts[0], ts[0].Lines));
            Assert.IsTrue(wt.AddWorkTicketV4(ts[1], ts[1].Lines));
            Assert.AreEqual(0, b.GetAnOrder_WOLINE(r.ORDER_ID, 1).QTY_BALANCE);
            // With every balance at 0 the order becomes WORK.
            Assert.AreEqual("WORK", new Order().GetAnOrder(r.ORDER_ID).STATUS);
        }

        [Test]
        public void EditedOrderSplitsByV4AndPrintedTicketKeepsStatus()
        {
            string wool = OrderTest.NewProduct("WOOL"), straw = OrderTest.NewProduct("STRAW");
            ORDERSInfo r = OrderTest.NewOrder(OrderTest.NewCustomer("NY"), "N", OrderTest.Line(1, wool, 1, 0));
            IList<ORDER_LINEInfo> lines = new List<ORDER_LINEInfo> { OrderTest.Line(1, wool, 3, 0), OrderTest.Line(3, straw, 0, 4) };
            foreach (ORDER_LINEInfo l in lines)
                l.ORDER_ID = r.ORDER_ID;
            Assert.IsTrue(new Order().EditOrderAndLines(r, r.ORDER_ID, lines));
            WORK_ORDERInfo model = wt.GetWorkOrderByOrder(r);
            IList<WORK_ORDERInfo> ts = wt.GenerateWorkOrder2V4(new Order().GetOrderLinesByOrderID(r.ORDER_ID), r, model);
            Assert.AreEqual(3, ts[0].Lines[0].QUANTITY);
            Assert.AreEqual(4, ts[1].Lines[0].SIZE64);
            Assert.IsTrue(wt.AddWorkTicketV4(ts[0], ts[0].Lines));
            int id = ts[0].WORK_ORDER_ID;
            // The ticket is marked printed before it is edited with its own stored header and
            // lines, so the asserts show that the edit keeps PRINTED.
            wt.UpdateWorkOrderPrintStatus(id);
            Assert.IsTrue(wt.EditWorkTicket(wt.GetAnWorkOrder(id), id, wt.GetWorkOrderLineList(id)));
            Assert.AreEqual("PRINTED", wt.GetWorkOrderLitstByOrderID(r.ORDER_ID)[0].STATUS);
            Assert.AreEqual("PRINTED", wt.GetAnWorkOrder(wt.GetWorkOrderByOrderID(r.ORDER_ID).Tables[0].Rows[0]).STATUS);
            // Only the straw line's 4 pieces are still off any ticket, giving one ticket.
            ts = wt.GenerateWorkOrder2V4(new Order().GetOrderLinesByOrderID(r.ORDER_ID), r, model);
            Assert.AreEqual(1, ts.Count);
            Assert.AreEqual(4, ts[0].Lines[0].QUANTITY);
        }

        [Test]
        public void SavedTicketLoadsAndSearches()
        {
            // Lines of 3 and 4 pieces, 7 in all, fit one ticket, so SaveTicket stores the whole
            // order.
            ORDERSInfo r = OrderTest.NewOrder(OrderTest.NewCustomer("NY"), "N",
                OrderTest.Line(1, "A", 2, 1), OrderTest.Line(2, "B", 4, 0));
            WORK_ORDERInfo t = SaveTicket(r);
            int id = t.WORK_ORDER_ID;
            Assert.AreEqual("WORK", new Order().GetAnOrder(r.ORDER_ID).STATUS);
            WORK_ORDERInfo got = wt.GetAnWorkOrder(id);
            Assert.AreEqual(r.ORDER_ID, got.ORDER_ID);
            // A ticket not yet invoiced reads INVOICE_ID as -1, whether it is loaded by id or from
            // a DataRow.
            Assert.AreEqual(-1, got.INVOICE_ID);
            Assert.AreEqual(-1, wt.GetAnWorkOrder(wt.GetWorkOrderByOrderID(r.ORDER_ID).Tables[0].Rows[0]).INVOICE_ID);
            Assert.AreEqual(3, wt.GetAnWorkOrderLine(id, 1).QUANTITY);
            // The string overload finds the ticket line by its SKU.
            Assert.AreEqual(2, wt.GetAnWorkOrderLine(id, "B").ORDER_LINE_ID);
            Assert.AreEqual(2, wt.GetWorkOrderLineList(id).Count);
            Assert.AreEqual(7, wt.CalculateWorkOrderQuantity(id));
            Assert.AreEqual(id, wt.GetWorkOrderLitstByOrderID(r.ORDER_ID)[0].WORK_ORDER_ID);
            Assert.AreEqual("B", wt.GetOrderLineByWorkOrderLine(id, 2).SKU);
            // Every order line is on the ticket, so none is left outside it.
            Assert.AreEqual(0, wt.GetOrderLineNotInWorkOrderLine(r.ORDER_ID).Tables[0].Rows.Count);
            string o = r.ORDER_ID.ToString(), day = DateTime.Today.ToString("MM/dd/yyyy");
            // Today's date in the fifth argument finds the ticket; in the sixth it finds nothing.
            DataTable found = wt.SearchByCondition(o, o, "", id.ToString(), day, "").Tables[0];
            Assert.AreEqual(1, found.Rows.Count);
            Assert.AreEqual(-1, wt.GetAnWorkOrder(found.Rows[0]).INVOICE_ID);
            Assert.AreEqual(0, wt.SearchByCondition(o, o, "", "", "", day).Tables[0].Rows.Count);
            Assert.AreEqual(1, wt.SearchByConditionForGenShipBox(o, o, "", "", day, "").Tables[0].Rows.Count);
            // Select picks this ticket's row out of tables that also hold other tests' tickets.
            Assert.AreEqual(1, wt.GetAllWorkOrder().Tables[0].Select("WORK_ORDER_ID=" + id).Length);
            Assert.AreEqual(1, wt.GetQuickStockWorkOrder().Tables[0].Select("WORK_ORDER_ID=" + id).Length);
        }

        [Test]
        public void EditPrintAndDeleteTicket()
        {
            ORDERSInfo r = OrderTest.NewOrder(OrderTest.NewCustomer("NY"), "N",
                OrderTest.Line(1, "A", 2, 1), OrderTest.Line(2, "B", 4, 0));
            WORK_ORDERInfo t = SaveTicket(r);
            int id = t.WORK_ORDER_ID;
            t.CARRIER = "FEDEX";
            t.Lines.RemoveAt(1);
            Assert.IsTrue(wt.EditWorkTicket(t, id, t.Lines));
            Assert.AreEqual("FEDEX", wt.GetAnWorkOrder(id).CARRIER);
            Assert.AreEqual(3, wt.CalculateWorkOrderQuantity(id));
            Assert.AreEqual(2, wt.GetOrderLineNotInWorkOrderLine(r.ORDER_ID).Tables[0].Rows[0]["ORDER_LINE_ID"]);
            // The call returns 1 here and sets PRINTED to "Y"; after that, GetOrdersForPrintWT has
            // no order left for the company.
            Assert.AreEqual(1, wt.UpdateWorkOrderPrintStatus(id));
            Assert.AreEqual("Y", wt.GetAnWorkOrder(id).PRINTED);
            Assert.AreEqual(0, new Order().GetOrdersForPrintWT(r.COMPANY_ID, "", "", "").Tables[0].Rows.Count);
            Assert.IsTrue(WorkTickets.IsWorkOrderCanDel(r.ORDER_ID));
            Assert.IsTrue(wt.DelWorkOrderLine(id, 1));
            // With its last line deleted, the ticket's line list is null rather than empty, and
            // its quantity is 0.
            Assert.IsNull(wt.GetWorkOrderLineList(id));
            Assert.AreEqual(0, wt.CalculateWorkOrderQuantity(id));
            Assert.IsTrue(wt.DelWorkOrder(id));
            Assert.IsNull(wt.GetAnWorkOrder(id));
        }

        [Test]
        public void ValidateWorkOrderLimits()
        {
            WORK_ORDERInfo w = new WORK_ORDERInfo();
            w.Lines = new List<WORK_ORDER_LINEInfo>();
            bool ok = true;
            string msg = "";
            // A ticket without lines fails.
            wt.ValidateWorkOrder(w, ref ok, ref msg);
            Assert.IsFalse(ok);
            for (int i = 0; i < 7; i++)
                w.Lines.Add(new WORK_ORDER_LINEInfo { QUANTITY = 1 });
            ok = true;
            wt.ValidateWorkOrder(w, ref ok, ref msg);
            // Seven lines of 1 piece break the six-SKU limit.
            Assert.AreEqual("Wrong:The work Order has more then 6 SKU!", msg);
            w.Lines[0].QUANTITY = 7;
            ok = true;
            wt.ValidateWorkOrder(w, ref ok, ref msg);
            // Raising one line to 7 makes 7 + 6 = 13 pieces. With both limits broken, msg holds
            // only the quantity message, and Quatity reports the total.
            Assert.AreEqual("Wrong:The Work Order Has a quantity larger then 12!", msg);
            Assert.AreEqual(13, w.Quatity);
            w.Lines.RemoveAt(6);
            ok = true;
            wt.ValidateWorkOrder(w, ref ok, ref msg);
            // Six lines with 7 + 5 = 12 pieces stay within both limits.
            Assert.IsTrue(ok);
        }

        [Test]
        public void Class1ReadsTestAndSplitsALine()
        {
            string v = OrderTest.Key();
            // A row with a fresh key is written straight into table Test, so GetDataSet can be
            // checked for it in column F1.
            OrderTest.Sql("insert into Test values('" + v + "')");
            Assert.AreEqual(1, new Class1().GetDataSet().Tables[0].Select("F1='" + v + "'").Length);
            ORDERSInfo r = OrderTest.NewOrder(OrderTest.NewCustomer("NY"), "N", OrderTest.Line(1, "A", 20, 10));
            IList<WORK_ORDER_LINEInfo> ls = new Class1().GetWorkOrderLineByOrderLine(r.ORDER_ID, 1, 9);
            Assert.AreEqual(3, ls.Count);
            Assert.AreEqual(8, ls[1].SIZE63);
            Assert.AreEqual(4, ls[1].SIZE64);
            Assert.AreEqual(6, ls[2].QUANTITY);
            Assert.AreEqual("A", ls[2].SKU);
            Assert.AreEqual(9, ls[2].WORK_ORDER_ID);
        }
    }
}
