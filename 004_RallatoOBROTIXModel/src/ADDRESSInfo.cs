/*
 * Holds one address row, tied to an owner by OWNER_ID plus SUB_ID, as plain get/set properties
 * over private fields. An instance is filled either field by field through the setters or all at
 * once through the full constructor. ToString is the only behaviour; it joins part of the fields
 * into one display line. No value is checked or normalised anywhere, so whatever the caller stores
 * is exactly what is read back.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// 实体类ADDRESS 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class ADDRESSInfo
    {
        #region 构造函数
        /// <summary>
        /// Leaves every field at its type default: strings are null, SUB_ID is 0 and UPDATE_DATE is
        /// DateTime.MinValue. These stay that way until the setters assign them.
        /// </summary>
        public ADDRESSInfo()
        {
        }

        /// <summary>
        /// Copies each argument into the field of the same name, in parameter order. Most
        /// parameters are adjacent strings, so swapped arguments still compile and silently land in
        /// the wrong field.
        /// </summary>
        public ADDRESSInfo(
            string oWNER_ID,
            int sUB_ID,
            string tYPE,
            string cOMMERCIAL,
            string aDDRESS_1,
            string aDDRESS_2,
            string cITY,
            string sTATE,
            string zIP,
            string pROVINCE,
            string cOUNTRY,
            string nAME,
            DateTime uPDATE_DATE,
            string uSER_ID
        )
        {
            this.oWNER_ID = oWNER_ID;
            this.sUB_ID = sUB_ID;
            this.tYPE = tYPE;
            this.cOMMERCIAL = cOMMERCIAL;
            this.aDDRESS_1 = aDDRESS_1;
            this.aDDRESS_2 = aDDRESS_2;
            this.cITY = cITY;
            this.sTATE = sTATE;
            this.zIP = zIP;
            this.pROVINCE = pROVINCE;
            this.cOUNTRY = cOUNTRY;
            this.nAME = nAME;
            this.uPDATE_DATE = uPDATE_DATE;
            this.uSER_ID = uSER_ID;
        }
        #endregion 构造函数

        #region Model
        /// <summary>
        /// Each backing field is read and written only by its matching property, the full
        /// constructor and ToString.
        /// </summary>
        private string oWNER_ID;
        private int sUB_ID;
        private string tYPE;
        private string cOMMERCIAL;
        private string aDDRESS_1;
        private string aDDRESS_2;
        private string cITY;
        private string sTATE;
        private string zIP;
        private string pROVINCE;
        private string cOUNTRY;
        private string nAME;
        private DateTime uPDATE_DATE;
        private string uSER_ID;
        /// <summary>
        /// customer id, 
        /// </summary>
        public string OWNER_ID
        {
            set { oWNER_ID = value; }
            get { return oWNER_ID; }
        }
        public int SUB_ID
        {
            set { sUB_ID = value; }
            get { return sUB_ID; }
        }
        public string TYPE
        {
            set { tYPE = value; }
            get { return tYPE; }
        }
        public string COMMERCIAL
        {
            set { cOMMERCIAL = value; }
            get { return cOMMERCIAL; }
        }
        public string ADDRESS_1
        {
            set { aDDRESS_1 = value; }
            get { return aDDRESS_1; }
        }
        public string ADDRESS_2
        {
            set { aDDRESS_2 = value; }
            get { return aDDRESS_2; }
        }
        public string CITY
        {
            set { cITY = value; }
            get { return cITY; }
        }
        public string STATE
        {
            set { sTATE = value; }
            get { return sTATE; }
        }
        public string ZIP
        {
            set { zIP = value; }
            get { return zIP; }
        }
        public string PROVINCE
        {
            set { pROVINCE = value; }
            get { return pROVINCE; }
        }
        public string COUNTRY
        {
            set { cOUNTRY = value; }
            get { return cOUNTRY; }
        }
        /// <summary>
        /// 全称
        /// </summary>
        public string NAME
        {
            set { nAME = value; }
            get { return nAME; }
        }
        public DateTime UPDATE_DATE
        {
            set { uPDATE_DATE = value; }
            get { return uPDATE_DATE; }
        }
        public string USER_ID
        {
            set { uSER_ID = value; }
            get { return uSER_ID; }
        }
        #endregion Model

        #region ToString
        /// <summary>
        /// Joins COUNTRY, STATE, PROVINCE, CITY, ADDRESS_1 and NAME; ADDRESS_2, ZIP, TYPE,
        /// COMMERCIAL and the id fields are left out. Null fields concatenate as empty strings, so
        /// gaps widen. For example, COUNTRY "US", STATE "CA", PROVINCE null, CITY "X", ADDRESS_1
        /// "A", NAME "N" gives "US CA   X A N", with three spaces before X.
        /// </summary>
        public override string ToString()
        {
            return cOUNTRY + " " + sTATE + " " + pROVINCE + "  " + cITY + " " + aDDRESS_1 + " " + nAME;
        }
        #endregion ToString
    }
}
