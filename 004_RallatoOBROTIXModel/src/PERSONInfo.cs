/*
 * Stores one staff member record: person and company keys, a name split into first name, initial,
 * last name, prefix and suffix, a title, employment start and end dates, an update date, an
 * operator and a comment. Properties read and write their fields directly, and the
 * fourteen-argument constructor sets all fields in declaration order.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// PERSONInfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class PERSONInfo
    {
        /// <summary>
        /// Leaves strings null, SUB_ID 0 and the three dates DateTime.MinValue.
        /// </summary>
        public PERSONInfo()
        { }
        #region Model
        /// <summary>
        /// PERSON_ID is a string, unlike the int keys of orders and invoices, so identifiers
        /// compare as text: "007" and "7" are different values.
        /// </summary>
        private string pERSON_ID;
        private string cOMPANY_ID;
        private int sUB_ID;
        /// <summary>
        /// The name is kept in separate parts and never joined here; a display name has to be
        /// assembled by the caller, skipping any parts that are null.
        /// </summary>
        private string fIRST_NAME;
        private string iNITIAL;
        private string lAST_NAME;
        private string pREFIX;
        private string sUFFIX;
        private string tITLE;
        private DateTime sTART_DATE;
        private DateTime eND_DATE;
        private DateTime uPDATE_DATE;
        private string uSER_ID;
        private string cOMMENT;
        /// <summary>
        /// 员工号
        /// </summary>
        public string PERSON_ID
        {
            set { pERSON_ID = value; }
            get { return pERSON_ID; }
        }
        /// <summary>
        /// 公司号
        /// </summary>
        public string COMPANY_ID
        {
            set { cOMPANY_ID = value; }
            get { return cOMPANY_ID; }
        }
        /// <summary>
        /// 公司内编
        /// </summary>
        public int SUB_ID
        {
            set { sUB_ID = value; }
            get { return sUB_ID; }
        }
        /// <summary>
        /// 名
        /// </summary>
        public string FIRST_NAME
        {
            set { fIRST_NAME = value; }
            get { return fIRST_NAME; }
        }
        /// <summary>
        /// 教名首写
        /// </summary>
        public string INITIAL
        {
            set { iNITIAL = value; }
            get { return iNITIAL; }
        }
        /// <summary>
        /// 姓
        /// </summary>
        public string LAST_NAME
        {
            set { lAST_NAME = value; }
            get { return lAST_NAME; }
        }
        /// <summary>
        /// 称号
        /// </summary>
        public string PREFIX
        {
            set { pREFIX = value; }
            get { return pREFIX; }
        }
        /// <summary>
        /// 附注
        /// </summary>
        public string SUFFIX
        {
            set { sUFFIX = value; }
            get { return sUFFIX; }
        }
        /// <summary>
        /// 职位
        /// </summary>
        public string TITLE
        {
            set { tITLE = value; }
            get { return tITLE; }
        }
        /// <summary>
        /// 雇佣日期
        /// </summary>
        public DateTime START_DATE
        {
            // START_DATE and END_DATE are not checked against each other.
            set { sTART_DATE = value; }
            get { return sTART_DATE; }
        }
        /// <summary>
        /// 辞职日期
        /// </summary>
        public DateTime END_DATE
        {
            // END_DATE is a non-nullable DateTime, so a person still employed cannot hold "no
            // date"; callers have to agree on a placeholder, and DateTime.MinValue is what the
            // empty constructor leaves.
            set { eND_DATE = value; }
            get { return eND_DATE; }
        }
        /// <summary>
        /// 资料更新日期
        /// </summary>
        public DateTime UPDATE_DATE
        {
            set { uPDATE_DATE = value; }
            get { return uPDATE_DATE; }
        }
        /// <summary>
        /// 操作员编号
        /// </summary>
        public string USER_ID
        {
            set { uSER_ID = value; }
            get { return uSER_ID; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string COMMENT
        {
            set { cOMMENT = value; }
            get { return cOMMENT; }
        }
        #endregion Model

        /// <summary>
        /// The six string parameters in a row, from fIRST_NAME to tITLE, can be passed out of order
        /// without a compile error, which scrambles the stored name.
        /// </summary>
        public PERSONInfo(string pERSON_ID, string cOMPANY_ID, int sUB_ID, string fIRST_NAME, string iNITIAL, string lAST_NAME, string pREFIX, string sUFFIX, string tITLE, DateTime sTART_DATE, DateTime eND_DATE, DateTime uPDATE_DATE, string uSER_ID, string cOMMENT)
        {
            this.pERSON_ID = pERSON_ID;
            this.cOMPANY_ID = cOMPANY_ID;
            this.sUB_ID = sUB_ID;
            this.fIRST_NAME = fIRST_NAME;
            this.iNITIAL = iNITIAL;
            this.lAST_NAME = lAST_NAME;
            this.pREFIX = pREFIX;
            this.sUFFIX = sUFFIX;
            this.tITLE = tITLE;
            this.sTART_DATE = sTART_DATE;
            this.eND_DATE = eND_DATE;
            this.uPDATE_DATE = uPDATE_DATE;
            this.uSER_ID = uSER_ID;
            this.cOMMENT = cOMMENT;
        }
    }
}
