/*
 * Holds a shipping address for one order, keyed by ORDER_ID, with the same address fields and the
 * same ToString layout as the owner address model. It has no type, commercial, audit or zip-free
 * fields; it is only get/set data plus a display line.
 */
namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类DROP_SHIP_ADDRESS 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class DROP_SHIP_ADDRESSInfo
	{
        #region 构造函数
        public DROP_SHIP_ADDRESSInfo()
		{
		}

		/// <summary>
		/// Copies the nine arguments into the fields. ORDER_ID stays 0 when the default constructor
		/// is used instead.
		/// </summary>
		public DROP_SHIP_ADDRESSInfo(
			int oRDER_ID,
			string aDDRESS_1,
			string aDDRESS_2,
			string cITY,
			string sTATE,
			string zIP,
			string pROVINCE,
			string cOUNTRY,
			string nAME
		)
		{
			this.oRDER_ID = oRDER_ID;
			this.aDDRESS_1 = aDDRESS_1;
			this.aDDRESS_2 = aDDRESS_2;
			this.cITY = cITY;
			this.sTATE = sTATE;
			this.zIP = zIP;
			this.pROVINCE = pROVINCE;
			this.cOUNTRY = cOUNTRY;
			this.nAME = nAME;
		}
        #endregion 构造函数

        #region Model
        /// <summary>
        /// Backing fields, read by the properties and by ToString.
        /// </summary>
        private int oRDER_ID;
		private string aDDRESS_1;
		private string aDDRESS_2;
		private string cITY;
		private string sTATE;
		private string zIP;
		private string pROVINCE;
		private string cOUNTRY;
		private string nAME;
		public int ORDER_ID
		{
			set{ oRDER_ID=value;}
			get{return oRDER_ID;}
		}
		public string ADDRESS_1
		{
			set{ aDDRESS_1=value;}
			get{return aDDRESS_1;}
		}
		public string ADDRESS_2
		{
			set{ aDDRESS_2=value;}
			get{return aDDRESS_2;}
		}
		public string CITY
		{
			set{ cITY=value;}
			get{return cITY;}
		}
		public string STATE
		{
			set{ sTATE=value;}
			get{return sTATE;}
		}
		public string ZIP
		{
			set{ zIP=value;}
			get{return zIP;}
		}
		public string PROVINCE
		{
			set{ pROVINCE=value;}
			get{return pROVINCE;}
		}
		public string COUNTRY
		{
			set{ cOUNTRY=value;}
			get{return cOUNTRY;}
		}
		public string NAME
		{
			set{ nAME=value;}
			get{return nAME;}
		}
		#endregion Model

        #region ToString
        /// <summary>
        /// Uses the same layout as the owner address line: COUNTRY, STATE, PROVINCE, then two
        /// spaces, then CITY, ADDRESS_1 and NAME. ADDRESS_2 and ZIP are omitted, and null parts
        /// show as empty gaps.
        /// </summary>
        public override string ToString()
        {
            return cOUNTRY + " " + sTATE + " " + pROVINCE + "  " + cITY + " " + aDDRESS_1 + " " + nAME;
        }
        #endregion ToString
    }
}
