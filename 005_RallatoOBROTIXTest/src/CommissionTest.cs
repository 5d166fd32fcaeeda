/*
 * Exercises the commission layer against the database: sales coverage (who covers a company's sub
 * account for each commission type), commission rates per company, sub and type, the commission
 * reports joined to business groups, and special rates per product SKU. Each test makes its own
 * random company id or SKU, so rows from other runs do not match its queries. The readers returned
 * by the Get calls go through First, which reads only the first row and then disposes the reader.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class CommissionTest
    {
        /// <summary>
        /// Returns the column of the first row, or null when the reader has no rows; the using
        /// block disposes the reader in both cases, so callers must not read it again.
        /// </summary>
        private static object First(SqlDataReader dr, string column)
        {
            using (dr)
                return dr.Read() ? dr[column] : null;
        }

        private static COVERED_COMPANYInfo Cover(string id, string type, string person)
        {
            COVERED_COMPANYInfo ci = new COVERED_COMPANYInfo();
            ci.COMPANY_ID = id;
            ci.SUB_ID = 1;
            ci.COMMISSION_TYPE = type;
            ci.PERSON_ID = person;
            // Start and end share today's date, so the coverage spans a single day.
            ci.START_DATE = ci.END_DATE = DateTime.Today;
            return ci;
        }

        private static COMMISSIONInfo Rate(string id, string type, double percentage)
        {
            COMMISSIONInfo m = new COMMISSIONInfo();
            m.COMPANY_ID = id;
            m.SUB_ID = 1;
            m.COMMISSION_TYPE = type;
            m.PERCENTAGE = percentage;
            // A fixed start date lets CommissionReports compare the report's text form of the date
            // exactly.
            m.START_DATE = m.END_DATE = new DateTime(2024, 3, 9);
            return m;
        }

        [Test]
        public void SalesCoverage()
        {
            CoveredCompany cc = new CoveredCompany();
            string id = "C" + RandomHelper.GetRandomInt(9);
            Assert.IsTrue(cc.Add(Cover(id, "PRIMARY", "P1")));
            Assert.IsTrue(cc.Add(Cover(id, "SECOND", "P2")));
            Assert.IsTrue(CoveredCompany.HasSet(id, 1, "PRIMARY"));
            // Sub 2 was never added, so the lookup is keyed on the sub as well as on company and
            // type.
            Assert.IsFalse(CoveredCompany.HasSet(id, 2, "PRIMARY"));
            Assert.AreEqual("P1", First(cc.GetPrimary(id, 1), "PERSON_ID"));
            Assert.AreEqual("P2", First(cc.GetSecond(id, 1), "PERSON_ID"));
            DataTable t = cc.GetByCompany(id, 1).Tables[0];
            Assert.AreEqual(2, t.Rows.Count);
            // The row id comes from the table, picking the SECOND row by its type rather than
            // relying on the row order of GetByCompany.
            COVERED_COMPANYInfo ci = cc.GetByID(t.Select("COMMISSION_TYPE='SECOND'")[0]["ID"].ToString());
            ci.PERSON_ID = "P3";
            Assert.IsTrue(cc.Upd(ci));
            Assert.AreEqual("P3", cc.GetByID(ci.ID.ToString()).PERSON_ID);
            Assert.IsTrue(cc.Del(ci.ID.ToString()));
            Assert.IsFalse(CoveredCompany.HasSet(id, 1, "SECOND"));
        }

        [Test]
        public void Commissions()
        {
            Commission cm = new Commission();
            string id = "C" + RandomHelper.GetRandomInt(9);
            Assert.IsTrue(cm.Add(Rate(id, "PRIMARY", 5)));
            Assert.IsTrue(cm.Add(Rate(id, "SECOND", 2.5)));
            // The same company, sub and type a second time is refused, so each such triple holds
            // at most one rate.
            Assert.IsFalse(cm.Add(Rate(id, "SECOND", 2.5)));
            Assert.IsTrue(Commission.HasSet(id, 1, "PRIMARY"));
            Assert.AreEqual(2.5, First(cm.GetSecond(id, 1), "PERCENTAGE"));
            // Upd gets a fresh object with no loaded id, and the PRIMARY rate then reads 7, so the
            // row is found by company, sub and type.
            Assert.IsTrue(cm.Upd(Rate(id, "PRIMARY", 7)));
            Assert.AreEqual(7, First(cm.GetPrimary(id, 1), "PERCENTAGE"));
            Assert.AreEqual(7, First(cm.GetOne(id, 1, "PRIMARY"), "PERCENTAGE"));
            Assert.AreEqual(2, cm.GetByCompany(id, 1).Tables[0].Rows.Count);
            Assert.IsTrue(cm.Del(id, 1, "PRIMARY"));
            Assert.IsFalse(Commission.HasSet(id, 1, "PRIMARY"));
        }

        [Test]
        public void CommissionReports()
        {
            BUSINESS_GROUPInfo g = new BUSINESS_GROUPInfo();
            g.GROUP_ID = "G" + RandomHelper.GetRandomInt(9);
            g.NAME = "Group " + g.GROUP_ID;
            g.COMMENT = "";
            new Customer().AddGroup(g);
            // The customer is made in the new group, which the by-group report joins on to give
            // GROUP_NAME.
            string id = CustomerTest.NewCustomer(g.GROUP_ID).COMPANY_ID;
            Commission cm = new Commission();
            Assert.IsTrue(cm.Add(Rate(id, "PRIMARY", 5)));
            DataTable t = cm.GetCommissionReport(id, "1").Tables[0];
            Assert.AreEqual("03/09/2024", t.Rows[0]["START_DATE"]);
            t = cm.GetCommissionByGroup(g.GROUP_ID, "").Tables[0];
            Assert.AreEqual(id, t.Rows[0]["COMPANY_ID"]);
            Assert.AreEqual(g.NAME, t.Rows[0]["GROUP_NAME"]);
            // Passing the group id as the second argument instead of the first also finds the
            // single row.
            Assert.AreEqual(1, cm.GetCommissionByGroup("", g.GROUP_ID).Tables[0].Rows.Count);
        }

        [Test]
        public void SpecialProductCommissions()
        {
            SpecialCommission sc = new SpecialCommission();
            SPECIAL_PRODUCT_COMMISSIONInfo s = new SPECIAL_PRODUCT_COMMISSIONInfo();
            s.SKU = "S" + RandomHelper.GetRandomInt(9);
            // The company id is fixed; the random SKU alone keeps the key apart between runs.
            s.COMPANY_ID = "C1";
            s.SUB_ID = 1;
            s.COMMISSION_TYPE = "PRIMARY";
            s.PERCENTAGE = 4;
            s.START_DATE = s.END_DATE = s.UPDATE_DATE = DateTime.Today;
            Assert.IsTrue(sc.Add(s));
            Assert.IsTrue(SpecialCommission.HasSet(s.SKU, "C1", 1, "PRIMARY"));
            s.PERCENTAGE = 6;
            Assert.IsTrue(sc.Upd(s));
            Assert.AreEqual(6, First(sc.GetOne(s.SKU, "C1", 1, "PRIMARY"), "PERCENTAGE"));
            // GetAll returns every special rate, so this test's row is picked out by its SKU.
            Assert.AreEqual(1, sc.GetAll().Tables[0].Select("SKU='" + s.SKU + "'").Length);
            Assert.IsTrue(sc.Del(s.SKU, "C1", 1, "PRIMARY"));
            Assert.IsFalse(SpecialCommission.HasSet(s.SKU, "C1", 1, "PRIMARY"));
        }
    }
}
