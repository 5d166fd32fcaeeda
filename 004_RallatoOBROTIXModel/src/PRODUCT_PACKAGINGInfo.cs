/*
 * Holds one packaging record for a SKU: a unit type code, a unit, the pieces per package, the
 * package dimensions and weight with their unit strings, an update date and a description. Values
 * are plain get/set data with no derivation or conversion. The existing key remarks mark most of
 * these columns as parts of the key, so changing any of them identifies a different record.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类PRODUCT_PACKAGING 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class PRODUCT_PACKAGINGInfo
	{
		#region Model
		/// <summary>
		/// Backing fields, written only through the properties and the full constructor.
		/// </summary>
		private string sKU;
		private string uNIT_TYPE_CODE;
		private string uNIT;
		private int pIECES;
		private string lENGTH_UNIT;
		private decimal hEIGHT;
		private decimal wIDTH;
		private decimal dEPTH;
		private string wEIGHT_UNIT;
		private decimal wEIGHT;
		private DateTime uPDATE_DATE;
		private string dESCRIPTION;
		/// <summary>
		/// ,primary_key
		/// </summary>
		public string SKU
		{
			set{ sKU=value;}
			get{return sKU;}
		}
		/// <summary>
		/// ,primary_key
		/// </summary>
		public string UNIT_TYPE_CODE
		{
			set{ uNIT_TYPE_CODE=value;}
			get{return uNIT_TYPE_CODE;}
		}
		/// <summary>
		/// ,primary_key
		/// </summary>
		public string UNIT
		{
			set{ uNIT=value;}
			get{return uNIT;}
		}
		/// <summary>
		/// A plain int with no lower bound; 0 or a negative count is stored as given.
		/// </summary>
		public int PIECES
		{
			set{ pIECES=value;}
			get{return pIECES;}
		}
		/// <summary>
		/// ,primary_key
		/// </summary>
		public string LENGTH_UNIT
		{
			set{ lENGTH_UNIT=value;}
			get{return lENGTH_UNIT;}
		}
		/// <summary>
		/// ,primary_key
		/// </summary>
		public decimal HEIGHT
		{
			set{ hEIGHT=value;}
			get{return hEIGHT;}
		}
		/// <summary>
		/// ,primary_key
		/// </summary>
		public decimal WIDTH
		{
			set{ wIDTH=value;}
			get{return wIDTH;}
		}
		/// <summary>
		/// ,primary_key
		/// </summary>
		public decimal DEPTH
		{
			set{ dEPTH=value;}
			get{return dEPTH;}
		}
		/// <summary>
		/// ,primary_key
		/// </summary>
		public string WEIGHT_UNIT
		{
			set{ wEIGHT_UNIT=value;}
			get{return wEIGHT_UNIT;}
		}
		/// <summary>
		/// ,primary_key
		/// </summary>
		public decimal WEIGHT
		{
			set{ wEIGHT=value;}
			get{return wEIGHT;}
		}
		public DateTime UPDATE_DATE
		{
			set{ uPDATE_DATE=value;}
			get{return uPDATE_DATE;}
		}
		public string DESCRIPTION
		{
			set{ dESCRIPTION=value;}
			get{return dESCRIPTION;}
		}
		#endregion Model

		#region 构造函数
		public PRODUCT_PACKAGINGInfo()
		{
		}

		/// <summary>
		/// Assigns twelve fields in declaration order. The adjacent decimal and string parameters
		/// mean a misordered call compiles silently.
		/// </summary>
		public PRODUCT_PACKAGINGInfo(
			string sKU,
			string uNIT_TYPE_CODE,
			string uNIT,
			int pIECES,
			string lENGTH_UNIT,
			decimal hEIGHT,
			decimal wIDTH,
			decimal dEPTH,
			string wEIGHT_UNIT,
			decimal wEIGHT,
			DateTime uPDATE_DATE,
			string dESCRIPTION
		)
		{
			this.sKU = sKU;
			this.uNIT_TYPE_CODE = uNIT_TYPE_CODE;
			this.uNIT = uNIT;
			this.pIECES = pIECES;
			this.lENGTH_UNIT = lENGTH_UNIT;
			this.hEIGHT = hEIGHT;
			this.wIDTH = wIDTH;
			this.dEPTH = dEPTH;
			this.wEIGHT_UNIT = wEIGHT_UNIT;
			this.wEIGHT = wEIGHT;
			this.uPDATE_DATE = uPDATE_DATE;
			this.dESCRIPTION = dESCRIPTION;
		}
		#endregion 构造函数

	}
}
