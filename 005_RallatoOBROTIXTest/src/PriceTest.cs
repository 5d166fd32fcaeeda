/*
 * Tests the Price and Promotion business classes against the database. Each test writes rows under
 * keys made unique by OrderTest.Key and reads them back through the same classes. Private helpers
 * insert a promotional, customer or extra price and assert that exactly one row was written, so a
 * failed insert stops the test at once. Lookups are checked through MinPrice and GetLinePrice,
 * which are expected to take the lowest applicable price. Totals are checked through GetWholePrice
 * and GetWholePriceFormShipBoxLine. Extra reads a shared extra price and creates it on first use,
 * so expected totals use whatever value that extra holds.
 */
using System;
using System.Collections.Generic;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Model;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class PriceTest
    {
        /// <summary>Adds a promotional price of the SKU that ends endDays from now.</summary>
        private static void AddPromotionPrice(Price p, string sku, string promotion, double price, int endDays)
        {
            // The start is ten days back, so a positive endDays gives a price that is current now
            // and a negative one gives a price that has already ended, as PromotionalPrices uses
            // with -1.
            p.promotionPrice = new PROMOTIONAL_PRICEInfo();
            p.promotionPrice.SKU = sku;
            p.promotionPrice.PROMOTION = promotion;
            p.promotionPrice.PRICE = price;
            p.promotionPrice.APPROVED_BY = "boss";
            p.promotionPrice.START_DATE = DateTime.Now.AddDays(-10);
            p.promotionPrice.END_DATE = DateTime.Now.AddDays(endDays);
            p.promotionPrice.UPDATE_DATE = DateTime.Now;
            // The add reports the number of rows written, so 1 means the row was stored.
            Assert.AreEqual(1, p.AddPromotionPrice());
        }

        /// <summary>
        /// Writes a customer price for sub id 2 only, which is why the tests read these prices back
        /// with "2" or 2 as the sub id.
        /// </summary>
        private static void AddCustomerPrice(Price p, string company, string sku, double price)
        {
            p.custPrice = new CUSTOMER_PRICEInfo();
            p.custPrice.COMPANY_ID = company;
            p.custPrice.SUB_ID = 2;
            p.custPrice.SKU = sku;
            p.custPrice.SPECIAL_PRICE = price;
            p.custPrice.APPROVED_BY = "boss";
            // The chained assignment gives start, end and update the same instant.
            p.custPrice.START_DATE = p.custPrice.END_DATE = p.custPrice.UPDATE_DATE = DateTime.Now;
            Assert.AreEqual(1, p.AddCustomerPrice());
        }

        /// <summary>
        /// Every extra written here costs 3; ExtraPrices changes it to 4 to check the update.
        /// </summary>
        private static void AddExtraPrice(Price p, string id)
        {
            p.extraPrice = new EXTRA_PRICEInfo();
            p.extraPrice.EXTRA_ID = id;
            p.extraPrice.PRICE = 3;
            p.extraPrice.APPROVED_BY = "boss";
            p.extraPrice.START_DATE = p.extraPrice.END_DATE = DateTime.Now;
            Assert.AreEqual(1, p.AddExtraPrice());
        }

        /// <summary>The price of a shared extra (DROPSHIP, EDGETRIM ...), added if missing.</summary>
        public static double Extra(string id)
        {
            // Reads the stored extra first and writes one at price 3 only when none is found, so
            // an extra that exists keeps its price and callers must use the returned value.
            Price p = new Price();
            p.GetAnExtraPrice(id);
            if (p.extraPrice == null)
            {
                AddExtraPrice(p, id);
            }
            return p.extraPrice.PRICE;
        }

        [Test]
        public void Promotions()
        {
            Promotion p = new Promotion();
            // The key makes the promotion name unique, so the counts below see only this
            // promotion.
            string name = "PR" + OrderTest.Key();
            p.promotion = new PROMOTIONInfo();
            p.promotion.PROMOTION = name;
            p.promotion.APPROVED_BY = "boss";
            p.promotion.START_DATE = new DateTime(2024, 1, 1);
            p.promotion.END_DATE = new DateTime(2024, 12, 31);
            p.promotion.UPDATE_DATE = DateTime.Now;
            Assert.AreEqual(1, p.AddPromotion());
            p.promotion.COMMENT = "spring";
            Assert.AreEqual(1, p.UpdateAPromotion(name));
            p.GetAPromotion(name);
            Assert.AreEqual("spring", p.promotion.COMMENT);
            Assert.AreEqual("boss", p.promotion.APPROVED_BY);
            // The date is passed as a month/day/year string; a day inside the promotion's span
            // finds it, and the same day a year after its end finds nothing.
            Assert.AreEqual(1, p.GetPromotions("06/15/2024", name).Tables[0].Rows.Count);
            Assert.AreEqual(0, p.GetPromotions("06/15/2025", name).Tables[0].Rows.Count);
            Price price = new Price();
            // A product with a list price of 30, against which the promotional price is compared.
            string sku = ProductTest.AddProduct(30).product.SKU;
            AddPromotionPrice(price, sku, name, 27.9, 1);
            // MinPrice takes 27.9 over the list price of 30 while the promotion price is current.
            Assert.AreEqual(27.9, price.MinPrice("C", 2, sku));
            Assert.AreEqual(2, p.DelAPromotion(name)); // the promotion and its price
            p.GetAPromotion(name);
            Assert.IsNull(p.promotion);
            // -1 is the value GetPromotionalPrice gives when the SKU has no promotional price.
            Assert.AreEqual(-1, price.GetPromotionalPrice(sku));
            // With the promotion gone, MinPrice falls back to the list price of 30.
            Assert.AreEqual(30, price.MinPrice("C", 2, sku));
        }

        [Test]
        public void PromotionalPrices()
        {
            Price p = new Price();
            string sku = "S" + OrderTest.Key(), promotion = "PR" + OrderTest.Key();
            // An expired price of 10 and a current one of 20 for the same SKU, so the lookup must
            // skip the lower but ended price.
            AddPromotionPrice(p, sku, "OLD" + promotion, 10, -1);
            AddPromotionPrice(p, sku, promotion, 20, 1);
            p.promotionPrice.PRICE = 18;
            Assert.AreEqual(1, p.UpdateAPromotionPrice(promotion, sku));
            // 18, not the expired 10, shows that only current promotional prices are considered.
            Assert.AreEqual(18, p.GetPromotionalPrice(sku));
            p.GetAPromotionPrice(promotion, sku);
            Assert.AreEqual(18, p.promotionPrice.PRICE);
            Assert.AreEqual(1, p.GetPromotionPriceByPromotion(promotion).Tables[0].Rows.Count);
            Assert.AreEqual(1, p.DelAPromotionPrice(promotion, sku));
            // After the current price is deleted, the expired row is still stored, yet the lookup
            // gives -1.
            Assert.AreEqual(-1, p.GetPromotionalPrice(sku));
        }

        [Test]
        public void CustomerPrices()
        {
            Price p = new Price();
            string company = "C" + OrderTest.Key(), sku = "S" + OrderTest.Key();
            AddCustomerPrice(p, company, sku, 24);
            p.custPrice.SPECIAL_PRICE = 23;
            // The row is keyed by company, sub id (as text) and SKU; the update writes
            // SPECIAL_PRICE 23 over the 24 that was added.
            Assert.AreEqual(1, p.UpdateCustomerPrice(company, "2", sku));
            p.GetACustomerPrice(company, "2", sku);
            Assert.AreEqual(23, p.custPrice.SPECIAL_PRICE);
            Assert.AreEqual("boss", p.custPrice.APPROVED_BY);
            Assert.AreEqual(1, p.GetCustomerPrices(company, "2").Tables[0].Rows.Count);
            // Empty company and sub id with a SKU still find the row, so blank filters are
            // expected to be ignored.
            Assert.AreEqual(1, p.GetCustomerPrices("", "", sku).Tables[0].Rows.Count);
            Assert.AreEqual(1, p.DelCustomerPrice(company, "2", sku));
            p.GetACustomerPrice(company, "2", sku);
            Assert.IsNull(p.custPrice);
        }

        [Test]
        public void ExtraPrices()
        {
            Price p = new Price();
            string id = "X" + OrderTest.Key();
            AddExtraPrice(p, id);
            p.extraPrice.PRICE = 4;
            Assert.AreEqual(1, p.UpdateExtraPrice(id));
            p.GetAnExtraPrice(id);
            Assert.AreEqual(4, p.extraPrice.PRICE);
            Assert.AreEqual("boss", p.extraPrice.APPROVED_BY);
            Assert.AreEqual(1, p.GetExtraPriceByCondition(id).Tables[0].Rows.Count);
            // The DataTable filter counts rows of this id among all extras, since other tests add
            // extras too.
            Assert.AreEqual(1, p.GetAllExtraPrice().Tables[0].Select("EXTRA_ID='" + id + "'").Length);
            Assert.AreEqual(1, p.DelExtraPrice(id));
            p.GetAnExtraPrice(id);
            Assert.IsNull(p.extraPrice);
        }

        [Test]
        public void LinePriceIsTheLowestPriceWithExtras()
        {
            Price p = new Price();
            string sku = ProductTest.AddProduct(25).product.SKU, company = "C" + OrderTest.Key();
            AddPromotionPrice(p, sku, "PR" + OrderTest.Key(), 22, 1);
            AddCustomerPrice(p, company, sku, 24);
            double edgeTrim = Extra("EDGETRIM");
            ORDER_LINEInfo line = new ORDER_LINEInfo();
            line.SKU = sku;
            line.QUANTITY = 4;
            line.DISCOUNT = 10;
            line.EDIGE_TRIM = "Y";
            // Fills the line's prices in place; UNIT_PRICE keeps the list price while SOLD_PRICE
            // takes the lowest.
            p.GetLinePrice(line, company, 2);
            Assert.AreEqual(25, line.UNIT_PRICE);
            Assert.AreEqual(22, line.SOLD_PRICE);
            // The edge-trim extra is added per unit before the 10 percent discount: with an extra
            // of 3, (22 + 3) * 4 * 0.9 = 90.
            Assert.AreEqual((22 + edgeTrim) * 4 * 0.9, line.SUBTOTAL, 1e-9);
        }

        [Test]
        public void LinePriceOfAnUnknownSkuIsZero()
        {
            ORDER_LINEInfo line = new ORDER_LINEInfo();
            line.SKU = "none";
            line.QUANTITY = 2;
            // An unknown SKU leaves the line priced at zero instead of throwing.
            new Price().GetLinePrice(line, "C", 2);
            Assert.AreEqual(0, line.UNIT_PRICE);
            Assert.AreEqual(0, line.SUBTOTAL);
            line.SKU = ProductTest.AddProduct(25).product.SKU;
            TestSetup.NewRequest(); // a session that has ended can't read the prices: no price of 0
            try
            {
                // With a known SKU, the price lookup in a session that is not signed in must throw
                // rather than give a line priced at 0.
                Assert.Catch(() => new Price().GetLinePrice(line, "C", 2));
            }
            finally
            {
                // Puts back a signed-in request, since TestSetup hands the same static context to
                // every later test.
                TestSetup.SignIn();
            }
        }

        [Test]
        public void OrderTotalHasDiscountAndDropShipFee()
        {
            double fee = Extra("DROPSHIP");
            ORDERSInfo o = new ORDERSInfo();
            o.DROPSHIP = "Y";
            o.DISCOUNT = 5;
            ORDER_LINEInfo a = new ORDER_LINEInfo(), b = new ORDER_LINEInfo();
            a.QUANTITY = 3;
            a.SUBTOTAL = 120;
            b.QUANTITY = 1;
            b.SUBTOTAL = 80;
            // Quantities add to 3 + 1 = 4, and the 5 percent discount applies to the subtotal sum:
            // (120 + 80) * 0.95 = 190, plus the drop-ship fee because DROPSHIP is "Y".
            new Price().GetWholePrice(o, new List<ORDER_LINEInfo> { a, b });
            Assert.AreEqual(4, o.QUANTITY);
            Assert.AreEqual(190 + fee, o.AMOUNT, 1e-9);
        }

        [Test]
        public void InvoiceTotalHasFreightAndDropShipFee()
        {
            double fee = Extra("DROPSHIP");
            INVOICEInfo i = new INVOICEInfo();
            // The order is created with "Y" as its second argument, and the expected total
            // includes the drop-ship fee.
            i.ORDER_ID = OrderTest.NewOrder(OrderTest.NewCustomer("NY"), "Y").ORDER_ID;
            i.DISCOUNT = 10;
            i.FREIGHT = 5;
            i.TAX = 2;
            string work = OrderTest.Key();
            foreach (string id in new string[] { "A", "B" })
            {
                SHIP_BOXInfo box = new SHIP_BOXInfo();
                // The work order id is the parsed key, so OrderTest.Key must give digits.
                box.WORK_ORDER_ID = int.Parse(work);
                box.BOX_ID = id;
                box.FREIGHT = 6;
                box.UPDATE_DATE = DateTime.Now;
                Assert.IsTrue(new PackingBox().Add(box, new List<SHIP_BOX_LINEInfo>(), 0));
            }
            SHIP_BOX_LINEInfo line = new SHIP_BOX_LINEInfo();
            line.QUANTITY = 3;
            line.SOLD_PRICE = 10;
            line.DISCOUNT = 20;
            // The last two lists are read as pairs of work order and box, giving the two boxes A
            // and B of the same work order.
            new Price().GetWholePriceFormShipBoxLine(i, new List<SHIP_BOX_LINEInfo> { line }, new List<string> { work, work }, new List<string> { "A", "B" });
            // 3 * 10 = 30, less the line's 20 percent gives 24, less the invoice's 10 percent
            // gives 21.6.
            Assert.AreEqual(21.6, i.AMOUNT, 1e-9);
            // The total expects the freight of 5 that was set before the call, plus amount, tax
            // and fee.
            Assert.AreEqual(5 + 21.6 + 2 + fee, i.TOTAL_AMOUNT, 1e-9);
            // After the call, FREIGHT holds the boxes' freight, 6 + 6 = 12.
            Assert.AreEqual(12, i.FREIGHT);
        }
    }
}
