/*
 * Holds one promotional price for a SKU under a named promotion, optionally narrowed by size and
 * colour codes, with a unit, a price, an approver, a validity window and audit fields. Size,
 * colour and unit fields start with built-in defaults; the full constructor replaces these.
 * Nothing checks that the dates form a valid window or that the price is positive.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类PROMOTIONAL_PRICE 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class PROMOTIONAL_PRICEInfo
	{
        #region 构造函数
        /// <summary>
        /// Field initializers run before this empty body. A new instance therefore starts with
        /// empty size and colour strings and UNIT "EACH", while the other strings are null.
        /// </summary>
        public PROMOTIONAL_PRICEInfo()
		{
		}

		/// <summary>
		/// Overwrites every field, including the defaulted ones. Passing null for uNIT stores null
		/// rather than keeping "EACH".
		/// </summary>
		public PROMOTIONAL_PRICEInfo(
			string sKU,
			string pROMOTION,
			string sIZE_TYPE_CODE,
			string sIZE,
			string cOLOR_TYPE_CODE,
			string cOLOR,
			string uNIT,
			double pRICE,
			string aPPROVED_BY,
			DateTime sTART_DATE,
			DateTime eND_DATE,
			DateTime uPDATE_DATE,
			string uSER_ID
		)
		{
			this.sKU = sKU;
			this.pROMOTION = pROMOTION;
			this.sIZE_TYPE_CODE = sIZE_TYPE_CODE;
			this.sIZE = sIZE;
			this.cOLOR_TYPE_CODE = cOLOR_TYPE_CODE;
			this.cOLOR = cOLOR;
			this.uNIT = uNIT;
			this.pRICE = pRICE;
			this.aPPROVED_BY = aPPROVED_BY;
			this.sTART_DATE = sTART_DATE;
			this.eND_DATE = eND_DATE;
			this.uPDATE_DATE = uPDATE_DATE;
			this.uSER_ID = uSER_ID;
		}
		#endregion 构造函数

		#region Model
		private string sKU;
		private string pROMOTION;
		/// <summary>
		/// These initializers give empty strings instead of null for size and colour and "EACH" for
		/// the unit. The setters below still accept null.
		/// </summary>
		private string sIZE_TYPE_CODE="";
		private string sIZE="";
		private string cOLOR_TYPE_CODE="";
		private string cOLOR="";
		private string uNIT="EACH";
		private double pRICE;
		private string aPPROVED_BY;
		private DateTime sTART_DATE;
		private DateTime eND_DATE;
		private DateTime uPDATE_DATE;
		private string uSER_ID;
		public string SKU
		{
			set{ sKU=value;}
			get{return sKU;}
		}
		public string PROMOTION
		{
			set{ pROMOTION=value;}
			get{return pROMOTION;}
		}
        public string SIZE_TYPE_CODE
        {
            set { sIZE_TYPE_CODE = value; }
            get { return sIZE_TYPE_CODE; }
        }
        /// <summary>
        /// NONE:no size;S:small;M:medium:L:large;
        /// </summary>
        public string SIZE
        {
            set { sIZE = value; }
            get { return sIZE; }
        }
        public string COLOR_TYPE_CODE
        {
            set { cOLOR_TYPE_CODE = value; }
            get { return cOLOR_TYPE_CODE; }
        }
        /// <summary>
        /// NONE:no color;R;RED;B:BLUE;W:WHITE;
        /// </summary>
        public string COLOR
        {
            set { cOLOR = value; }
            get { return cOLOR; }
        }
        public string UNIT
        {
            set { uNIT = value; }
            get { return uNIT; }
        }
        /// <summary>
        /// Stored as a binary double, so cent values may not be exact.
        /// </summary>
        public double PRICE
        {
            set { pRICE = value; }
            get { return pRICE; }
        }
        public string APPROVED_BY
        {
            set { aPPROVED_BY = value; }
            get { return aPPROVED_BY; }
        }
        /// <summary>
        /// START_DATE and END_DATE are not compared anywhere here; an unset date is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime START_DATE
        {
            set { sTART_DATE = value; }
            get { return sTART_DATE; }
        }
        public DateTime END_DATE
        {
            set { eND_DATE = value; }
            get { return eND_DATE; }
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

    }
}
