/*
 * Drives the customer business class against the database: companies with their addresses and
 * phones, business groups, emails, credit cards and credit ratings, each added, read back, changed
 * and removed. Rows are keyed by owner or company id, a sub number and a type, and the update
 * calls take the old type, so a row's type itself can be changed. Company, Address and Phone build
 * unsaved records for sub 1; NewCustomer saves one through AddCompany and is also used by the
 * commission tests. LeftOpen counts server connections a read leaves open, signed in as a
 * throwaway user so that other sessions do not affect the count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class CustomerTest
    {
        /// <summary>
        /// NUnit shares one fixture instance, and so this object, across the tests of the class.
        /// </summary>
        private Customer c = new Customer();

        internal static COMPANYInfo Company(string group)
        {
            COMPANYInfo co = new COMPANYInfo();
            // A nine-digit random id keeps customers of separate runs apart.
            co.COMPANY_ID = "C" + RandomHelper.GetRandomInt(9);
            co.SUB_ID = 1;
            co.NAME = "Name " + co.COMPANY_ID;
            co.GROUP_ID = group;
            co.START_DATE = co.END_DATE = co.UPDATE_DATE = DateTime.Today;
            return co;
        }

        private static ADDRESSInfo Address(string id, string type)
        {
            ADDRESSInfo a = new ADDRESSInfo();
            a.OWNER_ID = id;
            a.SUB_ID = 1;
            a.TYPE = type;
            // The city carries the owner id, so GetAddressByCity in Addresses matches only this
            // test's rows.
            a.CITY = "City" + id;
            a.UPDATE_DATE = DateTime.Today;
            return a;
        }

        private static PHONEInfo Phone(string id, string type)
        {
            PHONEInfo p = new PHONEInfo();
            p.OWNER_ID = id;
            p.SUB_ID = 1;
            p.TYPE = type;
            p.PHONE_NUMBER = "5550100";
            p.UPDATE_DATE = DateTime.Today;
            return p;
        }

        /// <summary>A new customer, sub 1, with a SHIP address and a WORK phone.</summary>
        internal static COMPANYInfo NewCustomer(string group)
        {
            COMPANYInfo co = Company(group);
            Assert.IsTrue(new Customer().AddCompany(co, new List<ADDRESSInfo> { Address(co.COMPANY_ID, "SHIP") },
                new List<PHONEInfo> { Phone(co.COMPANY_ID, "WORK") }));
            return co;
        }

        /// <summary>
        /// The connections to the server that five calls of read leave open, signed in as a new
        /// user, whose connections are pooled apart and are the only ones it sees.
        /// </summary>
        internal static int LeftOpen(Action read)
        {
            // The process list holds one row per server connection the signed-in user can see.
            string sql = "select count(*) from information_schema.PROCESSLIST";
            USERSInfo n = UsersTest.NewUser();
            // The user must exist before SignInAs can use its password.
            new Users().AddUser(n, "pw");
            try
            {
                UsersTest.SignInAs(n.USER_ID, "pw");
                // The baseline is taken after signing in, so connections opened by the sign-in
                // itself are not counted as left open.
                int open = Convert.ToInt32(SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.Text, sql));
                for (int i = 0; i < 5; i++)
                    read();
                // Example: 3 connections before and 3 after the five reads give 0; a read that
                // left its connection open each time would raise the count by up to 5.
                return Convert.ToInt32(SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.Text, sql)) - open;
            }
            finally
            {
                // Runs even when a read throws, restoring the usual sign-in and then deleting the
                // throwaway user.
                TestSetup.SignIn();
                new Users().DelUser(n.USER_ID);
            }
        }

        [Test]
        public void AddCompanyStoresAddressesAndPhones()
        {
            COMPANYInfo co = NewCustomer(null);
            Assert.AreEqual(co.NAME, c.GetACompany(co.COMPANY_ID, 1).NAME);
            Assert.AreEqual(0, LeftOpen(() => c.GetACompany(co.COMPANY_ID, 1)));
            // Sub 2 does not exist, so this checks that a lookup finding nothing also releases its
            // connection.
            Assert.AreEqual(0, LeftOpen(() => c.GetACompany(co.COMPANY_ID, 2)));
            Assert.AreEqual("City" + co.COMPANY_ID, c.GetAddress(co.COMPANY_ID, "1", "SHIP").CITY);
            Assert.AreEqual("5550100", c.GetPhone(co.COMPANY_ID, "1", "WORK").PHONE_NUMBER);
        }

        [Test]
        public void AddCompanyFailureLeavesNothing()
        {
            COMPANYInfo co = Company(null);
            // Two WORK phones for the same owner and sub make the second phone insert fail, and
            // the asserts below expect neither the company nor its address to remain, so
            // AddCompany stores all of it or nothing.
            Assert.IsFalse(c.AddCompany(co, new List<ADDRESSInfo> { Address(co.COMPANY_ID, "SHIP") },
                new List<PHONEInfo> { Phone(co.COMPANY_ID, "WORK"), Phone(co.COMPANY_ID, "WORK") }));
            Assert.IsNull(c.GetACompany(co.COMPANY_ID, 1));
            Assert.AreEqual(0, c.GetAddressByCust(co.COMPANY_ID, "1").Tables[0].Rows.Count);
        }

        [Test]
        public void UpdateCompanyAndSearchByIdAndName()
        {
            COMPANYInfo co = NewCustomer(null);
            co.NAME = "Renamed " + co.COMPANY_ID;
            // UpdateCompany reports the number of rows changed; the id and sub passed separately
            // select the row to change.
            Assert.AreEqual(1, c.UpdateCompany(co, co.COMPANY_ID, "1"));
            Assert.AreEqual(co.NAME, c.SearchCust(co.COMPANY_ID, "1", "").Tables[0].Rows[0]["NAME"]);
            // Empty id and sub with a name searches by name alone; the random id inside the name
            // makes the match unique.
            DataTable t = c.SearchCust("", "", co.NAME).Tables[0];
            Assert.AreEqual(1, t.Rows.Count);
            Assert.AreEqual(co.COMPANY_ID, t.Rows[0]["COMPANY_ID"]);
        }

        [Test]
        public void CustomerSearchSqlRuns()
        {
            COMPANYInfo co = NewCustomer(null);
            // GetCretialCust only builds SQL text; the test runs it itself to check that the
            // statement is valid and filters down to the one customer.
            string sql = c.GetCretialCust("0100", co.COMPANY_ID, "1", co.NAME, "City" + co.COMPANY_ID, "", "", "");
            DataTable t = SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql).Tables[0];
            Assert.AreEqual(1, t.Rows.Count);
            Assert.AreEqual(co.COMPANY_ID, t.Rows[0]["COMPANY_ID"]);
            // The value with an apostrophe checks that the built statement still runs; it matches
            // no row.
            sql = c.GetCretialCust("", co.COMPANY_ID, "", "", "", "PO'1", "1", "1");
            Assert.AreEqual(0, SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql).Tables[0].Rows.Count);
        }

        [Test]
        public void BusinessGroups()
        {
            BUSINESS_GROUPInfo g = new BUSINESS_GROUPInfo();
            g.GROUP_ID = "G" + RandomHelper.GetRandomInt(9);
            g.NAME = "Group " + g.GROUP_ID;
            g.COMMENT = "";
            // AddGroup returns the rows written, not a bool as AddCompany does.
            Assert.AreEqual(1, c.AddGroup(g));
            Assert.AreEqual(g.NAME, c.GetGroup(g.GROUP_ID).NAME);
            Assert.AreEqual(1, c.GetAllGroup().Tables[0].Select("GROUP_ID='" + g.GROUP_ID + "'").Length);
            // An unknown group id gives null rather than an empty object.
            Assert.IsNull(c.GetGroup("none"));
        }

        [Test]
        public void Addresses()
        {
            string id = NewCustomer(null).COMPANY_ID;
            ADDRESSInfo a = Address(id, "BILL");
            Assert.AreEqual(1, c.AddAddress(a));
            // Two rows: the SHIP address made by NewCustomer and the new BILL one; all three
            // lookups must agree on that count.
            Assert.AreEqual(2, c.GetAddressByCust(id, "1").Tables[0].Rows.Count);
            Assert.AreEqual(2, c.GetAddressByCustomer(id, "1").Tables[0].Rows.Count);
            Assert.AreEqual(2, c.GetAddressByCity("City" + id).Tables[0].Rows.Count);
            a.TYPE = "MAIL";
            a.CITY = "Moved";
            // The old type BILL finds the row, and the record's new type MAIL and city are written
            // over it.
            Assert.AreEqual(1, c.UpdateAddress(a, id, "1", "BILL"));
            Assert.AreEqual("Moved", c.GetAddress(id, "1", "MAIL").CITY);
            Assert.AreEqual(1, c.DelAddressByCust(id, "1", "MAIL"));
            Assert.IsNull(c.GetAddress(id, "1", "MAIL"));
        }

        [Test]
        public void Phones()
        {
            string id = NewCustomer(null).COMPANY_ID;
            PHONEInfo p = Phone(id, "HOME");
            Assert.AreEqual(1, c.AddPhone(p));
            // The WORK phone from NewCustomer plus the new HOME one.
            Assert.AreEqual(2, c.GetPhoneByCust(id, "1").Tables[0].Rows.Count);
            p.TYPE = "FAX";
            p.PHONE_NUMBER = "5550199";
            // The old type HOME selects the row that becomes FAX.
            Assert.AreEqual(1, c.UpdatePhone(p, id, "1", "HOME"));
            Assert.AreEqual("5550199", c.GetPhone(id, "1", "FAX").PHONE_NUMBER);
            Assert.AreEqual(1, c.DelPhoneByCust(id, "1", "FAX"));
            Assert.IsNull(c.GetPhone(id, "1", "FAX"));
        }

        [Test]
        public void Emails()
        {
            EMAILInfo e = new EMAILInfo();
            // No company is created; the email is stored under a bare owner id.
            e.OWNER_ID = "C" + RandomHelper.GetRandomInt(9);
            e.SUB_ID = 1;
            e.TYPE = "HOME";
            e.ADDRESS = "a@example.com";
            Assert.AreEqual(1, c.AddEmail(e));
            e.TYPE = "BUSINESS";
            e.ADDRESS = "b@example.com";
            // Changes the type from HOME to BUSINESS in place, so the owner still has a single
            // email afterwards.
            Assert.AreEqual(1, c.updateEmai(e, e.OWNER_ID, "1", "HOME"));
            Assert.AreEqual("b@example.com", c.GetEmail(e.OWNER_ID, "1", "BUSINESS").ADDRESS);
            Assert.AreEqual(1, c.GetEmailByCust(e.OWNER_ID, "1").Tables[0].Rows.Count);
            Assert.AreEqual(1, c.DelEmailByCust(e.OWNER_ID, "1", "BUSINESS"));
            // The overload with a type filters to that type, and after the delete it finds no row.
            Assert.AreEqual(0, c.GetEmailByCust(e.OWNER_ID, "1", "BUSINESS").Tables[0].Rows.Count);
        }

        [Test]
        public void CreditCards()
        {
            CREDIT_CARDInfo k = new CREDIT_CARDInfo();
            k.COMPANY_ID = "C" + RandomHelper.GetRandomInt(9);
            k.SUB_ID = 1;
            k.CARD_TYPE = "VISA";
            k.CARD_NUMBER = "4" + RandomHelper.GetRandomInt(15);
            k.EXPIRATION_MONTH = 12;
            k.START_DATE = k.END_DATE = k.UPDATE_DATE = DateTime.Today;
            Assert.AreEqual(1, c.AddCreditCard(k));
            k.CARD_TYPE = "MC";
            // The old card type VISA selects the row, which becomes MC.
            Assert.AreEqual(1, c.UpdateCreditCard(k, k.COMPANY_ID, "1", "VISA"));
            string old = k.CARD_NUMBER;
            k.CARD_NUMBER = "5" + RandomHelper.GetRandomInt(15);
            // The old card number selects the row when the number itself changes.
            Assert.AreEqual(1, c.UpdateCreditCardByCardNum(k, old));
            Assert.AreEqual("MC", c.GetCreditCard(k.CARD_NUMBER).CARD_TYPE);
            Assert.AreEqual(k.CARD_NUMBER, c.GetCreditCard(k.COMPANY_ID, "1", "MC").CARD_NUMBER);
            Assert.AreEqual(1, c.GetCreditCardByCust(k.COMPANY_ID, "1").Tables[0].Rows.Count);
            Assert.AreEqual(1, c.DelCreditCardByCust(k.COMPANY_ID, "1", "MC"));
            // The card is added again so the delete by card number has a row to remove.
            Assert.AreEqual(1, c.AddCreditCard(k));
            Assert.AreEqual(1, c.DelCreditCardByCardNum(k.CARD_NUMBER));
            Assert.AreEqual(0, c.GetCreditCardByCardNum(k.CARD_NUMBER).Tables[0].Rows.Count);
        }

        [Test]
        public void CreditRatingAndReport()
        {
            CREDIT_RATINGInfo r = new CREDIT_RATINGInfo();
            r.COMPANY_ID = "C" + RandomHelper.GetRandomInt(9);
            r.SUB_ID = 1;
            r.TERM = "NET30";
            r.CREDIT_AMOUNT = 1500.5;
            r.START_DATE = r.END_DATE = r.UPDATE_DATE = new DateTime(2024, 3, 9);
            // A company with no rating gives null.
            Assert.IsNull(c.GetCreditRatingByCust(r.COMPANY_ID, "1"));
            Assert.AreEqual(1, c.AddCreditRating(r));
            r.TERM = "NET60";
            Assert.AreEqual(1, c.UpdateCreditRating(r, r.COMPANY_ID, "1"));
            CREDIT_RATINGInfo got = c.GetCreditRatingByCust(r.COMPANY_ID, "1");
            Assert.AreEqual("NET60", got.TERM);
            // The credit amount keeps its fraction through the round trip.
            Assert.AreEqual(1500.5, got.CREDIT_AMOUNT);
            DataRow[] rows = c.GetCustomerCreditReport().Tables[0].Select("COMPANY_ID='" + r.COMPANY_ID + "'");
            // The report returns the start date as MM/dd/yyyy text, not as a DateTime.
            Assert.AreEqual("03/09/2024", rows[0]["START_DATE"]);
        }
    }
}
