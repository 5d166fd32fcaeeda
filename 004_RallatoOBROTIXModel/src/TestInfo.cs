/*
 * Wraps one string, F1, set through the property or the one-argument constructor.
 */
namespace Rallato.OBROTIX.Model
{
    public class TestInfo
    {
        private string f1;
        public string F1
        {
            get { return f1; }
            set { f1 = value; }
        }

        public TestInfo() { }
        public TestInfo(string f1)
        {
            this.f1 = f1;
        }
    }
}
