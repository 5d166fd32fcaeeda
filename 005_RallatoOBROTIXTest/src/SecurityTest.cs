using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.BLL;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    /// <summary>
    /// Fixture has no tests yet, so NUnit runs nothing here.
    /// </summary>
    [TestFixture]
    public class SecurityTest
    {
    }
}
