/*
 * Holds one price entry keyed by an EXTRA_ID string, with a double PRICE, the approver, a window
 * given by START_DATE and END_DATE, an UPDATE_DATE and the USER_ID. The seven-argument constructor
 * stores each value as given, and the properties only pass values through. No check on overlapping
 * entries or on the order of the dates happens here.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    public class EXTRA_PRICEInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public EXTRA_PRICEInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public EXTRA_PRICEInfo(
string eXTRA_ID,
double pRICE,
string aPPROVED_BY,
DateTime sTART_DATE,
DateTime eND_DATE,
DateTime uPDATE_DATE,
string uSER_ID)
        {
            this.eXTRA_ID = eXTRA_ID;
            this.pRICE = pRICE;
            this.aPPROVED_BY = aPPROVED_BY;
            this.sTART_DATE = sTART_DATE;
            this.eND_DATE = eND_DATE;
            this.uPDATE_DATE = uPDATE_DATE;
            this.uSER_ID = uSER_ID;
        }

        private string eXTRA_ID;
        public string EXTRA_ID
        {
            get { return this.eXTRA_ID; }
            set { this.eXTRA_ID = value; }
        }

        /// <summary>
        /// PRICE is a double, so sums of prices can pick up binary rounding error; for example, 0.1
        /// plus 0.2 gives 0.30000000000000004.
        /// </summary>
        private double pRICE;
        public double PRICE
        {
            get { return this.pRICE; }
            set { this.pRICE = value; }
        }

        private string aPPROVED_BY;
        public string APPROVED_BY
        {
            get { return this.aPPROVED_BY; }
            set { this.aPPROVED_BY = value; }
        }

        private DateTime sTART_DATE;
        public DateTime START_DATE
        {
            get { return this.sTART_DATE; }
            set { this.sTART_DATE = value; }
        }

        /// <summary>
        /// END_DATE is not compared with START_DATE when it is set, so an inverted window is kept
        /// as given.
        /// </summary>
        private DateTime eND_DATE;
        public DateTime END_DATE
        {
            get { return this.eND_DATE; }
            set { this.eND_DATE = value; }
        }

        private DateTime uPDATE_DATE;
        public DateTime UPDATE_DATE
        {
            get { return this.uPDATE_DATE; }
            set { this.uPDATE_DATE = value; }
        }

        private string uSER_ID;
        public string USER_ID
        {
            get { return this.uSER_ID; }
            set { this.uSER_ID = value; }
        }
    }
}
