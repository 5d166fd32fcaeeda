/*
 * Supplies shared builders and tests for orders, order lines and their validation. Customers and
 * products are inserted as raw SQL rows, while orders go through Order.Add; the invoice and
 * packing tests reuse these builders. The tests cover customer validation codes, default
 * salespeople and commissions, amount calculation, edit and completion, delete, searches, reports,
 * order-line balances and product buyability. Ids come from Key, so each test works on rows of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RalroVo.Utility;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class OrderTest
    {
        private Order o = new Order();

        internal static string Key()
        {
            // Returns a numeric string, as NewOrder's int.Parse of it shows.
            return RandomHelper.GetRandomInt(9);
        }

        internal static void Sql(string sql)
        {
            // Runs the text as given on the shared connection string; callers build it from
            // generated ids and fixed values.
            SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, sql);
        }

        /// <summary>A new active customer (sub 1) with a SHIP address in state, salespeople P1 and
        /// P2, and commissions 5 and 2.</summary>
        internal static string NewCustomer(string state)
        {
            // Each row inserted here is one that ValidateCustomerCodesAndWarnings later deletes to
            // reach a particular validation code.
            string id = "C" + Key();
            Sql("insert into COMPANY(COMPANY_ID,SUB_ID,NAME,ACTIVE) values('" + id + "',1,'N" + id + "','Y')");
            Sql("insert into ADDRESS(OWNER_ID,SUB_ID,TYPE,ADDRESS_1,STATE) values('" + id + "',1,'SHIP','1 Main','" + state + "')");
            Sql("insert into COVERED_COMPANY(PERSON_ID,COMPANY_ID,SUB_ID,COMMISSION_TYPE) values('P1','" + id + "',1,'PRIMARY'),('P2','" + id + "',1,'SECOND')");
            Sql("insert into COMMISSION(COMPANY_ID,SUB_ID,COMMISSION_TYPE,PERCENTAGE) values('" + id + "',1,'PRIMARY',5),('" + id + "',1,'SECOND',2)");
            return id;
        }

        /// <summary>A product that can be sold from 2020 to 2099.</summary>
        internal static string NewProduct(string body)
        {
            string sku = "S" + Key();
            // The dates are written as MM/dd/yyyy text.
            Sql("insert into PRODUCT(SKU,BODY,SELLABLE,START_DATE,END_DATE) values('" + sku + "','" + body + "','Y','01/01/2020','01/01/2099')");
            return sku;
        }

        /// <summary>
        /// QUANTITY and QTY_BALANCE are the sum of the two sizes, and SUBTOTAL is 10 per hat, so
        /// Line(1, "A", 2, 1) gives 3 and 30.
        /// </summary>
        internal static ORDER_LINEInfo Line(int id, string sku, int s63, int s64)
        {
            ORDER_LINEInfo l = new ORDER_LINEInfo();
            l.ORDER_LINE_ID = id;
            l.SKU = sku;
            l.SIZE63 = s63;
            l.SIZE64 = s64;
            l.QUANTITY = l.QTY_BALANCE = s63 + s64;
            l.SUBTOTAL = 10 * l.QUANTITY;
            // OrderLineLoadBalanceAndDelete shows this default date is kept after
            // SetQTY_BALANCE(2) and replaced by today after SetQTY_BALANCE(1).
            l.COMPLETE_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            return l;
        }

        /// <summary>Saves an ACTIVE order of customer co with its lines, and a drop-ship address
        /// in Dropcity when dropship is "Y".</summary>
        internal static ORDERSInfo NewOrder(string co, string dropship, params ORDER_LINEInfo[] lines)
        {
            ORDERSInfo r = new ORDERSInfo();
            // The caller supplies the order id, which lets AddFailureLeavesNoOrder check for the
            // exact id afterwards.
            r.ORDER_ID = int.Parse(Key());
            r.COMPANY_ID = co;
            r.SUB_ID = 1;
            r.DROPSHIP = dropship;
            r.STATUS = "ACTIVE";
            r.STOCK = "QUICK";
            r.CUSTOMER_PO = "PO" + r.ORDER_ID;
            r.PRIMARY_SALES = "P1";
            r.AMOUNT = 7;
            r.ORDER_DATE = DateTime.Today;
            // Dates that are not yet known take SecurityHelper.DefaultDate, which
            // AddSavesOrderLinesBalancesAndDropShip reads back as text.
            r.SHIP_DATE = r.CANCEL_DATE = r.CASH_DATE = r.COMPLETE_DATE = r.UPDATE_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            DROP_SHIP_ADDRESSInfo d = null;
            if (dropship == "Y")
            {
                d = new DROP_SHIP_ADDRESSInfo();
                d.ORDER_ID = r.ORDER_ID;
                d.CITY = "Dropcity";
            }
            // Each line needs the order id before the save.
            foreach (ORDER_LINEInfo l in lines)
                l.ORDER_ID = r.ORDER_ID;
            // On failure, the message shows TestSetup.Output, where the business layer writes its
            // errors.
            Assert.IsTrue(new Order().Add(r, lines, d), TestSetup.Output.ToString());
            return r;
        }

        [Test]
        public void AddSavesOrderLinesBalancesAndDropShip()
        {
            string co = NewCustomer("NY");
            ORDERSInfo r = NewOrder(co, "Y", Line(1, "A", 2, 1), Line(2, "B", 4, 0));
            Assert.IsTrue(Order.HasOrder(r.ORDER_ID));
            Assert.AreEqual(1, o.OrderValidate(r));
            ORDERSInfo got = o.GetAnOrder(r.ORDER_ID);
            Assert.AreEqual(r.CUSTOMER_PO, got.CUSTOMER_PO);
            Assert.AreEqual(DateTime.Today, got.ORDER_DATE);
            Assert.AreEqual(SecurityHelper.DefaultDate, got.SHIP_DATE.ToShortDateString());
            o.SetLinesForOrder(got);
            Assert.AreEqual(4, got.Lines[1].SIZE63);
            Assert.AreEqual(2, o.GetOrderLinesDSByOrderID(r.ORDER_ID).Tables[0].Rows.Count);
            Assert.AreEqual(2, o.GetOrderAndLineByOrderID(r.ORDER_ID).Tables[0].Rows[1]["ORDER_LINE_ID"]);
            Assert.AreEqual("Dropcity", o.GetAnDropShipByOrder(r.ORDER_ID).CITY);
            Assert.AreEqual(2, new ORDER_WOLINE().GetOrder_WOLineByOrderID(r.ORDER_ID).Count);
            Assert.AreEqual(3, new ORDER_WOLINE().GetAnOrder_WOLINE(r.ORDER_ID, 1).QTY_BALANCE);
            Assert.IsNull(new ORDER_WOLINE().GetAnOrder_WOLINE(r.ORDER_ID, 3));
        }

        [Test]
        public void AddFailureLeavesNoOrder()
        {
            ORDERSInfo r = NewOrder(NewCustomer("NY"), "N");
            // A fresh id, so the second Add is a new order that fails only on the two lines that
            // share id 1.
            r.ORDER_ID = int.Parse(Key());
            // Cleared so that StartsWith sees only this failure's message, which arrives
            // HTML-encoded (&#39;).
            TestSetup.Output.GetStringBuilder().Clear();
            Assert.IsFalse(o.Add(r, new List<ORDER_LINEInfo> { Line(1, "A", 1, 0), Line(1, "A", 1, 0) }, null));
            // The order header is not left behind when a line insert fails.
            Assert.IsFalse(Order.HasOrder(r.ORDER_ID));
            StringAssert.StartsWith("Duplicate entry &#39;", TestSetup.Output.ToString());
        }

        [Test]
        public void ValidateCustomerCodesAndWarnings()
        {
            string co = NewCustomer("NY"), msg = null;
            // The deletes below run in order, so each code is seen with the earlier rows already
            // gone: 0 when all rows exist, 2 with SHIP_BLOCK, 7 without commissions, 6 without
            // covered companies too, and 5 without addresses as well.
            Assert.AreEqual(0, o.ValidateCustomer(co, 1));
            Sql("update COMPANY set SHIP_BLOCK='Y' where COMPANY_ID='" + co + "'");
            Assert.AreEqual(2, o.ValidateCustomer(co, 1));
            Assert.IsTrue(o.ShowOrderWarn(2, ref msg));
            // The message has two spaces before SHIP_BLOCK.
            Assert.AreEqual("the company is on  SHIP_BLOCK !<br/>", msg);
            Sql("delete from COMMISSION where COMPANY_ID='" + co + "'");
            Assert.AreEqual(7, o.ValidateCustomer(co, 1));
            Sql("delete from COVERED_COMPANY where COMPANY_ID='" + co + "'");
            Assert.AreEqual(6, o.ValidateCustomer(co, 1));
            Customer c = new Customer();
            ADDRESSInfo a = c.GetAddress(co, "1", "SHIP");
            a.ZIP = "10001";
            // UpdateAddress returns 1 for the one address it changed.
            Assert.AreEqual(1, c.UpdateAddress(a, co, "1", "SHIP"));
            Assert.AreEqual("10001", c.GetAddress(co, "1", "SHIP").ZIP);
            Sql("delete from ADDRESS where OWNER_ID='" + co + "'");
            Assert.AreEqual(5, o.ValidateCustomer(co, 1));
            Assert.IsFalse(o.ShowOrderWarn(5, ref msg));
        }

        [Test]
        public void DefaultSalesPeopleAndCommissions()
        {
            string co = NewCustomer("NY");
            Assert.AreEqual("P1", o.GetPrimarySales(co, 1));
            Assert.AreEqual("P2", o.GetSecondSales(co, 1));
            Assert.AreEqual("5", o.GetPrimaryCommission(co, 1));
            Assert.AreEqual("2", o.GetSecondCommission(co, 1));
            // Sub 2 has no rows, so the sales getter gives "" and the commission getter gives
            // "-1".
            Assert.AreEqual("", o.GetPrimarySales(co, 2));
            Assert.AreEqual("-1", o.GetSecondCommission(co, 2));
        }

        [Test]
        public void CalculateAddsDropShipFee()
        {
            // insert ignore keeps any DROPSHIP price already there, so the check reads the stored
            // price instead of assuming 4.
            Sql("insert ignore into EXTRA_PRICE(EXTRA_ID,PRICE,START_DATE,END_DATE,UPDATE_DATE) values('DROPSHIP',4,NOW(),NOW(),NOW())");
            Price p = new Price();
            p.GetAnExtraPrice("DROPSHIP");
            ORDERSInfo r = new ORDERSInfo();
            r.DROPSHIP = "Y";
            r.DISCOUNT = 10;
            // Quantities 3 + 1 = 4; subtotals 30 + 10 = 40, and 10% off gives 36, to which the
            // drop-ship fee is added because DROPSHIP is "Y".
            o.Calculate(r, new List<ORDER_LINEInfo> { Line(1, "A", 2, 1), Line(2, "B", 1, 0) });
            Assert.AreEqual(4, r.QUANTITY);
            Assert.AreEqual(36 + p.extraPrice.PRICE, r.AMOUNT, 1e-9);
        }

        [Test]
        public void EditCompleteAndAddFreight()
        {
            ORDERSInfo r = NewOrder(NewCustomer("NY"), "N", Line(1, "A", 2, 1), Line(2, "B", 4, 0));
            // Not completable while its lines still hold a balance.
            Assert.IsFalse(o.IsAnOrderCanCompleted(r.ORDER_ID));
            ORDER_LINEInfo l = Line(1, "C", 5, 0);
            l.ORDER_ID = r.ORDER_ID;
            // The replacement line has zero balance, which makes the order completable after the
            // edit.
            l.QTY_BALANCE = 0;
            r.CUSTOMER_PO = "Edited";
            r.UPDATE_DATE = DateTime.Today;
            Assert.IsTrue(o.EditOrderAndLines(r, r.ORDER_ID, new List<ORDER_LINEInfo> { l }));
            Assert.AreEqual("Edited", o.GetAnOrder(r.ORDER_ID).CUSTOMER_PO);
            Assert.AreEqual("C", o.GetOrderLinesByOrderID(r.ORDER_ID)[0].SKU);
            Assert.IsTrue(o.IsAnOrderCanCompleted(r.ORDER_ID));
            Assert.IsTrue(o.SetAnOrderCompleted(r.ORDER_ID));
            Assert.AreEqual("COMPLETE", o.GetAnOrder(r.ORDER_ID).STATUS);
            Assert.AreEqual(DateTime.Today, o.GetAnOrder(r.ORDER_ID).COMPLETE_DATE.Date);
            // UpdateFreight adds to the stored freight: 2.5 twice gives 5.
            Assert.AreEqual(1, o.UpdateFreight(r.ORDER_ID, 2.5));
            o.UpdateFreight(r.ORDER_ID, 2.5);
            Assert.AreEqual(5, o.GetAnOrder(r.ORDER_ID).FREIGHT);
        }

        [Test]
        public void DeleteOrderWithItsLines()
        {
            ORDERSInfo r = NewOrder(NewCustomer("NY"), "Y", Line(1, "A", 2, 1));
            Assert.IsTrue(Order.IsOrderCanDel(r.ORDER_ID));
            // Delete also removes the order's lines and its drop-ship address.
            Assert.IsTrue(o.DelOrder(r.ORDER_ID));
            Assert.IsFalse(Order.HasOrder(r.ORDER_ID));
            Assert.AreEqual(0, o.GetOrderLinesByOrderID(r.ORDER_ID).Count);
            Assert.IsNull(o.GetAnDropShipByOrder(r.ORDER_ID));
        }

        [Test]
        public void SearchAndListOrders()
        {
            // The day string sets today as both ends of the date range.
            string co = NewCustomer("NY"), day = DateTime.Today.ToString("MM/dd/yyyy");
            ORDERSInfo a = NewOrder(co, "N", Line(1, "A", 1, 0)), b = NewOrder(co, "N");
            // Both orders match on sub 1, salesperson P1 and today's date.
            Assert.AreEqual(2, o.GetOrders(co, "1", "", "", day, day, "P1", "", 0).Tables[0].Rows.Count);
            // The customer PO and last argument 2 narrow the search to order a alone, while
            // argument 1 below returns neither of these ACTIVE orders.
            DataTable t = o.GetOrders(co, "", "", "", "", "", "", a.CUSTOMER_PO, 2).Tables[0];
            Assert.AreEqual(1, t.Rows.Count);
            Assert.AreEqual(a.ORDER_ID, t.Rows[0]["ORDER_ID"]);
            Assert.AreEqual(0, o.GetOrders(co, "", "", "", "", "", "", "", 1).Tables[0].Rows.Count);
            Assert.AreEqual(1, o.GetAllOrders().Tables[0].Select("ORDER_ID=" + b.ORDER_ID).Length);
            Assert.AreEqual(2, o.GetOrdersForPrintWT(co, "1", "", "").Tables[0].Rows.Count);
            // Order a has a line to assign. After SetStatus(WORK), a drops out of
            // GetOrderCanAssignWT, while b, with no lines, still appears.
            Assert.AreEqual(1, o.GetOrderLineCanAssignWT().Tables[0].Select("ORDER_ID=" + a.ORDER_ID).Length);
            Assert.AreEqual(1, o.SetStatus(a.ORDER_ID, "WORK"));
            Assert.AreEqual(0, o.GetOrderCanAssignWT().Tables[0].Select("ORDER_ID=" + a.ORDER_ID).Length);
            Assert.AreEqual(1, o.GetOrderCanAssignWT().Tables[0].Select("ORDER_ID=" + b.ORDER_ID).Length);
        }

        [Test]
        public void OrderReports()
        {
            // A state name of its own means the by-state report can only see this customer's
            // orders.
            string state = "S" + Key(), co = NewCustomer(state);
            Sql("insert into ADDRESS(OWNER_ID,SUB_ID,TYPE,STATE) values('" + co + "',1,'BILL','" + state + "')");
            ORDERSInfo a = NewOrder(co, "N"), b = NewOrder(co, "N");
            // Only order a is completed, so it alone shows up in both ship reports.
            o.SetAnOrderCompleted(a.ORDER_ID);
            DataTable t = o.GetOrderReport(co, "1", "P1", "").Tables[0];
            Assert.AreEqual(2, t.Rows.Count);
            Assert.AreEqual(DateTime.Today.ToString("MM/dd/yyyy"), t.Rows[0]["ORDER_DATE"]);
            Assert.AreEqual(1, o.GetSaleShipReport().Tables[0].Select("ORDER_ID=" + a.ORDER_ID).Length);
            Assert.AreEqual(0, o.GetSaleShipReport().Tables[0].Select("ORDER_ID=" + b.ORDER_ID).Length);
            t = o.GetSaleShipByState(state).Tables[0];
            Assert.AreEqual(1, t.Rows.Count);
            Assert.AreEqual(a.ORDER_ID, t.Rows[0]["ORDER_ID"]);
            DataRow[] sums = o.CustomerSaleAmount().Tables[0].Select("COMPANY_ID='" + co + "'");
            Assert.AreEqual(1, sums.Length);
            // NewOrder sets AMOUNT to 7, and two orders sum to 14.
            Assert.AreEqual(14, Convert.ToDouble(sums[0]["AMOUNT"]));
        }

        [Test]
        public void OrderLineLoadBalanceAndDelete()
        {
            ORDERSInfo r = NewOrder(NewCustomer("NY"), "N", Line(1, "A", 2, 1), Line(2, "B", 4, 0));
            OrderLine ol = new OrderLine();
            ol.GetAnOrderLine(r.ORDER_ID, 1);
            Assert.AreEqual(3, ol.orderline.QUANTITY);
            // The quantity stays 3 after SetLineQuatity, equal to the sizes 2 + 1.
            ol.SetLineQuatity();
            Assert.AreEqual(3, ol.orderline.QUANTITY);
            ol.SetQTY_BALANCE(2);
            Assert.AreEqual(SecurityHelper.DefaultDate, ol.orderline.COMPLETE_DATE.ToShortDateString());
            ol.SetQTY_BALANCE(1);
            Assert.AreEqual(DateTime.Today, ol.orderline.COMPLETE_DATE);
            Assert.IsTrue(ol.DelOrderLine(r.ORDER_ID, 1));
            ol.GetAnOrderLine(r.ORDER_ID, 1);
            Assert.IsNull(ol.orderline);
            Assert.AreEqual(1, ol.GetOrderLines(r.ORDER_ID).Tables[0].Rows.Count);
            Assert.AreEqual(1, new ORDER_WOLINE().GetOrder_WOLineByOrderID(r.ORDER_ID).Count);
            Sql("update ORDER_LINE set DISCOUNT=null,SIZE65=null where ORDER_ID=" + r.ORDER_ID);
            ol.GetAnOrderLine(r.ORDER_ID, 2);
            Assert.AreEqual(4, ol.orderline.SIZE63);
            Assert.AreEqual(4, new Order().GetOrderLinesByOrderID(r.ORDER_ID)[0].SIZE63);
        }

        [Test]
        public void IsCanBuyWarnings()
        {
            OrderLine ol = new OrderLine();
            string sku = NewProduct("WOOL");
            Assert.AreEqual(0, ol.IsCanBuy(sku, 1).Count);
            // For a SKU that doesn't exist, ToString prefixes the message with "OrderLine" and the
            // line number given.
            Assert.AreEqual("OrderLine2:The Product does not exist!<br/>", ol.IsCanBuy("none" + sku, 2)[0].ToString());
            Sql("update PRODUCT set SELLABLE='N' where SKU='" + sku + "'");
            // A product that is not sellable warns first, and one whose END_DATE is past warns
            // that it is over time.
            Assert.AreEqual("The Product is not sellable!", ol.IsCanBuy(sku, 1)[0].WarnMessage);
            Sql("update PRODUCT set END_DATE='01/01/2021' where SKU='" + sku + "'");
            Assert.AreEqual("The Product is over time", ol.IsCanBuy(sku, 1)[0].WarnMessage);
        }
    }
}
