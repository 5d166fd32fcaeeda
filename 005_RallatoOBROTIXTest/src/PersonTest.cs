/*
 * Tests the Person, Contact, SalesPerson and ContactHistory business classes against the database.
 * NewPerson makes a person with random ids, and NewContact and NewSales attach a contact and a
 * salesperson to that person. The AddPerson helper saves the person alone, while one test saves a
 * login, a salesperson and a contact in the same call and another checks that a failing contact
 * leaves no person. Later tests update, search, list and delete each kind of record.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    /// <summary>People, with the contacts, salespeople and contact history made of them.</summary>
    [TestFixture]
    public class PersonTest
    {
        /// <summary>
        /// The company id and last name are built from the random person id, so each search or list
        /// finds only this person's row.
        /// </summary>
        public static PERSONInfo NewPerson()
        {
            PERSONInfo p = new PERSONInfo();
            p.PERSON_ID = "p" + RandomHelper.GetRandomInt(9);
            p.COMPANY_ID = "c" + p.PERSON_ID;
            p.SUB_ID = 1;
            p.FIRST_NAME = "Ann";
            // The last name is unique per person, so the name search below finds one row.
            p.LAST_NAME = "L" + p.PERSON_ID;
            p.START_DATE = p.END_DATE = DateTime.Today;
            return p;
        }

        private static CONTACTInfo NewContact(PERSONInfo p)
        {
            CONTACTInfo c = new CONTACTInfo();
            c.PERSON_ID = p.PERSON_ID;
            c.COMPANY_ID = p.COMPANY_ID;
            c.SUB_ID = 1;
            c.CONTACT_TYPE = "SHIPPING";
            c.START_DATE = c.END_DATE = DateTime.Today;
            return c;
        }

        private static SALESPERSONInfo NewSales(PERSONInfo p)
        {
            SALESPERSONInfo s = new SALESPERSONInfo();
            s.PERSON_ID = p.PERSON_ID;
            s.START_DATE = s.END_DATE = DateTime.Today;
            return s;
        }

        /// <summary>A person added through the page's path, with nothing else.</summary>
        private static PERSONInfo AddPerson()
        {
            PERSONInfo p = NewPerson();
            // The nulls stand for the login, its password, the salesperson and the contact, so
            // only the person row is written.
            Assert.IsTrue(new Person().AddPerson(p, null, null, null, null));
            return p;
        }

        [Test]
        public void AddPersonWithLoginSalespersonAndContact()
        {
            PERSONInfo p = NewPerson();
            USERSInfo n = UsersTest.NewUser();
            Assert.IsTrue(new Person().AddPerson(p, n, "pw", NewSales(p), NewContact(p)));
            Assert.IsTrue(Person.IsPersonExist(p.PERSON_ID));
            Assert.IsTrue(SalesPerson.IsPersonExist(p.PERSON_ID));
            Assert.IsTrue(Contact.IsPersonExist(p.PERSON_ID));
            // Signing in with the new login shows it was created; the test then signs back in as
            // the test user before deleting that login.
            UsersTest.SignInAs(n.USER_ID, "pw");
            Assert.IsTrue(Users.IsUserExist(n.USER_ID));
            TestSetup.SignIn();
            new Users().DelUser(n.USER_ID);
        }

        [Test]
        public void AddPersonRollsBackWhenContactFails()
        {
            PERSONInfo p = NewPerson();
            CONTACTInfo c = NewContact(p);
            // With CONTACT_TYPE null the contact insert fails, the whole add returns false, and
            // the person is not left behind. The error names the column, HTML-encoded.
            c.CONTACT_TYPE = null;
            Assert.IsFalse(new Person().AddPerson(p, null, null, null, c));
            Assert.IsFalse(Person.IsPersonExist(p.PERSON_ID));
            StringAssert.Contains("&#39;CONTACT_TYPE&#39;", TestSetup.Output.ToString());
        }

        [Test]
        public void UpdPersonThenLoadAndList()
        {
            PERSONInfo p = AddPerson();
            p.FIRST_NAME = "Bea";
            Assert.IsTrue(new Person().UpdPerson(p));
            PERSONInfo got = new Person().GetAPerson(p.PERSON_ID);
            Assert.AreEqual("Bea", got.FIRST_NAME);
            // START_DATE is unchanged by the name update.
            Assert.AreEqual(DateTime.Today, got.START_DATE);
            Assert.AreEqual(1, new Person().GetAllPerson().Tables[0].Select("PERSON_ID='" + p.PERSON_ID + "'").Length);
        }

        [Test]
        public void DelPerson()
        {
            PERSONInfo p = AddPerson();
            Assert.IsTrue(new Person().DelPerson(p.PERSON_ID));
            Assert.IsNull(new Person().GetAPerson(p.PERSON_ID));
        }

        [Test]
        public void SearchPersonByNameAndSub()
        {
            PERSONInfo p = AddPerson();
            DataTable t = new Person().GetSearchPerson(null, null, "1", "Ann", p.LAST_NAME, null, null, null).Tables[0];
            Assert.AreEqual(1, t.Rows.Count);
            // Three more filters that this person's row doesn't match leave no rows.
            Assert.AreEqual(0, new Person().GetSearchPerson(null, null, null, null, p.LAST_NAME, "555", "a@b", "Main").Tables[0].Rows.Count);
        }

        [Test]
        public void ContactAddLoadListExist()
        {
            PERSONInfo p = AddPerson();
            Contact ct = new Contact();
            Assert.IsTrue(ct.AddPerson(NewContact(p)));
            Assert.IsTrue(Contact.IsPersonExist(p.PERSON_ID));
            Assert.AreEqual(p.PERSON_ID, ct.GetAContactPerson(p.COMPANY_ID, 1, "SHIPPING").PERSON_ID);
            // The contact was saved as SHIPPING, so a BILLING lookup finds nothing.
            Assert.IsNull(ct.GetAContactPerson(p.COMPANY_ID, 1, "BILLING"));
            // The reader is disposed by the using block once it has been read.
            using (SqlDataReader r = ct.GetUserByPersonID(p.PERSON_ID))
            {
                Assert.IsTrue(r.Read());
                Assert.AreEqual(p.COMPANY_ID, r["COMPANY_ID"]);
            }
            Assert.AreEqual(1, ct.GetAllPerson().Tables[0].Select("PERSON_ID='" + p.PERSON_ID + "'").Length);
        }

        [Test]
        public void ContactUpdateAndDelete()
        {
            PERSONInfo p = AddPerson();
            CONTACTInfo c = NewContact(p);
            Contact ct = new Contact();
            ct.AddPerson(c);
            p.LAST_NAME = "New";
            c.CONTACT_TYPE = "BILLING";
            // UpdContact writes both records: the person's new last name and the contact's new
            // type.
            Assert.IsTrue(ct.UpdContact(p, c));
            Assert.AreEqual("New", new Person().GetAPerson(p.PERSON_ID).LAST_NAME);
            Assert.IsNotNull(ct.GetAContactPerson(p.COMPANY_ID, 1, "BILLING"));
            Assert.IsTrue(ct.DelPerson(p.PERSON_ID));
            Assert.IsFalse(Contact.IsPersonExist(p.PERSON_ID));
        }

        [Test]
        public void SalesPersonAddLoadListAddresses()
        {
            PERSONInfo p = AddPerson();
            SalesPerson sp = new SalesPerson();
            Assert.IsTrue(sp.AddPerson(NewSales(p)));
            using (SqlDataReader r = sp.GetUserByPersonID(p.PERSON_ID))
            {
                Assert.IsTrue(r.Read());
            }
            Assert.AreEqual(1, sp.GetAllPerson().Tables[0].Select("PERSON_ID='" + p.PERSON_ID + "'").Length);
            Assert.AreEqual(p.PERSON_ID, sp.GetAddressBySales(p.PERSON_ID).Tables[0].Rows[0]["SalesPerson_ID"]);
            // An empty salesperson id still returns this salesperson among the rows.
            Assert.AreEqual(1, sp.GetAddressBySales("").Tables[0].Select("SalesPerson_ID='" + p.PERSON_ID + "'").Length);
        }

        [Test]
        public void SalesPersonUpdateAndDelete()
        {
            PERSONInfo p = AddPerson();
            SALESPERSONInfo s = NewSales(p);
            SalesPerson sp = new SalesPerson();
            sp.AddPerson(s);
            s.COMMENT = "north";
            Assert.IsTrue(sp.UpdSalesPerson(p, s));
            Assert.AreEqual(1, sp.GetAllPerson().Tables[0].Select("COMMENT='north' and PERSON_ID='" + p.PERSON_ID + "'").Length);
            Assert.IsTrue(sp.DelPerson(p.PERSON_ID));
            Assert.IsFalse(SalesPerson.IsPersonExist(p.PERSON_ID));
        }

        [Test]
        public void ContactHistoryAddListGetOne()
        {
            CONTACT_HISTORYInfo h = new CONTACT_HISTORYInfo();
            h.COMPANY_ID = "c" + RandomHelper.GetRandomInt(9);
            h.SUB_ID = 1;
            // Adding 15.5 hours gives 3:30 PM, which GetOne below is given as "03:30:00 PM" in
            // 12-hour form with the date before it.
            h.CONTACT_DATE = DateTime.Today.AddHours(15.5);
            h.FOLLOW_UP_DATE = DateTime.Today.AddDays(7);
            h.PERSON_CONTACTED = "Ann";
            h.DESCRIPTION = "called";
            ContactHistory ch = new ContactHistory();
            Assert.IsTrue(ch.Add(h));
            Assert.AreEqual(1, ch.GetAll().Tables[0].Select("COMPANY_ID='" + h.COMPANY_ID + "'").Length);
            using (SqlDataReader r = ch.GetOne(h.COMPANY_ID, 1, "Ann", h.CONTACT_DATE.ToString("MM/dd/yyyy hh:mm:ss tt")))
            {
                Assert.IsTrue(r.Read());
                Assert.AreEqual("called", r["DESCRIPTION"]);
            }
        }
    }
}
