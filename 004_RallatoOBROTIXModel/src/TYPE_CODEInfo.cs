/*
 * Holds one code entry of a classification: a code id, its description and the category id it
 * belongs to. It is three get/set properties with no checks, filled by setters or the constructor.
 */
namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// 实体类TYPE_CODE 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class TYPE_CODEInfo
    {
        #region 构造函数
        public TYPE_CODEInfo()
        {
        }

        /// <summary>
        /// Parameter order is code id, then description, then category id. All three are strings,
        /// so a swapped call compiles unnoticed.
        /// </summary>
        public TYPE_CODEInfo(
            string tYPE_CODE_ID,
            string dESCRIPTION,
            string tYPE_ID
        )
        {
            this.tYPE_CODE_ID = tYPE_CODE_ID;
            this.dESCRIPTION = dESCRIPTION;
            this.tYPE_ID = tYPE_ID;
        }
        #endregion 构造函数

        #region Model
        /// <summary>
        /// Backing fields; all are null until assigned.
        /// </summary>
        private string tYPE_CODE_ID;
        private string dESCRIPTION;
        private string tYPE_ID;
        /// <summary>
        /// 編碼
        /// </summary>
        public string TYPE_CODE_ID
        {
            set { tYPE_CODE_ID = value; }
            get { return tYPE_CODE_ID; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string DESCRIPTION
        {
            set { dESCRIPTION = value; }
            get { return dESCRIPTION; }
        }
        /// <summary>
        /// 類別：分類法，包括顏色，國籍，尺碼，房間...,primary key
        /// </summary>
        public string TYPE_ID
        {
            set { tYPE_ID = value; }
            get { return tYPE_ID; }
        }
        #endregion Model

    }
}
