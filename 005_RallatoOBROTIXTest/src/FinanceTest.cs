/*
 * Tests receivables and expos. The receivable test posts an invoice made by InvoiceTest as a
 * receivable, then checks the invoice's AR mark, the balance, the due date and the reports that
 * list it, edits the balance to 0 and deletes it. The expo test adds, updates, reads and deletes
 * an expo, and links an order to it by SQL.
 */
using System;
using System.Globalization;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class FinanceTest
    {
        private Finance f = new Finance();

        private static string Day(int days)
        {
            // Invariant culture keeps MM/dd/yyyy with slashes whatever the machine's culture, so
            // it matches the report text.
            return DateTime.Today.AddDays(days).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        [Test]
        public void PostEditSearchAndDeleteReceivable()
        {
            INVOICEInfo inv = InvoiceTest.NewInvoice();
            string id = inv.INVOICE_ID.ToString(), co = inv.COMPANY_ID;
            // Before posting, the invoice search finds the invoice; after posting it does not.
            Assert.AreEqual(1, f.GetInvoiceByCondition("", "", "", id, "").Tables[0].Rows.Count);
            AR_MASTERInfo ar = f.GetAnARFromInvoie(inv);
            Assert.IsTrue(f.Add(ar));
            Assert.AreEqual(ar.AR_ID.ToString(), Finance.HasARByInvoiceID(inv.INVOICE_ID));
            // Posting marks the invoice with AR set to Y.
            Assert.AreEqual("Y", new Invoice().GetAnInvoice(inv.INVOICE_ID).AR);
            Assert.AreEqual(0, f.GetInvoiceByCondition("", "", "", id, "").Tables[0].Rows.Count);
            Assert.AreEqual(500, f.GetAnAR(ar.AR_ID).BALANCE);
            // The invoice's 500 becomes the receivable's starting balance.
            Assert.AreEqual(500, f.GetNeededAppledByDCInvoice(id, co, "1").Tables[0].Rows[0]["AR_BALANCE"]);

            // Cash flow filters on the due date, 30 days on, not on today's AR date.
            Assert.AreEqual(1, f.GetARCashFlow("", Day(29), Day(31)).Tables[0].Select("AR_ID=" + ar.AR_ID).Length);
            Assert.IsTrue(InvoiceTest.Has(f.GetARMasterMonthEnd(ar.ACCOUNTING_PERIOD.ToString()), "AR_ID", ar.AR_ID));
            // The due date is 30 days after today.
            Assert.AreEqual(Day(30), f.GetARMasterReport(co, "1", "", "").Tables[0].Rows[0]["DUE_DATE"]);
            Assert.IsTrue(InvoiceTest.Has(f.GetARInvoiceSummaryByBody(inv.PRIMARY_SALES, ""), "AR_ID", ar.AR_ID));

            ar.BALANCE = 0;
            ar.COMMENT = "paid";
            Assert.AreEqual(1, f.Edit(ar, ar.AR_ID));
            Assert.AreEqual("paid", f.GetArByInvoice(id).Tables[0].Rows[0]["COMMENT"]);
            Assert.AreEqual(1, f.GetARByCondition(id, id, Day(-1), Day(1), co, "1").Tables[0].Rows.Count);
            // The same search limited to open balances finds nothing once the balance is 0.
            Assert.AreEqual(0, f.GetARByConditionHasBalance(id, id, "", "", co, "1").Tables[0].Rows.Count);
            Assert.AreEqual(1, f.DeleteAR(ar.AR_ID));
            // A deleted receivable gives null.
            Assert.IsNull(f.GetAnAR(ar.AR_ID));
        }

        [Test]
        public void ExpoAndItsOrders()
        {
            Expo e = new Expo();
            string id = "E" + RandomHelper.GetRandomInt(9);
            e.expo = new EXPOInfo();
            e.expo.EXPO_ID = id;
            e.expo.FEE = 150;
            e.expo.START_DATE = e.expo.END_DATE = e.expo.LAST_ATTENDED_DATE = DateTime.Today;
            Assert.AreEqual(1, e.AddExpo());
            e.expo.CITY = "Dallas";
            // updateExpo writes e.expo over the row with the given id; the fee set earlier is
            // kept.
            Assert.AreEqual(1, e.updateExpo(id));
            e.GetAnExpo(id);
            // GetAnExpo loads into e.expo rather than returning it.
            Assert.AreEqual("Dallas", e.expo.CITY);
            Assert.AreEqual(150, e.expo.FEE);

            ORDERSInfo r = OrderTest.NewOrder(OrderTest.NewCustomer("TX"), "N");
            // The order is tied to the expo directly in SQL.
            OrderTest.Sql("update ORDERS set EXPO_ID='" + id + "' where ORDER_ID=" + r.ORDER_ID);
            Assert.AreEqual(1, e.GetExpos(id).Tables[0].Rows[0]["EXPO_ORDER"]);
            Assert.AreEqual(1, e.GetExpos(id, "0", "").Tables[0].Rows.Count);
            Assert.AreEqual(0, e.GetExpos(id, "1", "").Tables[0].Rows.Count);
            Assert.AreEqual(1, e.DelExpo(id));
            e.GetAnExpo(id);
            // When no expo is found, e.expo is set to null.
            Assert.IsNull(e.expo);
            // AddExpoInOrder creates the expo again from its id, and GetAnExpo then finds it.
            Assert.AreEqual(1, e.AddExpoInOrder(id));
            e.GetAnExpo(id);
            Assert.AreEqual(id, e.expo.EXPO_ID);
            Assert.AreEqual(1, e.DelExpo(id));
        }
    }
}
