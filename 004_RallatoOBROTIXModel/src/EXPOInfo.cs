/*
 * Holds one expo record: an EXPO_ID string, a double FEE, CITY, STATE and COUNTRY strings, a NAME,
 * start, end and last-attended dates, and a COMMENT. The ten-argument constructor copies its
 * arguments in order, and the properties are plain pass-throughs. Nothing checks that START_DATE
 * comes before END_DATE or that FEE is non-negative.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    public class EXPOInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EXPOInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public EXPOInfo(
string eXPO_ID,
double fEE,
string cITY,
string sTATE,
string cOUNTRY,
string nAME,
DateTime sTART_DATE,
DateTime eND_DATE,
DateTime lAST_ATTENDED_DATE,
string cOMMENT)
        {
            this.eXPO_ID = eXPO_ID;
            this.fEE = fEE;
            this.cITY = cITY;
            this.sTATE = sTATE;
            this.cOUNTRY = cOUNTRY;
            this.nAME = nAME;
            this.sTART_DATE = sTART_DATE;
            this.eND_DATE = eND_DATE;
            this.lAST_ATTENDED_DATE = lAST_ATTENDED_DATE;
            this.cOMMENT = cOMMENT;
        }

        private string eXPO_ID;
        public string EXPO_ID
        {
            get { return this.eXPO_ID; }
            set { this.eXPO_ID = value; }
        }

        /// <summary>
        /// FEE is a double that defaults to 0, so a zero fee and an unset fee look the same.
        /// </summary>
        private double fEE;
        public double FEE
        {
            get { return this.fEE; }
            set { this.fEE = value; }
        }

        private string cITY;
        public string CITY
        {
            get { return this.cITY; }
            set { this.cITY = value; }
        }

        private string sTATE;
        public string STATE
        {
            get { return this.sTATE; }
            set { this.sTATE = value; }
        }

        private string cOUNTRY;
        public string COUNTRY
        {
            get { return this.cOUNTRY; }
            set { this.cOUNTRY = value; }
        }

        private string nAME;
        public string NAME
        {
            get { return this.nAME; }
            set { this.nAME = value; }
        }

        /// <summary>
        /// All three dates are value-type DateTime fields; after the default constructor they read
        /// as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime sTART_DATE;
        public DateTime START_DATE
        {
            get { return this.sTART_DATE; }
            set { this.sTART_DATE = value; }
        }

        private DateTime eND_DATE;
        public DateTime END_DATE
        {
            get { return this.eND_DATE; }
            set { this.eND_DATE = value; }
        }

        /// <summary>
        /// LAST_ATTENDED_DATE is independent of START_DATE and END_DATE, and a value outside that
        /// range is stored without complaint.
        /// </summary>
        private DateTime lAST_ATTENDED_DATE;
        public DateTime LAST_ATTENDED_DATE
        {
            get { return this.lAST_ATTENDED_DATE; }
            set { this.lAST_ATTENDED_DATE = value; }
        }

        private string cOMMENT;
        public string COMMENT
        {
            get { return this.cOMMENT; }
            set { this.cOMMENT = value; }
        }
    }
}
