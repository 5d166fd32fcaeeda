using System.Configuration;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Rallato.OBROTIX.BLL;
using NUnit.Framework;
using NUnit.Framework.Interfaces;

[assembly: Rallato.OBROTIX.Test.TestSetup]

namespace Rallato.OBROTIX.Test
{
    /// <summary>
    /// Gives every test a request with a session, as the web application has, signed in with
    /// the login of the test configuration. NUnit runs a test on a thread of its own, so the
    /// request is handed to each test before it runs.
    /// </summary>
    [SetUpFixture]
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public class TestSetup : System.Attribute, ITestAction
    {
        public static StringWriter Output;
        private static HttpContext context;

        public ActionTargets Targets
        {
            get { return ActionTargets.Test; }
        }

        public void BeforeTest(ITest test)
        {
            HttpContext.Current = context;
        }

        public void AfterTest(ITest test)
        {
        }

        /// <summary>A new request with a new, empty session.</summary>
        public static void NewRequest()
        {
            Output = new StringWriter();
            context = new HttpContext(new HttpRequest("", "http://127.0.0.1/Default.aspx", ""), new HttpResponse(Output));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
        }

        /// <summary>A new request, signed in with the first login.</summary>
        public static void SignIn()
        {
            NewRequest();
            Security.SetLogin(ConfigurationManager.AppSettings["user"], ConfigurationManager.AppSettings["password"]);
        }

        /// <summary>
        /// Makes System.Web take this folder for the web application's, so that the
        /// configuration is read from its web.config, as in the web application.
        /// </summary>
        [OneTimeSetUp]
        public void SetUp()
        {
            System.AppDomain domain = System.AppDomain.CurrentDomain;
            domain.SetData(".appPath", domain.BaseDirectory);
            domain.SetData(".appVPath", "/");
            domain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            SignIn();
        }
    }
}
