/*
 * NUnit tests of the Users class and of SQL Server logins: adding, updating, deleting users and
 * changing passwords, with sign-ins to prove each change. Each test makes users with random names
 * through NewUser, signs in as them through SignInAs, and signs back in as the configured account
 * before deleting them, since a plain user cannot delete. NewUser and SignInAs are also used by
 * SecurityTest. The TearDown restores the configured sign-in after every test, including ones that
 * fail midway.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class UsersTest
    {
        /// <summary>
        /// A new Users object is made before each test.
        /// </summary>
        private Users u;
        [SetUp]
        public void Inint()
        {
            u=new Users();
        }

        [TearDown]
        public void SignBackIn()
        {
            TestSetup.SignIn();
        }

        /// <summary>A USERS row for a new user name.</summary>
        public static USERSInfo NewUser()
        {
            USERSInfo n = new USERSInfo();
            // "u" plus a random number, so repeated runs normally get names that do not exist yet.
            n.USER_ID = "u" + RandomHelper.GetRandomInt(9);
            n.START_DATE = n.END_DATE = DateTime.Today;
            n.COMMENT = "test";
            return n;
        }

        /// <summary>Signs in as user in a new request; a refused login throws SqlException.</summary>
        public static void SignInAs(string user, string password)
        {
            // A new request first, so the login is made in its own request; a refused login throws
            // and leaves the previous sign-in behind.
            TestSetup.NewRequest();
            Security.SetLogin(user, password);
        }

        [Test]
        public void AddedUserSignsInUntilDeleted()
        {
            USERSInfo n = NewUser();
            // The apostrophe in the password checks that a quote survives both adding the user and
            // signing in with it.
            Assert.IsTrue(u.AddUser(n, "pw'1"));
            Assert.IsTrue(Users.IsUserExist(n.USER_ID));
            Assert.IsTrue(u.AddUserToRole(n.USER_ID));
            SignInAs(n.USER_ID, "pw'1");
            Assert.AreEqual(n.USER_ID, Security.LoginUser);
            TestSetup.SignIn();
            Assert.IsTrue(u.DelUser(n.USER_ID));
            Assert.IsFalse(Users.IsUserExist(n.USER_ID));
            // Once the user is deleted, the same password no longer logs in, so DelUser also
            // removes the server login.
            Assert.Throws<SqlException>(() => SignInAs(n.USER_ID, "pw'1"));
        }

        [Test]
        public void AddExistingUserFailsAndWritesWhy()
        {
            USERSInfo n = NewUser();
            n.USER_ID = ConfigurationManager.AppSettings["user"];
            Assert.IsFalse(u.AddUser(n, "x"));
            // The reason is written to the page with the user name between HTML-encoded single
            // quotes.
            StringAssert.Contains("&#39;" + n.USER_ID + "&#39;", TestSetup.Output.ToString());
        }

        [Test]
        public void UpdUserIsSeenInListAndLoad()
        {
            USERSInfo n = NewUser();
            Assert.IsTrue(u.AddUser(n, "pw"));
            n.COMMENT = "changed";
            // The person passed with the user carries the id "none" and the user's own dates.
            Assert.IsTrue(u.UpdUser(new PERSONInfo { PERSON_ID = "none", START_DATE = n.START_DATE, END_DATE = n.END_DATE }, n));
            // Exactly one row in the list must carry the new comment for this user.
            Assert.AreEqual(1, u.GetAllUser().Tables[0].Select("USER_ID='" + n.USER_ID + "' and COMMENT='changed'").Length);
            // The reader is disposed by the using block before the user is deleted.
            using (SqlDataReader r = u.GetUserByUserID(n.USER_ID))
            {
                Assert.IsTrue(r.Read());
                Assert.AreEqual("changed", r["COMMENT"]);
            }
            u.DelUser(n.USER_ID);
        }

        [Test]
        public void UpdPasswordByAdminAndByOwner()
        {
            USERSInfo n = NewUser();
            Assert.IsTrue(u.AddUser(n, "old"));
            // Kept to check that an admin password change leaves the admin's own connection alone.
            string admin = Security.ConnectString;
            Assert.IsTrue(u.UpdPassword(n.USER_ID, "mid", true));
            Assert.AreEqual(admin, Security.ConnectString);
            // After the admin change the old password is refused and the new one works.
            Assert.Throws<SqlException>(() => SignInAs(n.USER_ID, "old"));
            SignInAs(n.USER_ID, "mid");
            // The owner's two-argument change also updates the session connection string to the
            // new password.
            Assert.IsTrue(u.UpdPassword(n.USER_ID, "new"));
            StringAssert.Contains("=new", Security.ConnectString);
            // The rebuilt connection string still reaches the database.
            Assert.IsNotNull(u.GetAllUser());
            TestSetup.SignIn();
            u.DelUser(n.USER_ID);
        }

        /// <summary>
        /// As on SQL Server: a login name that is taken writes nothing; a plain user changes only
        /// their own password and adds or drops no login; the old password no longer signs in.
        /// </summary>
        [Test]
        public void LoginsAsOnSqlServer()
        {
            USERSInfo n = NewUser(), other = NewUser(), taken = NewUser();
            taken.USER_ID = ConfigurationManager.AppSettings["user"];
            PERSONInfo p = PersonTest.NewPerson();
            // A person added with a taken login name fails and leaves no person row behind.
            Assert.IsFalse(new Person().AddPerson(p, taken, "x", null, null));
            Assert.IsFalse(Person.IsPersonExist(p.PERSON_ID));
            Assert.IsTrue(u.AddUser(n, "old"));
            Assert.IsTrue(u.AddUser(other, "pw"));
            SignInAs(n.USER_ID, "old");
            // Signed in as a plain user: changing another's password, adding a user and dropping
            // one all return false, and the other user still exists.
            Assert.IsFalse(u.UpdPassword(other.USER_ID, "mine", true));
            Assert.IsFalse(u.AddUser(NewUser(), "pw"));
            Assert.IsFalse(u.DelUser(other.USER_ID));
            Assert.IsTrue(Users.IsUserExist(other.USER_ID));
            Assert.IsTrue(u.UpdPassword(n.USER_ID, "new"));
            // Pooled connections opened with the old password are dropped, so the next login
            // really goes to the server.
            SqlConnection.ClearAllPools(); // as a new process
            StringAssert.Contains("Login failed", Assert.Throws<SqlException>(() => SignInAs(n.USER_ID, "old")).Message);
            SignInAs(n.USER_ID, "new");
            SignInAs(other.USER_ID, "pw");
            TestSetup.SignIn();
            u.DelUser(n.USER_ID);
            u.DelUser(other.USER_ID);
        }
    }
}
