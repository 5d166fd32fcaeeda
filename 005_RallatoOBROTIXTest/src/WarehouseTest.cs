/*
 * Tests the Warehouse, Carrier and Maintenance business classes against the database. Each test
 * adds a row under a random key, updates it, and reads it back through the lookups and searches,
 * checking that a missing row gives null. The warehouse row is deleted at the end; the carrier and
 * type rows are left in place.
 */
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class WarehouseTest
    {
        [Test]
        public void Warehouses()
        {
            Warehouse w = new Warehouse();
            WAREHOUSEInfo wi = new WAREHOUSEInfo();
            wi.WAREHOUSE = "W" + RandomHelper.GetRandomInt(9);
            wi.PERSON_IN_CHARGE = "Ann";
            // Add reports one row written.
            Assert.AreEqual(1, w.Add(wi));
            // The person in charge is made to contain the warehouse id, so a search on that field
            // finds only this row.
            wi.PERSON_IN_CHARGE = "Bob " + wi.WAREHOUSE;
            wi.DESCRIPTION = "east";
            Assert.AreEqual(1, w.Update(wi.WAREHOUSE, wi));
            Assert.AreEqual("east", w.GetAnWareHouse(wi.WAREHOUSE).DESCRIPTION);
            // A piece of the id, from index 2 on, plus the person's first word still finds the
            // row, so both filters match parts of the text.
            Assert.AreEqual(1, w.GetByCondition(wi.WAREHOUSE.Substring(2), "Bob").Tables[0].Rows.Count);
            // A null first filter with the id as the second finds the row through the person field
            // alone.
            Assert.AreEqual(1, w.GetByCondition(null, wi.WAREHOUSE).Tables[0].Rows.Count);
            Assert.IsTrue(w.Del(wi.WAREHOUSE));
            Assert.IsNull(w.GetAnWareHouse(wi.WAREHOUSE));
        }

        [Test]
        public void PreferredCarriers()
        {
            Carrier c = new Carrier();
            PREFER_CARRIERInfo p = new PREFER_CARRIERInfo();
            p.OWNER_ID = "C" + RandomHelper.GetRandomInt(9);
            p.SUB_ID = 1;
            p.CARRIER = "UPS";
            p.PREFERRED = "N";
            Assert.AreEqual(1, c.AddCarrier(p));
            // A carrier stored with PREFERRED "N" is not returned as the preferred one.
            Assert.IsNull(c.GetPrefferedCarrier(p.OWNER_ID, 1));
            p.PREFERRED = "Y";
            p.ACCOUNT = "A1";
            // The update is keyed by owner, sub id and carrier name.
            Assert.AreEqual(1, c.UpdateCarrier(p, p.OWNER_ID, 1, "UPS"));
            Assert.AreEqual("A1", c.GetPrefferedCarrier(p.OWNER_ID, 1).ACCOUNT);
            Assert.AreEqual("Y", c.GetACarrier(p.OWNER_ID, 1, "UPS").PREFERRED);
            Assert.IsNull(c.GetACarrier(p.OWNER_ID, 1, "FEDEX"));
        }

        [Test]
        public void TypeCodes()
        {
            Maintenance m = new Maintenance();
            TYPESInfo t = new TYPESInfo();
            t.TYPE_ID = "T" + RandomHelper.GetRandomInt(7);
            t.DESCRIPTION = "Colors";
            Assert.AreEqual(1, m.AddType(t));
            Assert.AreEqual(1, m.GetAllType().Tables[0].Select("TYPE_ID='" + t.TYPE_ID + "'").Length);
            TYPE_CODEInfo tc = new TYPE_CODEInfo();
            tc.TYPE_ID = t.TYPE_ID;
            tc.TYPE_CODE_ID = "RED";
            tc.DESCRIPTION = "Red";
            Assert.AreEqual(1, m.AddTypeCode(tc));
            tc.TYPE_CODE_ID = "BLUE";
            tc.DESCRIPTION = "Blue";
            // The update changes the code's own key from RED to BLUE, so the row is found by the
            // old key.
            Assert.AreEqual(1, m.UpdateTypeCodeByPrimary(tc, "RED", t.TYPE_ID));
            Assert.AreEqual("Blue", m.GetTypeCodeByPrimary(t.TYPE_ID, "BLUE").DESCRIPTION);
            // After the rename, nothing is left under RED.
            Assert.IsNull(m.GetTypeCodeByPrimary(t.TYPE_ID, "RED"));
            Assert.AreEqual(0, CustomerTest.LeftOpen(() => m.GetTypeCodeByPrimary(t.TYPE_ID, "BLUE")));
            // The type still has one code, so the rename did not add a row.
            Assert.AreEqual(1, m.GetTypeCodeByTypeID(t.TYPE_ID).Tables[0].Rows.Count);
        }
    }
}
