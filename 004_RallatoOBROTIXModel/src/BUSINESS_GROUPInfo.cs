/*
 * Holds one group record as three strings, GROUP_ID, NAME and COMMENT, each behind a get/set
 * property that only stores and returns its field. It is filled either property by property after
 * the default constructor, which leaves all three null, or at once through the three-argument
 * constructor.
 */
namespace Rallato.OBROTIX.Model
{
    public class BUSINESS_GROUPInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public BUSINESS_GROUPInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public BUSINESS_GROUPInfo(
string gROUP_ID,
string nAME,
string cOMMENT)
        {
            this.gROUP_ID = gROUP_ID;
            this.nAME = nAME;
            this.cOMMENT = cOMMENT;
        }

        private string gROUP_ID;
        public string GROUP_ID
        {
            get { return this.gROUP_ID; }
            set { this.gROUP_ID = value; }
        }

        private string nAME;
        public string NAME
        {
            get { return this.nAME; }
            set { this.nAME = value; }
        }

        private string cOMMENT;
        public string COMMENT
        {
            get { return this.cOMMENT; }
            set { this.cOMMENT = value; }
        }
    }
}
