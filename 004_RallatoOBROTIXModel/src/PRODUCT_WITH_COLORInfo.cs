/*
 * Holds one product row keyed by SKU, with its size type code, size and size name, a unit, double
 * PRICE and COST, a UPC_CODE, a CHECKSUM string and an UPDATE_DATE. The ten-argument constructor
 * copies its arguments in order, and the properties only read and write fields. The class has no
 * color field.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    public class PRODUCT_WITH_COLORInfo
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public PRODUCT_WITH_COLORInfo() { }

        /// <summary>
        /// Paramactor constructor
        /// </summary>
        public PRODUCT_WITH_COLORInfo(
string sKU,
string sIZE_TYPE_CODE,
string sIZE,
string sIZE_NAME,
string uNIT,
double pRICE,
double cOST,
string uPC_CODE,
string cHECKSUM,
DateTime uPDATE_DATE)
        {
            this.sKU = sKU;
            this.sIZE_TYPE_CODE = sIZE_TYPE_CODE;
            this.sIZE = sIZE;
            this.sIZE_NAME = sIZE_NAME;
            this.uNIT = uNIT;
            this.pRICE = pRICE;
            this.cOST = cOST;
            this.uPC_CODE = uPC_CODE;
            this.cHECKSUM = cHECKSUM;
            this.uPDATE_DATE = uPDATE_DATE;
        }

        private string sKU;
        public string SKU
        {
            get { return this.sKU; }
            set { this.sKU = value; }
        }

        private string sIZE_TYPE_CODE;
        public string SIZE_TYPE_CODE
        {
            get { return this.sIZE_TYPE_CODE; }
            set { this.sIZE_TYPE_CODE = value; }
        }

        /// <summary>
        /// SIZE is a single string here, unlike the per-size int count fields of the order-line
        /// models.
        /// </summary>
        private string sIZE;
        public string SIZE
        {
            get { return this.sIZE; }
            set { this.sIZE = value; }
        }

        private string sIZE_NAME;
        public string SIZE_NAME
        {
            get { return this.sIZE_NAME; }
            set { this.sIZE_NAME = value; }
        }

        private string uNIT;
        public string UNIT
        {
            get { return this.uNIT; }
            set { this.uNIT = value; }
        }

        /// <summary>
        /// PRICE and COST are independent doubles; no margin is computed, and COST may exceed PRICE
        /// without any check.
        /// </summary>
        private double pRICE;
        public double PRICE
        {
            get { return this.pRICE; }
            set { this.pRICE = value; }
        }

        private double cOST;
        public double COST
        {
            get { return this.cOST; }
            set { this.cOST = value; }
        }

        private string uPC_CODE;
        public string UPC_CODE
        {
            get { return this.uPC_CODE; }
            set { this.uPC_CODE = value; }
        }

        /// <summary>
        /// CHECKSUM is stored as given and is neither computed from UPC_CODE nor checked against
        /// it.
        /// </summary>
        private string cHECKSUM;
        public string CHECKSUM
        {
            get { return this.cHECKSUM; }
            set { this.cHECKSUM = value; }
        }

        /// <summary>
        /// UPDATE_DATE is a value-type DateTime, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime uPDATE_DATE;
        public DateTime UPDATE_DATE
        {
            get { return this.uPDATE_DATE; }
            set { this.uPDATE_DATE = value; }
        }
    }
}
