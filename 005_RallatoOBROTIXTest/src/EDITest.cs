/*
 * Imports X12 850 purchase orders end to end and writes the 856 ship notice for one of them. Upc
 * saves a product and builds the UPC the import looks up; Item wraps it in a PO1 line with its SDQ
 * store quantities; Import registers a new EDI partner, writes the 850 to a temporary folder, runs
 * each file through GXIPO and loads the orders made, one per store, ordered by sub. The tests
 * check order headers and lines, the merging of sizes, items of another vendor, binary
 * serialization of an order with its lines, and the 856 built after ticketing, packing and
 * invoicing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RalroVo.Utility;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class EDITest
    {
        /// <summary>The UPC-A of sku in size (vendor, item code, check digit); the product, made
        /// with AddProduct unless made already, sells at 10.</summary>
        private static string Upc(string sku, string size, string edgeTrim)
        {
            // The product is priced at 10, which every subtotal asserted below rests on.
            Product p = ProductTest.NewProduct(10);
            p.product.SKU = sku;
            p.product.EDGE_TRIM = edgeTrim;
            p.AddProduct();
            string code = new Size().GetUPCCode(sku, size);
            // The UPC is the vendor code, the size's item code from Size, and a check digit that
            // GenCheckSum computes from that item code.
            return EDIUtility.OBROTIXVendorCode + code + p.GenCheckSum(Int64.Parse(code));
        }

        private static string Item(string sku, string size, string sdq, string edgeTrim = "N")
        {
            // The UP qualifier carries the UPC and VA the SKU; the SDQ segment follows on its own
            // line.
            return "PO1*1*1*EA*10**UP*" + Upc(sku, size, edgeTrim) + "*IT*1*VA*" + sku + "\n" + sdq + "\n";
        }

        /// <summary>Puts an 850 from a new partner (customer sub 1 with sales people P1, P2 and
        /// commissions 5, 2) into a folder and imports it as the import page does; gives the
        /// orders made, by store.</summary>
        private static List<ORDERSInfo> Import(string po, string segments)
        {
            string co = OrderTest.NewCustomer("NY"), dir = Path.Combine(Path.GetTempPath(), po);
            // The partner's EDI code is its own company id, which is what the ISA sender field
            // written below holds.
            OrderTest.Sql("insert into EDI_CUSTOMER(COMPANY_ID,CUSTOMER_EDI_CODE) values('" + co + "','" + co + "')");
            Directory.CreateDirectory(dir);
            // A trimmed envelope: ISA with the sender padded by three spaces and a date that
            // becomes the order date, then ST, BEG with the PO number, the given segments and SE.
            File.WriteAllText(Path.Combine(dir, "po.edi"), "ISA*00**00**ZZ*" + co + "   *ZZ*GXI*080115\nST*850\nBEG*00*SA*" + po + "\n" + segments + "SE*9\n");
            EDIUtility edi = new EDIUtility();
            foreach (FileInfo f in edi.GetFileFromDirectory(dir))
                new GXIPO(edi.GetStringFromFile(f.FullName)).ProcessEDIOrder();
            // The folder goes before the orders are read, since they are already stored.
            Directory.Delete(dir, true);
            List<ORDERSInfo> r = new List<ORDERSInfo>();
            // Ordering by SUB_ID makes r[0] the order of sub 1.
            foreach (DataRow row in SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, "select ORDER_ID from ORDERS where COMPANY_ID='" + co + "' order by SUB_ID").Tables[0].Rows)
                r.Add(new Order().GetAnOrder(Convert.ToInt32(row[0])));
            return r;
        }

        [Test]
        public void ImportMakesAnOrderPerStore()
        {
            string a = "E" + RandomHelper.GetRandomInt(9), b = a + "B";
            double edgeTrim = PriceTest.Extra("EDGETRIM");
            // DTM 037 gives the ship date, DTM 001 the cancel date and MSG the instruction, as the
            // asserts below show.
            List<ORDERSInfo> r = Import("PO" + a, "DTM*037*20080201\nDTM*001*20080301\nMSG*RUSH\n" +
                Item(a, "7 1/4", "SDQ*EA*92*0001*6*0002*3") + Item(b, "S", "SDQ*EA*92*0001*4", "Y"));
            Assert.AreEqual(2, r.Count);
            ORDERSInfo o = r[0];
            // Sub 1 takes 6 of a at 10 and 4 of b with edge trim: 60 + 4 × (10 + edgeTrim) = 100 +
            // 4 × edgeTrim, and quantity 6 + 4 = 10.
            Assert.AreEqual("1 PO" + a + " RUSH EDI P1 P2 5 2 10 " + (100 + 4 * edgeTrim), o.SUB_ID + " " + o.CUSTOMER_PO + " " + o.INSTRUCTION + " " + o.ORDER_METHOD + " " +
                o.PRIMARY_SALES + " " + o.SECOND_SALES + " " + o.PRIMARY_COMMISSION + " " + o.SECOND_COMMISSION + " " + o.QUANTITY + " " + o.AMOUNT);
            // The order date comes from the ISA date.
            Assert.AreEqual(new DateTime(2008, 1, 15), o.ORDER_DATE);
            Assert.AreEqual(new DateTime(2008, 2, 1), o.SHIP_DATE);
            Assert.AreEqual(new DateTime(2008, 3, 1), o.CANCEL_DATE);
            IList<ORDER_LINEInfo> l = new Order().GetOrderLinesByOrderID(o.ORDER_ID);
            Assert.AreEqual(a + " 1 6 10 60 " + b + " 2 4 Y " + 4 * (10 + edgeTrim), l[0].SKU + " " + l[0].ORDER_LINE_ID + " " + l[0].SIZE72 + " " + l[0].SOLD_PRICE + " " + l[0].SUBTOTAL + " " +
                l[1].SKU + " " + l[1].ORDER_LINE_ID + " " + l[1].SIZES + " " + l[1].EDIGE_TRIM + " " + l[1].SUBTOTAL);
            o = r[1];
            // Store 0002 ordered only 3 of a; its sales people and second commission read 0, its
            // term CASH and its carrier FEDEX.
            Assert.AreEqual("2 0 0 0 CASH FEDEX 3", o.SUB_ID + " " + o.PRIMARY_SALES + " " + o.SECOND_SALES + " " + o.SECOND_COMMISSION + " " + o.TERM + " " + o.CARRIER + " " + o.QUANTITY);
            Assert.AreEqual(3, new Order().GetOrderLinesByOrderID(o.ORDER_ID)[0].SIZE72);
        }

        /// <summary>No dates; one style in two sizes, the first with its stores in two SDQ
        /// segments; an item of another vendor.</summary>
        [Test]
        public void ImportMergesSizesAndKeepsForeignItems()
        {
            string a = "E" + RandomHelper.GetRandomInt(9);
            // The third PO1 holds a UPC of another vendor and no VA SKU.
            List<ORDERSInfo> r = Import("PO" + a, Item(a, "7 1/4", "SDQ*EA*92*0001*3\nSDQ*EA*92*0002*2") +
                Item(a, "7 3/8", "SDQ*EA*92*0001*1") + "PO1*3*2*EA*9**UP*012345678905\nSDQ*EA*92*0001*2\n");
            Assert.AreEqual(2, r.Count);
            // With no DTM segments both dates fall back to the default date.
            Assert.AreEqual(DateTime.Parse(SecurityHelper.DefaultDate), r[0].SHIP_DATE);
            Assert.AreEqual(DateTime.Parse(SecurityHelper.DefaultDate), r[0].CANCEL_DATE);
            IList<ORDER_LINEInfo> l = new Order().GetOrderLinesByOrderID(r[0].ORDER_ID);
            // The foreign item comes first, with SKU # plus its UPC, 2 in SIZE63 and a subtotal of
            // 0; both sizes of a merge into one line: 3 in SIZE72 (store 0001 only) and 1 in
            // SIZE73, 4 in all at 10 = 40.
            Assert.AreEqual("#012345678905 2 0 " + a + " 3 1 4 40", l[0].SKU + " " + l[0].SIZE63 + " " + l[0].SUBTOTAL + " " +
                l[1].SKU + " " + l[1].SIZE72 + " " + l[1].SIZE73 + " " + l[1].QUANTITY + " " + l[1].SUBTOTAL);
            // Store 0002's own SDQ line gives its order the 2 of size 7 1/4.
            Assert.AreEqual(2, new Order().GetOrderLinesByOrderID(r[1].ORDER_ID)[0].QUANTITY);

            // The order with its lines is stored as session state or remoting would store it.
            r[0].Lines = l;
            MemoryStream m = new MemoryStream();
            // BinaryFormatter needs the order and its line type to be serializable for this to
            // succeed.
            new BinaryFormatter().Serialize(m, r[0]);
            m.Position = 0;
            Assert.AreEqual(3, ((ORDERSInfo)new BinaryFormatter().Deserialize(m)).Lines[1].SIZE72);
        }

        /// <summary>An imported order ticketed, packed in one carton and invoiced; its notice asked
        /// for by invoice and by PO.</summary>
        [Test]
        public void ShipNoticeListsCartonsAndItems()
        {
            string a = "E" + RandomHelper.GetRandomInt(9), po = "PO" + a;
            ORDERSInfo o = Import(po, Item(a, "7 1/4", "SDQ*EA*92*0001*8") + Item(a + "B", "S", "SDQ*EA*92*0001*4"))[0];
            WorkTickets wt = new WorkTickets();
            WORK_ORDERInfo t = wt.GenerateWorkOrder2(new Order().GetOrderLinesByOrderID(o.ORDER_ID), o, wt.GetWorkOrderByOrder(o.ORDER_ID, 0))[0];
            // The captured output becomes the failure message.
            Assert.IsTrue(wt.AddWorkTicket(t, t.Lines, true), TestSetup.Output.ToString());
            PackingBox pb = new PackingBox();
            SHIP_BOXInfo box = pb.GenShipBox(t)[0];
            Assert.IsTrue(pb.Add(box, box.Lines, 0), TestSetup.Output.ToString());
            // Freight 5 and tracking number 1Z plus the random id, which the MAN*CP segment below
            // must carry.
            pb.SetBoxFreightAndTrackingNumber(5, "1Z" + a, box);
            Invoice inv = new Invoice();
            IList<WORK_ORDER_LINEInfo> wl = wt.GetWorkOrderLineList(t.WORK_ORDER_ID);
            INVOICEInfo h = inv.GetInvoiceByOrder(o.ORDER_ID);
            h.INVOICE_DATE = DateTime.Today;
            Assert.IsTrue(inv.AddInvoice(h, inv.ConvertToInvoiceLineList(wl), new List<string> { t.WORK_ORDER_ID.ToString() }, wl, o.ORDER_ID.ToString()));
            // The ship notice looks the invoice up by id, so the ticket is given the one just
            // made.
            t.INVOICE_ID = Convert.ToInt32(inv.GetInvoiceByOrderID(o.ORDER_ID).Tables[0].Rows[0]["INVOICE_ID"]);

            // Written in a zone where it is 5 in the morning, so an hour missing its 0 would show.
            string tz = Environment.GetEnvironmentVariable("TZ"), byInvoice, byPO;
            // Hours to add to UTC to reach 5 in the morning. Example: at 10 UTC, off = 19, over
            // 12, so Etc/GMT+5, five hours behind UTC, reading 5; at 2 UTC, off = 3, giving
            // Etc/GMT-3, three hours ahead.
            int off = (29 - DateTime.UtcNow.Hour) % 24;
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (off > 12 ? "+" + (24 - off) : "-" + off));
            // Drops the cached local zone so the changed TZ is read.
            TimeZoneInfo.ClearCachedData();
            try
            {
                // Written once by invoice id and once by PO number; both must give the same
                // cartons.
                byInvoice = new GXIASN().Write(t.INVOICE_ID, 0, "");
                byPO = new GXIASN().Write(0, 0, po);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
            // The ISA and BSN times must both read 05 plus two digits, and the shipment id is the
            // PO, a dash and the invoice id.
            StringAssert.IsMatch(@"^ISA(\*[^*]*){9}\*05\d\d\*U\*.*\r\n.*\r\nST\*856\r\nBSN\*00\*" + po + "-" + t.INVOICE_ID + @"\*\d{8}\*05\d\d\*0001\r\n", byInvoice);
            // One pack level with the tracking number and the work order id joined to the box id,
            // then one item level per order line with its SKU and shipped quantity, then CTT and
            // SE.
            string cartons = "HL*3*2*P\r\nMAN*CP* 1Z" + a + "\r\nMAN*GM* " + t.WORK_ORDER_ID + box.BOX_ID + "\r\nHL*4*3*I\r\nLIN*1*UP*" + a +
                "\r\nSN1*1*8*EA\r\nHL*5*3*I\r\nLIN*2*UP*" + a + "B\r\nSN1*2*4*EA\r\nCTT*5\r\nSE*23\r\n";
            foreach (string n in new string[] { byInvoice, byPO })
            {
                // TD1 reports one carton.
                StringAssert.Contains("TD1*CTN99*1*", n);
                StringAssert.Contains("PRF*" + po + "\r\nREF*IV*" + t.INVOICE_ID + "\r\nN1*BY **92*0001\r\n" + cartons, n);
            }
        }
    }
}
