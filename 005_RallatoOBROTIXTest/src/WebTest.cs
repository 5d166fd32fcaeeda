/*
 * Runs the web application in a separate host process and checks it through HTTP. Start copies the
 * built site into a temporary folder, takes a free loopback port, starts the host under mono and
 * waits for it to answer; Stop kills the host and deletes the folder. Get makes a plain request
 * and gives null on an HTTP error. Post opens a page, copies the page's hidden fields into the
 * form, and posts it in the same cookie session as a browser postback does. The tests match
 * fragments of the returned HTML for the validation messages and the sign-in result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    /// <summary>
    /// Serves a copy of the web folder 010_RallatoOBROTIXWeb, plus the test page Check.aspx, with
    /// its host on a free port, and posts its forms as a browser does. The sign-in tests need the
    /// services of scripts/services.sh.
    /// </summary>
    [TestFixture]
    public class WebTest
    {
        /// <summary>
        /// The host process, kept so Stop can end it.
        /// </summary>
        private Process host;
        /// <summary>
        /// root is the temporary site folder; site is the base address every request is built on.
        /// </summary>
        private string root, site;

        [OneTimeSetUp]
        public void Start()
        {
            // Four levels up from the test output folder is the folder that holds both the web and
            // the test projects.
            string src = Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../..");
            // A new GUID gives each run its own folder.
            root = Path.Combine(Path.GetTempPath(), "obrotix-web-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            foreach (string f in Directory.GetFiles(Path.Combine(src, "010_RallatoOBROTIXWeb/bin")))
                File.Copy(f, Path.Combine(root, "bin", Path.GetFileName(f)));
            // These three files are copied flat into the site's root, next to its bin folder.
            foreach (string f in new string[] { "010_RallatoOBROTIXWeb/web.config", "010_RallatoOBROTIXWeb/Login.aspx", "005_RallatoOBROTIXTest/src/Check.aspx" })
                File.Copy(Path.Combine(src, f), Path.Combine(root, Path.GetFileName(f)));

            // Binding port 0 lets the system pick a free port; the listener is stopped so the host
            // can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            site = "http://127.0.0.1:" + port + "/";
            // The host takes the address and the port as its two arguments.
            host = Process.Start(new ProcessStartInfo("mono", Path.Combine(root, "bin/RallatoOBROTIXWeb.exe") + " 127.0.0.1 " + port) { UseShellExecute = false });
            // Polls every 200 ms, for at most 100 tries (20 seconds), until the handler answers.
            for (int i = 0; i < 100 && Get("checkform.ashx") == null; i++) Thread.Sleep(200);
        }

        [OneTimeTearDown]
        public void Stop()
        {
            host.Kill();
            host.WaitForExit();
            Directory.Delete(root, true);
        }

        private string Get(string page)
        {
            // WebClient throws WebException on an error status such as 404, which is turned into
            // null.
            try { return new WebClient().DownloadString(site + page); }
            catch (WebException) { return null; }
        }

        // Opens the page, then posts the fields with the page's hidden ones in the same session.
        private string Post(string page, string fields)
        {
            // One cookie container for both requests keeps the session of the first GET for the
            // POST.
            CookieContainer cookies = new CookieContainer();
            // Picks up the name and value of each hidden input rendered with type, name, id and
            // value in that order.
            foreach (Match m in Regex.Matches(Send(page, null, cookies), "type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                if (!("&" + fields).Contains("&" + m.Groups[1].Value + "="))
                    fields += "&" + m.Groups[1].Value + "=" + Uri.EscapeDataString(m.Groups[2].Value);
            return Send(page, fields, cookies);
        }

        private string Send(string page, string body, CookieContainer cookies)
        {
            HttpWebRequest r = (HttpWebRequest)WebRequest.Create(site + page);
            r.CookieContainer = cookies;
            // A null body makes a GET; any body makes a form POST.
            if (body != null)
            {
                byte[] b = Encoding.UTF8.GetBytes(body);
                r.Method = "POST";
                r.ContentType = "application/x-www-form-urlencoded";
                r.GetRequestStream().Write(b, 0, b.Length);
            }
            // GetResponse throws on an error status, so a failing page ends the test.
            using (StreamReader s = new StreamReader(r.GetResponse().GetResponseStream()))
                return s.ReadToEnd();
        }

        [Test]
        public void HandlerServesTheScriptOnlyAsCheckform()
        {
            StringAssert.Contains("function CLASS_CHECK()", Get("checkform.ashx"));
            // Any other handler name gets an error status, seen here as null.
            Assert.IsNull(Get("other.ashx"));
        }

        [Test]
        public void PostbackNumbersEveryFailureInTheSpan()
        {
            // "+" is a space in a form body, so the name is blank; "%23" is "#", making the color
            // value "#FF0000zz"; no Size field is posted.
            string page = Post("Check.aspx", "Name=+&Mail=x&Code=12&Color=%23FF0000zz&Ip=8.8.8.8&Site=www.example.com&Go=Go");
            // The messages are numbered 1 to 6 in order inside the span, each ended by <br>.
            StringAssert.Contains(">1.Name is needed<br>2.Please input email<br>3.Three digits<br>4.^Please input color<br>5.Choose a size<br>6.^Please input url<br></span>", page);
            StringAssert.Contains(">invalid<", page);
        }

        [Test]
        public void PostbackPassesGoodValuesAndAnEmptyOptionalOne()
        {
            // An empty Mail passes as optional; the site address is escaped so its own "&" and
            // "%20" stay part of the value.
            StringAssert.Contains(">valid<", Post("Check.aspx", "Name=a&Mail=&Code=123&Color=%23FF0000&Ip=192.168.1.209&Size=M&Site=" + Uri.EscapeDataString("https://www.example.com/a-b/c.aspx?d=1&e=%20") + "&Go=Go"));
            // A button of another validation group: the page's validators pass on any value.
            StringAssert.Contains(">valid<", Post("Check.aspx", "Name=&Mail=x&GoG=Go"));
        }

        [Test]
        public void AlertModeStopsAtTheFirstFailure()
        {
            // alert=1 shows the messages in a script alert, and one=1 stops at the first failure,
            // so no "2." appears.
            string page = Post("Check.aspx?alert=1&one=1", "Name=&Mail=x&Go=Go");
            StringAssert.Contains("<script>alert('1.Name is needed\\n');</script>", page);
            StringAssert.DoesNotContain("2.", page);
            // The default message, with its apostrophe escaped in the script string.
            StringAssert.Contains("<script>alert('1.Can\\u0027t be empty\\n');</script>", Post("Check.aspx?alert=1&one=1&tip=0", "Name=&Go=Go"));
        }

        [Test]
        public void SignInWithTheFirstLogin()
        {
            // __EVENTTARGET names the button, so the post is taken as a click on SignInButton.
            StringAssert.Contains("Signed in as obrotix", Post("Login.aspx", "UserName=obrotix&Password=Obrotix%232026&__EVENTTARGET=SignInButton"));
        }

        [Test]
        public void SignInRefusesAWrongPasswordOrAnEmptyField()
        {
            // A wrong password reaches the sign-in and is refused with the login error.
            StringAssert.Contains("Sign-in refused: Login failed", Post("Login.aspx", "UserName=obrotix&Password=wrong&__EVENTTARGET=SignInButton"));
            // An empty password is caught by the page's validator, so no sign-in happens.
            string page = Post("Login.aspx", "UserName=obrotix&Password=&__EVENTTARGET=SignInButton");
            StringAssert.Contains(">1.Please input password<br></span>", page);
            StringAssert.DoesNotContain("Signed in", page);
        }
    }
}
