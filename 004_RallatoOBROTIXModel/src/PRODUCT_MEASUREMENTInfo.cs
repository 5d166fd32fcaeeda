/*
 * Holds one measurement record for a SKU: height, width and depth with a length-unit string, and a
 * weight with a weight-unit string, plus an update date and a description. Sizes are decimals and
 * units are separate strings, and no conversion between units is done. Everything is plain get/set
 * with no validation.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类PRODUCT_MEASUREMENT 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class PRODUCT_MEASUREMENTInfo
	{
		#region Model
		/// <summary>
		/// Backing fields. Decimal sizes keep base-10 values such as 0.1 exactly.
		/// </summary>
		private string sKU;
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
		public string LENGTH_UNIT
		{
			set{ lENGTH_UNIT=value;}
			get{return lENGTH_UNIT;}
		}
		/// <summary>
		/// The dimension values are meaningful only together with LENGTH_UNIT; changing the unit
		/// does not rescale them.
		/// </summary>
		public decimal HEIGHT
		{
			set{ hEIGHT=value;}
			get{return hEIGHT;}
		}
		public decimal WIDTH
		{
			set{ wIDTH=value;}
			get{return wIDTH;}
		}
		public decimal DEPTH
		{
			set{ dEPTH=value;}
			get{return dEPTH;}
		}
		public string WEIGHT_UNIT
		{
			set{ wEIGHT_UNIT=value;}
			get{return wEIGHT_UNIT;}
		}
		public decimal WEIGHT
		{
			set{ wEIGHT=value;}
			get{return wEIGHT;}
		}
		/// <summary>
		/// ,primary_key
		/// </summary>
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
		public PRODUCT_MEASUREMENTInfo()
		{
		}

		/// <summary>
		/// Copies the nine arguments into the fields in order. The three decimal dimensions are
		/// adjacent, so swapping height and depth compiles without error.
		/// </summary>
		public PRODUCT_MEASUREMENTInfo(
			string sKU,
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
