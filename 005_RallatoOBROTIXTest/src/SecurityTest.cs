/*
 * NUnit tests of the Security class: signing in with the configured account, granting and checking
 * function rights, and the script and redirect text it writes into the current web response. Most
 * tests start from TestSetup.SignIn, and the TearDown signs in again after every test, so a test
 * that signs in as another user or fails a login still leaves the configured session for the next
 * one. Page output is read back from TestSetup.Output after one action, so exact-match asserts
 * rely on that buffer holding only what the action wrote.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.BLL;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class SecurityTest
    {
        [Test]
        public void SetLoginKeepsUserAndWorkingConnection()
        {
            TestSetup.SignIn();
            // After SignIn the signed-in name must equal the "user" entry in the app settings.
            Assert.AreEqual(ConfigurationManager.AppSettings["user"], Security.LoginUser);
            // Opening a connection and running a query proves the stored connection string really
            // logs in to SQL Server, not just that it was saved.
            using (SqlConnection conn = new SqlConnection(Security.ConnectString))
            {
                conn.Open();
                Assert.AreEqual(1, new SqlCommand("select 1", conn).ExecuteScalar());
            }
        }

        [Test]
        public void SetLoginWithWrongPasswordFails()
        {
            // A fresh request comes first, as SignInAs does, so the login attempt runs in its own
            // request.
            TestSetup.NewRequest();
            Assert.Throws<SqlException>(() => Security.SetLogin(ConfigurationManager.AppSettings["user"], "wrong"));
            // Signs the configured user back in at once; the TearDown repeats this after every
            // test.
            TestSetup.SignIn();
        }

        [TearDown]
        public void SignBackIn()
        {
            TestSetup.SignIn();
        }

        /// <summary>
        /// A function grant for one user, valid from today to today.
        /// </summary>
        private static USER_LINEInfo Line(string user, string function)
        {
            USER_LINEInfo l = new USER_LINEInfo();
            l.USER_ID = user;
            l.FUNCTION_ID = function;
            l.START_DATE = l.END_DATE = DateTime.Today;
            return l;
        }

        [Test]
        public void SetPrivilageGivesTheUserItsFunctions()
        {
            USERSInfo n = UsersTest.NewUser();
            Users users = new Users();
            users.AddUser(n, "pw");
            // SetPrivilage returns true when the new set of grants is saved.
            Assert.IsTrue(Security.SetPrivilage(n.USER_ID, new List<USER_LINEInfo> { Line(n.USER_ID, "ORDER"), Line(n.USER_ID, "INVOICE") }));
            UsersTest.SignInAs(n.USER_ID, "pw");
            // The one-argument form checks the signed-in user: ORDER was granted, PRODUCT was not.
            Assert.IsTrue(Security.PrivilageEnable("ORDER"));
            Assert.IsFalse(Security.PrivilageEnable("PRODUCT"));
            Assert.IsTrue(Security.PrivilageEnable("INVOICE", n.USER_ID));
            // With an empty user name the check reports false even for a granted function.
            Assert.IsFalse(Security.PrivilageEnable("INVOICE", ""));
            TestSetup.SignIn();
            // Called with true while signed in as the configured user, the three-argument form
            // still reports the new user's INVOICE grant.
            Assert.IsTrue(Security.PrivilageEnable("INVOICE", n.USER_ID, true));
            // Cleanup runs only if every assert above passed.
            users.DelUser(n.USER_ID);
        }

        [Test]
        public void SetPrivilageThatFailsKeepsThePreviousFunctions()
        {
            // A random name that is never added as a user; grants are still stored for it.
            string user = "u" + Rallato.OBROTIX.Utility.RandomHelper.GetRandomInt(9);
            Security.SetPrivilage(user, new List<USER_LINEInfo> { Line(user, "ORDER") });
            // Two grants of the same function in one call make SetPrivilage return false, and the
            // asserts below show the earlier ORDER grant survives and nothing of A is kept.
            Assert.IsFalse(Security.SetPrivilage(user, new List<USER_LINEInfo> { Line(user, "A"), Line(user, "A") }));
            Assert.IsTrue(Security.PrivilageEnable("ORDER", user, false));
            Assert.IsFalse(Security.PrivilageEnable("A", user, false));
        }

        /// <summary>
        /// Signs in, runs one action and returns what the action wrote to the response.
        /// </summary>
        private static string Page(Action a)
        {
            TestSetup.SignIn();
            a();
            return TestSetup.Output.ToString();
        }

        [Test]
        public void PageScripts()
        {
            Assert.AreEqual("<script language='javascript'>alert('Saved')</script>", Page(() => Security.ShowMessage("Saved")));
            // Without a size, PopUp opens a 300 by 420 window that can be resized and scrolled.
            Assert.AreEqual("<script>window.open('a.aspx','w','width=300,height=420,resizable=1,scrollbars=1')</script>", Page(() => Security.PopUp("a.aspx", "w")));
            // The four-argument form puts the given width and height, here 500 and 600, into the
            // window features.
            StringAssert.Contains("'width=500,height=600,", Page(() => Security.PopUp("a.aspx", "w", "500", "600")));
            Assert.AreEqual("<script>window.close()</script>", Page(Security.Close));
            Assert.AreEqual("<script language='javascript'>confirm('Sure?')</script>", Page(() => Security.ConfirmMessage("Sure?")));
        }

        [Test]
        public void JumpToLoginWritesScript()
        {
            string page = Page(Security.JumpToLogin);
            // The script sets the parent frame's location rather than redirecting the response.
            Assert.AreEqual("<script>parent.location.href='Login.aspx'</script>", page);
        }

        [Test]
        public void JumpToUrlRedirects()
        {
            Page(() => Security.JumpToUrl("Orders.aspx"));
            // JumpToUrl answers with a 302 redirect; "Orders.aspx" comes back as "/Orders.aspx".
            Assert.AreEqual(302, HttpContext.Current.Response.StatusCode);
            Assert.AreEqual("/Orders.aspx", HttpContext.Current.Response.RedirectLocation);
        }
    }
}
