using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.BLL;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class UsersTest
    {
        private Users u;
        /// <summary>
        /// NUnit runs this before every test, so each test gets a new Users.
        /// </summary>
        [SetUp]
        public void Inint()
        {
            u=new Users();
        }
    }
}
