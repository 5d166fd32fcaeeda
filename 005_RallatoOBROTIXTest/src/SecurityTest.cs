using System.Configuration;
using System.Data.SqlClient;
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
            Assert.AreEqual(ConfigurationManager.AppSettings["user"], Security.LoginUser);
            using (SqlConnection conn = new SqlConnection(Security.ConnectString))
            {
                conn.Open();
                Assert.AreEqual(1, new SqlCommand("select 1", conn).ExecuteScalar());
            }
        }

        [Test]
        public void SetLoginWithWrongPasswordFails()
        {
            TestSetup.NewRequest();
            Assert.Throws<SqlException>(() => Security.SetLogin(ConfigurationManager.AppSettings["user"], "wrong"));
            TestSetup.SignIn();
        }
    }
}
