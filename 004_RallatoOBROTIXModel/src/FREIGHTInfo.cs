/*
 * Describes one freight entry keyed by carrier, service type, international flag and region, with
 * package dimensions, weight, a fee and an update date. Properties are plain field wrappers; the
 * thirteen-argument constructor sets every field, while the empty one leaves them at their
 * defaults.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类FREIGHTInfo 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public partial class FREIGHTInfo
	{
		public FREIGHTInfo()
		{}
		#region Model
		private string cARRIER;
		private string sERVICE_TYPE;
		private string iNTERNATIONAL;
		private int rEGION;
		/// <summary>
		/// The units travel as strings beside the numbers and nothing here converts between them,
		/// so comparing two entries only makes sense when their LENGTH_UNIT and WEIGHT_UNIT values
		/// match.
		/// </summary>
		private string lENGTH_UNIT;
		/// <summary>
		/// Dimensions and weight are decimal while FEE is double, so any calculation mixing them
		/// needs an explicit cast, since C# has no implicit conversion between decimal and double.
		/// </summary>
		private decimal hEIGHT;
		private decimal wIDTH;
		private decimal dEPTH;
		private string wEIGHT_UNIT;
		private decimal wEIGHT;
		private double fEE;
		private DateTime uPDATE_DATE;
		private string cOMMENT;
		/// <summary>
		/// 承运标准名称
		/// </summary>
		public string CARRIER
		{
			set{ cARRIER=value;}
			get{return cARRIER;}
		}
		/// <summary>
		/// 发货服务类型
		/// </summary>
		public string SERVICE_TYPE
		{
			set{ sERVICE_TYPE=value;}
			get{return sERVICE_TYPE;}
		}
		/// <summary>
		/// 国际标识(Y/N)
		/// </summary>
		public string INTERNATIONAL
		{
			// INTERNATIONAL is stored as text, not bool; a test against it must match the stored
			// character exactly, including case, and a null default matches neither value.
			set{ iNTERNATIONAL=value;}
			get{return iNTERNATIONAL;}
		}
		/// <summary>
		/// 区域
		/// </summary>
		public int REGION
		{
			set{ rEGION=value;}
			get{return rEGION;}
		}
		/// <summary>
		/// 长度单位
		/// </summary>
		public string LENGTH_UNIT
		{
			set{ lENGTH_UNIT=value;}
			get{return lENGTH_UNIT;}
		}
		/// <summary>
		/// 长度
		/// </summary>
		public decimal HEIGHT
		{
			set{ hEIGHT=value;}
			get{return hEIGHT;}
		}
		/// <summary>
		/// 宽度
		/// </summary>
		public decimal WIDTH
		{
			set{ wIDTH=value;}
			get{return wIDTH;}
		}
		/// <summary>
		/// 深度
		/// </summary>
		public decimal DEPTH
		{
			set{ dEPTH=value;}
			get{return dEPTH;}
		}
		/// <summary>
		/// 重量单位
		/// </summary>
		public string WEIGHT_UNIT
		{
			set{ wEIGHT_UNIT=value;}
			get{return wEIGHT_UNIT;}
		}
		/// <summary>
		/// 重量
		/// </summary>
		public decimal WEIGHT
		{
			set{ wEIGHT=value;}
			get{return wEIGHT;}
		}
		/// <summary>
		/// 运费
		/// </summary>
		public double FEE
		{
			set{ fEE=value;}
			get{return fEE;}
		}
		/// <summary>
		/// 资料更新日期
		/// </summary>
		public DateTime UPDATE_DATE
		{
			set{ uPDATE_DATE=value;}
			get{return uPDATE_DATE;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string COMMENT
		{
			set{ cOMMENT=value;}
			get{return cOMMENT;}
		}
		#endregion Model

        /// <summary>
        /// Parameter order mirrors the field order; HEIGHT, WIDTH, DEPTH and WEIGHT are consecutive
        /// decimals, so a positional mix-up compiles without any warning.
        /// </summary>
        public FREIGHTInfo(string cARRIER, string sERVICE_TYPE, string iNTERNATIONAL, int rEGION, string lENGTH_UNIT, decimal hEIGHT, decimal wIDTH, decimal dEPTH, string wEIGHT_UNIT, decimal wEIGHT, double fEE, DateTime uPDATE_DATE, string cOMMENT)
        {
            this.cARRIER = cARRIER;
            this.sERVICE_TYPE = sERVICE_TYPE;
            this.iNTERNATIONAL = iNTERNATIONAL;
            this.rEGION = rEGION;
            this.lENGTH_UNIT = lENGTH_UNIT;
            this.hEIGHT = hEIGHT;
            this.wIDTH = wIDTH;
            this.dEPTH = dEPTH;
            this.wEIGHT_UNIT = wEIGHT_UNIT;
            this.wEIGHT = wEIGHT;
            this.fEE = fEE;
            this.uPDATE_DATE = uPDATE_DATE;
            this.cOMMENT = cOMMENT;
        }
	}
}
