/*
 * Tests the invoice business layer against the live database, building their data through the
 * order and work-ticket helpers of the other test classes. NewInvoice saves an invoice for a
 * one-line order, and EditPrintSearchAndDeleteInvoice takes that invoice through update, edit, the
 * print flag, the searches and delete. InvoiceFromTicketLines packs a two-line work ticket into
 * boxes and sets freight and a drop-ship price. It then invoices the ticket lines and checks how
 * the order, the ticket, the freight and the fee change. Has is a small lookup over the first
 * table of a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Model;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class InvoiceTest
    {
        /// <summary>
        /// Shared by the tests of the fixture; the static NewInvoice cannot use it and makes its
        /// own instance.
        /// </summary>
        private Invoice iv = new Invoice();

        /// <summary>A saved invoice of total 500, due in 30 days, for 3 hats of the one line of a
        /// new order of a new customer.</summary>
        internal static INVOICEInfo NewInvoice()
        {
            Invoice iv = new Invoice();
            // One line of SKU "A" with 2 + 1 = 3 hats and no drop-ship address.
            ORDERSInfo r = OrderTest.NewOrder(OrderTest.NewCustomer("NY"), "N", OrderTest.Line(1, "A", 2, 1));
            // Builds for the order the invoice object that AddInvoice saves below, after the dates
            // and total are filled in.
            INVOICEInfo inv = iv.GetInvoiceByOrder(r.ORDER_ID);
            inv.INVOICE_DATE = DateTime.Today;
            inv.DUE_DATE = DateTime.Today.AddDays(30);
            inv.TOTAL_AMOUNT = 500;
            INVOICE_LINEInfo l = new INVOICE_LINEInfo();
            l.INVOICE_LINE_ID = l.ORDER_LINE_ID = 1;
            l.QUANTITY = 3;
            WORK_ORDER_LINEInfo w = new WORK_ORDER_LINEInfo();
            w.ORDER_LINE_ID = 1;
            w.QUANTITY = 3;
            // The empty list means no work ticket is named for this invoice; the order id is
            // passed as a string.
            Assert.IsTrue(iv.AddInvoice(inv, new List<INVOICE_LINEInfo> { l }, new List<string>(), new List<WORK_ORDER_LINEInfo> { w }, r.ORDER_ID.ToString()));
            // The id is assigned on save, so the invoice is found again through its order and
            // reloaded by the INVOICE_ID of the first row.
            return iv.GetAnInvoice((int)iv.GetInvoiceByOrderID(r.ORDER_ID).Tables[0].Rows[0]["INVOICE_ID"]);
        }

        internal static bool Has(DataSet ds, string column, object value)
        {
            // Compares the ToString forms, so an int column matches a string value; an empty table
            // returns false.
            foreach (DataRow row in ds.Tables[0].Rows)
                if (row[column].ToString() == value.ToString())
                    return true;
            return false;
        }

        [Test]
        public void InvoiceFromTicketLines()
        {
            string upc;
            // Two lines: 2 hats of one size and 3 of the other, each sold at 20 less 2.5%.
            WORK_ORDERInfo t = PackingBoxTest.Ticket(2, 3, out upc);
            // The boxes are saved first, so GetBox below counts 2 of them.
            foreach (SHIP_BOXInfo b in new PackingBox().GenShipBox(t))
                Assert.IsTrue(new PackingBox().Add(b, b.Lines, 0));
            new Order().UpdateFreight(t.ORDER_ID, 12);
            Price p = new Price();
            // A DROPSHIP price is created at 3 only when none exists, so the fee check reads
            // p.extraPrice.PRICE instead of assuming 3.
            p.GetAnExtraPrice("DROPSHIP");
            if (p.extraPrice == null)
            {
                p.extraPrice = new EXTRA_PRICEInfo();
                p.extraPrice.EXTRA_ID = "DROPSHIP";
                p.extraPrice.PRICE = 3;
                p.extraPrice.START_DATE = p.extraPrice.END_DATE = DateTime.Now;
                p.AddExtraPrice();
            }
            IList<WORK_ORDER_LINEInfo> wl = new WorkTickets().GetWorkOrderLineList(t.WORK_ORDER_ID);
            Assert.AreEqual(2, iv.GetBox(wl));
            Assert.AreEqual(5, iv.GetTotalQuantity(wl));
            // 5 hats × 20 × (1 − 0.025) = 5 × 19.5 = 97.5.
            Assert.AreEqual(97.5, iv.GetAmount(wl), 1e-9);
            Assert.AreEqual(12, iv.GetFreight(t.ORDER_ID));
            Assert.AreEqual(p.extraPrice.PRICE, iv.GetDropShipFee(t.ORDER_ID));

            INVOICEInfo inv = iv.GetInvoiceByOrder(t.ORDER_ID);
            inv.INVOICE_DATE = DateTime.Today;
            IList<INVOICE_LINEInfo> lines = iv.ConvertToInvoiceLineList(wl);
            // SOLD_PRICE keeps the list price; the discount shows up only in the subtotals.
            Assert.AreEqual(20, lines[0].SOLD_PRICE);
            Assert.IsTrue(iv.AddInvoice(inv, lines, new List<string> { t.WORK_ORDER_ID.ToString() }, wl, t.ORDER_ID.ToString()));
            DataRow row = iv.GetInvoiceByOrderID(t.ORDER_ID).Tables[0].Rows[0];
            Assert.AreEqual("Y", row["COMPLETE"]);
            lines = iv.GetInvoiceLineListByInvoiceID((int)row["INVOICE_ID"]);
            Assert.AreEqual("3 39 58.5", lines[1].QUANTITY + " " + lines[0].SUB_TOTAL + " " + lines[1].SUB_TOTAL);
            Assert.AreEqual("COMPLETE", new Order().GetAnOrder(t.ORDER_ID).STATUS);
            DataRow ticket = new WorkTickets().GetWorkOrderByOrderID(t.ORDER_ID).Tables[0].Rows[0];
            Assert.AreEqual("SHIPPED " + row["INVOICE_ID"], ticket["STATUS"] + " " + ticket["INVOICE_ID"]);
            // Once the order is invoiced, both freight and the drop-ship fee read back as 0.
            Assert.AreEqual(0, iv.GetFreight(t.ORDER_ID));
            Assert.AreEqual(0, iv.GetDropShipFee(t.ORDER_ID));
        }

        [Test]
        public void EditPrintSearchAndDeleteInvoice()
        {
            INVOICEInfo inv = NewInvoice();
            int id = inv.INVOICE_ID;
            string sid = id.ToString(), order = inv.ORDER_ID.ToString(), sales = "S" + sid;
            // Fixed date and period values, so the round trip and the period search can be checked
            // exactly.
            inv.COMPLETE_DATE = new DateTime(2025, 1, 2);
            inv.PRIMARY_SALES = sales;
            inv.ACCOUNTING_PERIOD = 202401;
            Assert.IsTrue(iv.UpdateInvoice(inv));
            inv = iv.GetAnInvoice(id);
            Assert.AreEqual(sales, inv.PRIMARY_SALES);
            Assert.AreEqual(new DateTime(2025, 1, 2), inv.COMPLETE_DATE);
            Assert.IsTrue(Has(iv.GetInvoiceByAccounting("202401"), "ORDER_ID", order));

            IList<INVOICE_LINEInfo> lines = iv.GetInvoiceLineListByInvoiceID(id);
            lines[0].QUANTITY = 2;
            // EditInvoice saves the new quantity of 2, then UpdateInvoiceLine changes only
            // SUB_TOTAL, and both values persist.
            Assert.IsTrue(iv.EditInvoice(inv, id, lines));
            lines[0].SUB_TOTAL = 9;
            Assert.IsTrue(iv.UpdateInvoiceLine(lines[0]));
            Assert.AreEqual(9, iv.GetInvoiceLineListByInvoiceID(id)[0].SUB_TOTAL);
            Assert.AreEqual(2, iv.GetInvoiceLineListByInvoiceID(id)[0].QUANTITY);
            // The invoice id range sid..sid limits the print search to this invoice, which leaves
            // the list after SetInvoicePrinted reports one row.
            Assert.AreEqual(1, iv.GetInvoiceNeedToPrintByCondition(inv.COMPANY_ID, "", "", "", sid, sid).Tables[0].Rows.Count);
            Assert.AreEqual(1, iv.SetInvoicePrinted(id));
            Assert.AreEqual(0, iv.GetInvoiceNeedToPrintByCondition(inv.COMPANY_ID, "", "", "", sid, sid).Tables[0].Rows.Count);
            Assert.AreEqual(1, iv.GetInvoiceByCondition(inv.COMPANY_ID, "1", order, order, sid, sid).Tables[0].Rows.Count);

            Assert.IsTrue(Has(iv.GetAllInvoice(), "ORDER_ID", order));
            DataRow row = iv.GetInvoiceByBody(sales, "").Tables[0].Rows[0];
            // The body search returns DUE_DATE as MM/dd/yyyy text, so the expected value is
            // formatted with the invariant culture.
            Assert.AreEqual(DateTime.Today.AddDays(30).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), row["DUE_DATE"]);
            Assert.AreEqual(order, iv.GetInvoiceByCustomer(inv.COMPANY_ID, "1").Tables[0].Rows[0]["ORDER_ID"].ToString());

            // Takes the id as a string and removes the header and its lines, as the two checks
            // after it show.
            Assert.IsTrue(iv.DeleteInvoiceAndLine(sid));
            Assert.IsNull(iv.GetAnInvoice(id));
            Assert.AreEqual(0, iv.GetInvoiceLineListByInvoiceID(id).Count);
        }
    }
}
