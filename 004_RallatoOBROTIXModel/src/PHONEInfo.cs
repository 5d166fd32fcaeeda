/*
 * Holds one phone row for an owner, keyed by OWNER_ID and SUB_ID, as plain get/set properties. The
 * number is split into area code, number, extension, access code and country, and each part is
 * kept as a separate string. Nothing joins or formats these parts into a full number, and nothing
 * is validated.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类PHONE 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class PHONEInfo
	{
		#region Model
		/// <summary>
		/// Backing fields. The number parts are strings, so leading zeros such as in an area code
		/// "012" are kept as typed.
		/// </summary>
		private string oWNER_ID;
		private int sUB_ID;
		private string tYPE;
		private string aREA_CODE;
		private string pHONE_NUMBER;
		private string eXTENSION;
		private string aCCESS_CODE;
		private string cOUNTRY;
		private DateTime uPDATE_DATE;
		private string uSER_ID;
		/// <summary>
		/// (for customer)complete;(for employee) duplicate in limitted department
		/// </summary>
		public string OWNER_ID
		{
			set{ oWNER_ID=value;}
			get{return oWNER_ID;}
		}
		/// <summary>
		/// Defaults to 0 when unset; combined with OWNER_ID it tells apart several phone rows of
		/// the same owner.
		/// </summary>
		public int SUB_ID
		{
			set{ sUB_ID=value;}
			get{return sUB_ID;}
		}
		public string TYPE
		{
			set{ tYPE=value;}
			get{return tYPE;}
		}
		public string AREA_CODE
		{
			set{ aREA_CODE=value;}
			get{return aREA_CODE;}
		}
		public string PHONE_NUMBER
		{
			set{ pHONE_NUMBER=value;}
			get{return pHONE_NUMBER;}
		}
		public string EXTENSION
		{
			set{ eXTENSION=value;}
			get{return eXTENSION;}
		}
		public string ACCESS_CODE
		{
			set{ aCCESS_CODE=value;}
			get{return aCCESS_CODE;}
		}
		public string COUNTRY
		{
			set{ cOUNTRY=value;}
			get{return cOUNTRY;}
		}
		public DateTime UPDATE_DATE
		{
			set{ uPDATE_DATE=value;}
			get{return uPDATE_DATE;}
		}
		/// <summary>
		/// 需求人，联系人，决策人，技术人员（telephone/fax/modem），TSR, E-mail（InternetMail財務客服)...,primary key
		/// </summary>
		public string USER_ID
		{
			set{ uSER_ID=value;}
			get{return uSER_ID;}
		}
		#endregion Model

		#region 构造函数
		public PHONEInfo()
		{
		}

		/// <summary>
		/// Copies the ten arguments into the fields. Six adjacent string parameters make a
		/// misordered call easy to compile, for example area code and number swapped.
		/// </summary>
		public PHONEInfo(
			string oWNER_ID,
			int sUB_ID,
			string tYPE,
			string aREA_CODE,
			string pHONE_NUMBER,
			string eXTENSION,
			string aCCESS_CODE,
			string cOUNTRY,
			DateTime uPDATE_DATE,
			string uSER_ID
		)
		{
			this.oWNER_ID = oWNER_ID;
			this.sUB_ID = sUB_ID;
			this.tYPE = tYPE;
			this.aREA_CODE = aREA_CODE;
			this.pHONE_NUMBER = pHONE_NUMBER;
			this.eXTENSION = eXTENSION;
			this.aCCESS_CODE = aCCESS_CODE;
			this.cOUNTRY = cOUNTRY;
			this.uPDATE_DATE = uPDATE_DATE;
			this.uSER_ID = uSER_ID;
		}
		#endregion 构造函数

	}
}
