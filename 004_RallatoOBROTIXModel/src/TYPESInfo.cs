/*
 * Holds one lookup entry as a TYPE_ID string and a DESCRIPTION string, set through the
 * two-argument constructor or through the properties. The default constructor leaves both null,
 * and nothing checks that TYPE_ID is unique.
 */
namespace Rallato.OBROTIX.Model
{
    public class TYPESInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public TYPESInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public TYPESInfo(
string tYPE_ID,
string dESCRIPTION)
        {
            this.tYPE_ID = tYPE_ID;
            this.dESCRIPTION = dESCRIPTION;
        }

        private string tYPE_ID;
        public string TYPE_ID
        {
            get { return this.tYPE_ID; }
            set { this.tYPE_ID = value; }
        }

        private string dESCRIPTION;
        public string DESCRIPTION
        {
            get { return this.dESCRIPTION; }
            set { this.dESCRIPTION = value; }
        }
    }
}
