/*
 * Stores one email row as an OWNER_ID string, a SUB_ID int, a TYPE string and the ADDRESS string
 * itself, each behind a property that only reads or writes its field.
 */
namespace Rallato.OBROTIX.Model
{
    public class EMAILInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EMAILInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public EMAILInfo(
string oWNER_ID,
int sUB_ID,
string tYPE,
string aDDRESS)
        {
            // Values are kept as passed, with no format check on ADDRESS; with the default
            // constructor, SUB_ID stays at 0 and the strings stay null.
            this.oWNER_ID = oWNER_ID;
            this.sUB_ID = sUB_ID;
            this.tYPE = tYPE;
            this.aDDRESS = aDDRESS;
        }

        private string oWNER_ID;
        public string OWNER_ID
        {
            get { return this.oWNER_ID; }
            set { this.oWNER_ID = value; }
        }

        private int sUB_ID;
        public int SUB_ID
        {
            get { return this.sUB_ID; }
            set { this.sUB_ID = value; }
        }

        private string tYPE;
        public string TYPE
        {
            get { return this.tYPE; }
            set { this.tYPE = value; }
        }

        private string aDDRESS;
        public string ADDRESS
        {
            get { return this.aDDRESS; }
            set { this.aDDRESS = value; }
        }
    }
}
