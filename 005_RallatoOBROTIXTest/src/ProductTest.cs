/*
 * Tests the Product and Size business classes. NewProduct builds an unsaved hat product whose SKU,
 * name, block, brand and band share one random nine-digit id, and it takes a root UPC and its
 * check digit from Product. AddProduct saves the product and the size rows of its size type. The
 * tests check that the product and its sizes are written, updated and deleted together. A size's
 * UPC is the root UPC's first three characters followed by the two-digit index of the size column,
 * as EnSize and DeSize number them.
 */
using System;
using System.Data;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class ProductTest
    {
        /// <summary>A sizeable product with a new SKU and root UPC, not yet saved.</summary>
        public static Product NewProduct(double price)
        {
            Product p = new Product();
            // One id across all the text fields lets the search and report tests find exactly this
            // product.
            string id = RandomHelper.GetRandomInt(9);
            p.product = new PRODUCTInfo();
            p.product.SKU = "T" + id;
            p.product.UPC_CODE = p.AssignRootUPC();
            // The check digit is computed from the root UPC read as a 64-bit integer.
            p.product.CHECKSUM = p.GenCheckSum(Int64.Parse(p.product.UPC_CODE));
            p.product.NAME = "Hat " + id;
            p.product.BLOCK = "K" + id;
            p.product.BRAND = "R" + id;
            p.product.BAND = "N" + id;
            p.product.BODY = "WOOL";
            p.product.SIZEABLE = "Y";
            p.product.PIECES = 1;
            p.product.PRICE = price;
            p.product.START_DATE = new DateTime(2024, 1, 2);
            p.product.END_DATE = new DateTime(2030, 1, 1);
            p.product.UPDATE_DATE = DateTime.Now;
            // The size type makes AddProduct write one row per size of that type.
            p.size = new PRODUCT_WITH_SIZEInfo();
            p.size.SIZE_TYPE_CODE = "HAT";
            return p;
        }

        public static Product AddProduct(double price)
        {
            Product p = NewProduct(price);
            Assert.IsTrue(p.AddProduct());
            return p;
        }

        [Test]
        public void AddProductWritesItsSizes()
        {
            Product p = AddProduct(25);
            string sku = p.product.SKU, upc = p.product.UPC_CODE;
            // A HAT product gets 16 size rows, one for each size column listed in
            // SizeCodesFollowTheSizeColumns.
            Assert.AreEqual(16, p.GetProductSize(sku).Tables[0].Rows.Count);
            p.GetASize(sku, "XL");
            // XL is column index 15, so its UPC is the root's first three characters plus "15".
            Assert.AreEqual(upc.Substring(0, 3) + "15", p.size.UPC_CODE);
            Assert.AreEqual(p.GenCheckSum(Int64.Parse(p.size.UPC_CODE)), p.size.CHECKSUM);
            p.size.SIZE_NAME = "Extra large";
            Assert.AreEqual(1, p.UpdateASize(sku, "XL"));
            p.GetAProduct(sku);
            Assert.AreEqual(25, p.product.PRICE);
            Assert.AreEqual(sku, p.GetAProductByUPC(upc).SKU);
            // An unknown UPC gives null rather than an empty product.
            Assert.IsNull(p.GetAProductByUPC("none"));
        }

        [Test]
        public void AddProductFailingOnItsSizesWritesNothing()
        {
            Product p = NewProduct(25);
            string sku = p.product.SKU;
            // Without size data the size rows can't be written; the assertions below expect the
            // product row to be gone too.
            p.size = null;
            Assert.IsFalse(p.AddProduct());
            p.GetAProduct(sku);
            Assert.IsNull(p.product);
        }

        [Test]
        public void UpdateProductChangesItsMaterialAndKeepsItsImage()
        {
            Product p = NewProduct(25);
            p.product.IMAGE = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            Assert.IsTrue(p.AddProduct());
            p.GetAProduct(p.product.SKU);
            p.product.BODY = "STRAW";
            // The product is read back first, so the update writes the loaded fields with only
            // BODY changed.
            Assert.AreEqual(1, p.UpdateProduct(p.product.SKU));
            Assert.AreEqual("STRAW", new Product().GetProductMaterial(p.product.SKU));
            p.GetAProduct(p.product.SKU);
            // NUnit compares the arrays element by element, so the image must come back byte for
            // byte.
            Assert.AreEqual(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }, p.product.IMAGE);
        }

        [Test]
        public void DelProductTakesItsSizes()
        {
            Product p = AddProduct(25);
            string sku = p.product.SKU;
            Assert.IsTrue(p.DelProduct(sku));
            p.GetAProduct(sku);
            Assert.IsNull(p.product);
            // Deleting the product also leaves no size rows for its SKU.
            Assert.AreEqual(0, p.GetProductSize(sku).Tables[0].Rows.Count);
        }

        [Test]
        public void SearchAndReports()
        {
            Product p = AddProduct(25);
            PRODUCTInfo i = p.product;
            Assert.AreEqual(1, p.GetProductBySKU_UPC_NAME(i.SKU, "", "").Tables[0].Rows.Count);
            Assert.AreEqual(i.SKU, p.GetProductForSearch("", i.UPC_CODE, i.NAME).Tables[0].Rows[0]["SKU"]);
            DataRow r = p.GetBlockingReport(i.BLOCK).Tables[0].Rows[0];
            // The report gives START_DATE as text in month/day/year form, not as a DateTime.
            Assert.AreEqual("01/02/2024", r["START_DATE"]);
            Assert.AreEqual(i.SKU, p.GetBrandReport(i.BRAND).Tables[0].Rows[0]["SKU"]);
            Assert.AreEqual(i.SKU, p.GetBandReport(i.BAND).Tables[0].Rows[0]["SKU"]);
        }

        [Test]
        public void CheckDigitIsUPCs()
        {
            // 755236 00123: 3 * (7+5+3+0+1+3) + (5+2+6+0+2) = 72, so 8.
            Assert.AreEqual("8", new Product().GenCheckSum(123));
        }

        [Test]
        public void UPCOfASize()
        {
            Product p = AddProduct(25);
            // "6 5/8" is size column index 2, so its code is "02"; an unknown SKU gives an empty
            // string, not null.
            Assert.AreEqual(p.product.UPC_CODE.Substring(0, 3) + "02", new Size().GetUPCCode(p.product.SKU, "6 5/8"));
            Assert.AreEqual("", new Size().GetUPCCode("none", "6 5/8"));
        }

        [Test]
        public void SizeCodesFollowTheSizeColumns()
        {
            string[] cols = { "SIZE63", "SIZE64", "SIZE65", "SIZE66", "SIZE67", "SIZE70", "SIZE71", "SIZE72", "SIZE73", "SIZE74", "SIZE75", "SIZE76", "SIZES", "SIZEM", "SIZEL", "SIZEXL" };
            // EnSize then DeSize must give back the column name for each index 0 to 15.
            for (int i = 0; i < 16; i++)
            {
                Assert.AreEqual(cols[i], Size.DeSize(Size.EnSize(i)));
            }
            // Index 16, past the listed columns, maps to SIZE62.
            Assert.AreEqual("SIZE62", Size.DeSize(Size.EnSize(16)));
        }
    }
}
