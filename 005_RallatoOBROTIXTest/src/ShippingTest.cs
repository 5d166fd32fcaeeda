/*
 * Tests the UPS and FedEx shipping classes end to end. Box builds a new customer, product and
 * one-line order, turns the order into a work ticket and saves the first ship box of that ticket.
 * Each test then runs the carrier calls in order: GetPostData builds the request, SetShipping
 * prepares it, SendShipping gets the reply, and GetFreight, GetTrackingNumber and PrintLable read
 * that reply. Label checks that the printed label file starts with the image signature the
 * carrier's format uses, then deletes it. A box without a zip checks how each carrier class
 * reports the error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    /// <summary>UPS and FedEx labels, sent to the carriers' replacement.</summary>
    [TestFixture]
    public class ShippingTest
    {
        /// <summary>Box A of the ticket of a new order of one item, for a new customer with a SHIP
        /// address in zip and a SHIP phone, a BUSINESS e-mail, a SHIPPING contact and carrier as
        /// preferred.</summary>
        private static SHIP_BOXInfo Box(string carrier, string zip)
        {
            // The same random id serves as company, product SKU and person key, so every row Box
            // writes belongs to this one customer.
            string id = "S" + RandomHelper.GetRandomInt(9);
            DateTime d = DateTime.Today;
            // The SHIP address takes the zip as given; BoxWithoutZipGetsTheCarriersError passes
            // null.
            Assert.IsTrue(new Customer().AddCompany(new COMPANYInfo { COMPANY_ID = id, SUB_ID = 1, NAME = "N" + id, START_DATE = d, END_DATE = d, UPDATE_DATE = d },
                new List<ADDRESSInfo> { new ADDRESSInfo { OWNER_ID = id, SUB_ID = 1, TYPE = "SHIP", ADDRESS_1 = "1 Main", CITY = "Austin", PROVINCE = "TX", ZIP = zip, COUNTRY = "US", UPDATE_DATE = d } },
                new List<PHONEInfo> { new PHONEInfo { OWNER_ID = id, SUB_ID = 1, TYPE = "SHIP", ACCESS_CODE = "512", PHONE_NUMBER = "5550100", UPDATE_DATE = d } }));
            Assert.AreEqual(1, new Customer().AddEmail(new EMAILInfo { OWNER_ID = id, SUB_ID = 1, TYPE = "BUSINESS", ADDRESS = "ship@example.com" }));
            Assert.AreEqual(1, new Carrier().AddCarrier(new PREFER_CARRIERInfo { OWNER_ID = id, SUB_ID = 1, CARRIER = carrier, PREFERRED = "Y", PAYMENT_METHOD = "PREPAID", ACCOUNT = "A" + id }));
            Assert.IsTrue(new Person().AddPerson(new PERSONInfo { PERSON_ID = "p" + id, COMPANY_ID = id, SUB_ID = 1, FIRST_NAME = "Ann", LAST_NAME = "Lee", START_DATE = d, END_DATE = d }, null, null, null,
                new CONTACTInfo { PERSON_ID = "p" + id, COMPANY_ID = id, SUB_ID = 1, CONTACT_TYPE = "SHIPPING", START_DATE = d, END_DATE = d }));
            Product p = ProductTest.NewProduct(25);
            p.product.SKU = id;
            Assert.IsTrue(p.AddProduct());
            // An order of a single line for the new SKU, so the ticket and box carry one item.
            ORDERSInfo r = OrderTest.NewOrder(id, "N", OrderTest.Line(1, id, 1, 0));
            WorkTickets wt = new WorkTickets();
            // Work orders are generated from the order's lines and its existing work orders; the
            // first one generated is used.
            WORK_ORDERInfo t = wt.GenerateWorkOrder2(new Order().GetOrderLinesByOrderID(r.ORDER_ID), r, wt.GetWorkOrderByOrder(r.ORDER_ID, 0))[0];
            Assert.IsTrue(wt.AddWorkTicket(t, t.Lines, true));
            // The first box generated from the ticket is saved with its own lines.
            SHIP_BOXInfo b = new PackingBox().GenShipBox(t)[0];
            Assert.IsTrue(new PackingBox().Add(b, b.Lines, 0));
            return b;
        }

        /// <summary>Saves the label of the reply and checks the file holds an image of its kind.</summary>
        private static void Label(Shipping s, string reply, string ext, string kind)
        {
            // PrintLable returns this fixed text when the label is written.
            Assert.AreEqual("Please Check Labels in C:\\Label\\,Labels are there!", s.PrintLable(reply));
            // The label is named after the box's work order id and box id, with the carrier's
            // extension.
            string file = "C:\\Label\\" + s.Box.WORK_ORDER_ID + s.Box.BOX_ID + ext;
            // GIF files begin with the text "GIF" and PNG files with a byte followed by "PNG", so
            // the first four bytes show the format.
            StringAssert.Contains(kind, Encoding.ASCII.GetString(File.ReadAllBytes(file), 0, 4));
            Assert.IsTrue(s.IsPrintSuccess);
            File.Delete(file);
        }

        [Test]
        public void UpsConfirmFreightTrackingAndLabel()
        {
            UPSShip u = new UPSShip();
            u.Box = Box("UPS", "78701");
            // A fixed ship date lets the request be checked for the exact pickup date in year,
            // month, day digits.
            u.ShipDateTime = new DateTime(2024, 3, 5);
            string post = u.GetPostData();
            StringAssert.Contains("<PickupDate>20240305</PickupDate>", post);
            string reply = u.SendShipping(u.SetShipping(post));
            // The freight read from the reply must equal 11.05 within 0.001.
            Assert.AreEqual(8.35 + 0.9 * 3, u.GetFreight(reply), 0.001);
            StringAssert.StartsWith("1Z03", u.GetTrackingNumber(reply));
            Label(u, reply, ".GIF", "GIF");
        }

        [Test]
        public void FedExFreightTrackingAndLabel()
        {
            FedExShip f = new FedExShip();
            f.Box = Box("FEDEX", "78701");
            f.ShipDateTime = DateTime.Now;
            string reply = f.SendShipping(f.SetShipping(f.GetPostData()));
            Assert.AreEqual(8.1 + 0.85 * 3, f.GetFreight(reply), 0.001);
            // A FedEx tracking number is expected to be 12 characters long.
            Assert.AreEqual(12, f.GetTrackingNumber(reply).Length);
            Label(f, reply, ".png", "PNG");
            // A label that can't be written (its path taken by a folder) is no success.
            FedExShip again = new FedExShip();
            again.Box = f.Box;
            string file = "C:\\Label\\" + f.Box.WORK_ORDER_ID + f.Box.BOX_ID + ".png";
            // A folder at the label's path makes the file write fail.
            Directory.CreateDirectory(file);
            // On failure PrintLable returns some text other than the success message, and
            // IsPrintSuccess stays false.
            Assert.AreNotEqual("Please Check Labels in C:\\Label\\,Labels are there!", again.PrintLable(reply));
            Directory.Delete(file);
            Assert.IsFalse(again.IsPrintSuccess);
        }

        [Test]
        public void BoxWithoutZipGetsTheCarriersError()
        {
            SHIP_BOXInfo b = Box("UPS", null);
            UPSShip u = new UPSShip();
            u.Box = b;
            string reply = u.SendShipping(u.SetShipping(u.GetPostData()));
            // UPS GetFreight throws an Exception whose message holds the reply's hard error.
            StringAssert.Contains("<ErrorSeverity>Hard</ErrorSeverity>", Assert.Throws<Exception>(() => u.GetFreight(reply)).Message);
            Assert.Throws<Exception>(() => u.PrintLable(reply));
            FedExShip f = new FedExShip();
            f.Box = b;
            reply = f.SendShipping(f.SetShipping(f.GetPostData()));
            // FedEx PrintLable returns the carrier's error text instead of throwing, and writes no
            // label file.
            StringAssert.Contains("ship to address", f.PrintLable(reply));
            Assert.IsFalse(File.Exists("C:\\Label\\" + b.WORK_ORDER_ID + b.BOX_ID + ".png"));
        }
    }
}
