/*
 * Carries one credit-rating record: company and sub identifiers, a credit code and term, a double
 * amount, who approved and who entered it, start, end and update dates, a user id and a comment.
 * The properties only store and return their backing fields, so nothing ties END_DATE to
 * START_DATE or bounds CREDIT_AMOUNT. The default constructor leaves the strings null, SUB_ID and
 * CREDIT_AMOUNT at 0 and each DateTime at DateTime.MinValue. The twelve-argument constructor
 * copies its arguments in declaration order.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    public class CREDIT_RATINGInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public CREDIT_RATINGInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public CREDIT_RATINGInfo(
string cOMPANY_ID,
int sUB_ID,
string cREDIT_CODE,
string tERM,
double cREDIT_AMOUNT,
string aPPROVED_BY,
string eNTERED_BY,
DateTime sTART_DATE,
DateTime eND_DATE,
DateTime uPDATE_DATE,
string uSER_ID,
string cOMMENT)
        {
            // Arguments are stored as given, so an END_DATE earlier than START_DATE or a negative
            // amount is accepted unchanged.
            this.cOMPANY_ID = cOMPANY_ID;
            this.sUB_ID = sUB_ID;
            this.cREDIT_CODE = cREDIT_CODE;
            this.tERM = tERM;
            this.cREDIT_AMOUNT = cREDIT_AMOUNT;
            this.aPPROVED_BY = aPPROVED_BY;
            this.eNTERED_BY = eNTERED_BY;
            this.sTART_DATE = sTART_DATE;
            this.eND_DATE = eND_DATE;
            this.uPDATE_DATE = uPDATE_DATE;
            this.uSER_ID = uSER_ID;
            this.cOMMENT = cOMMENT;
        }

        private string cOMPANY_ID;
        public string COMPANY_ID
        {
            get { return this.cOMPANY_ID; }
            set { this.cOMPANY_ID = value; }
        }

        private int sUB_ID;
        public int SUB_ID
        {
            get { return this.sUB_ID; }
            set { this.sUB_ID = value; }
        }

        private string cREDIT_CODE;
        public string CREDIT_CODE
        {
            get { return this.cREDIT_CODE; }
            set { this.cREDIT_CODE = value; }
        }

        private string tERM;
        public string TERM
        {
            get { return this.tERM; }
            set { this.tERM = value; }
        }

        /// <summary>
        /// CREDIT_AMOUNT is a double, so sums carry binary rounding; for example, 0.1 plus 0.2
        /// reads back as 0.30000000000000004, and equality tests on totals can fail.
        /// </summary>
        private double cREDIT_AMOUNT;
        public double CREDIT_AMOUNT
        {
            get { return this.cREDIT_AMOUNT; }
            set { this.cREDIT_AMOUNT = value; }
        }

        private string aPPROVED_BY;
        public string APPROVED_BY
        {
            get { return this.aPPROVED_BY; }
            set { this.aPPROVED_BY = value; }
        }

        private string eNTERED_BY;
        public string ENTERED_BY
        {
            get { return this.eNTERED_BY; }
            set { this.eNTERED_BY = value; }
        }

        /// <summary>
        /// DateTime is a value type, so an unset date reads as DateTime.MinValue rather than null,
        /// and callers cannot tell an unset date from that value.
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

        private string cOMMENT;
        public string COMMENT
        {
            get { return this.cOMMENT; }
            set { this.cOMMENT = value; }
        }
    }
}
