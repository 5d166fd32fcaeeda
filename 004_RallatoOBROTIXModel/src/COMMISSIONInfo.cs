/*
 * Holds one commission record as a serializable bag of ten values: company, sub id, commission
 * type, rate, start, end and update dates, approver, operator and comment. Each property reads and
 * writes its own private field with no checks and no derived values, so a caller reads back
 * exactly what it stored. Instances come either from the empty constructor followed by property
 * sets or from the ten-argument constructor, which fills every field in one call.
 */
using System;

namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// COMMISSIONInfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class COMMISSIONInfo
    {
        /// <summary>
        /// Leaves every field at its type default: strings null, SUB_ID and PERCENTAGE 0, and all
        /// three dates DateTime.MinValue until a setter runs.
        /// </summary>
        public COMMISSIONInfo()
        { }
        #region Model
        /// <summary>
        /// Under [Serializable] binary serialization records these private fields by name, so
        /// renaming one changes the serialized form and stops older stored data from mapping onto
        /// it.
        /// </summary>
        private string cOMPANY_ID;
        private int sUB_ID;
        private string cOMMISSION_TYPE;
        private double pERCENTAGE;
        private DateTime sTART_DATE;
        private DateTime eND_DATE;
        private DateTime uPDATE_DATE;
        private string aPPROVED_BY;
        private string uSER_ID;
        private string cOMMENT;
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
        /// 佣金类型
        /// </summary>
        public string COMMISSION_TYPE
        {
            set { cOMMISSION_TYPE = value; }
            get { return cOMMISSION_TYPE; }
        }
        /// <summary>
        /// 佣金率
        /// </summary>
        public double PERCENTAGE
        {
            set { pERCENTAGE = value; }
            get { return pERCENTAGE; }
        }
        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime START_DATE
        {
            // START_DATE and END_DATE are stored independently; nothing here checks that the start
            // comes before the end.
            set { sTART_DATE = value; }
            get { return sTART_DATE; }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime END_DATE
        {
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
        /// 批准人
        /// </summary>
        public string APPROVED_BY
        {
            set { aPPROVED_BY = value; }
            get { return aPPROVED_BY; }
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
        /// Arguments are positional and follow the field order; the three DateTime parameters sit
        /// side by side, so swapping two of them compiles and silently stores the wrong dates.
        /// </summary>
        public COMMISSIONInfo(string cOMPANY_ID, int sUB_ID, string cOMMISSION_TYPE, double pERCENTAGE, DateTime sTART_DATE, DateTime eND_DATE, DateTime uPDATE_DATE, string aPPROVED_BY, string uSER_ID, string cOMMENT)
        {
            this.cOMPANY_ID = cOMPANY_ID;
            this.sUB_ID = sUB_ID;
            this.cOMMISSION_TYPE = cOMMISSION_TYPE;
            this.pERCENTAGE = pERCENTAGE;
            this.sTART_DATE = sTART_DATE;
            this.eND_DATE = eND_DATE;
            this.uPDATE_DATE = uPDATE_DATE;
            this.aPPROVED_BY = aPPROVED_BY;
            this.uSER_ID = uSER_ID;
            this.cOMMENT = cOMMENT;
        }
    }
}
