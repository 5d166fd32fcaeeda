/*
 * Represents one transaction line as a mutable object. Each property stores and returns its
 * private field unchanged, and the nine-argument constructor sets all of them at once.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// DC_TRANSInfo:实体类
	/// </summary>
	public class DC_TRANSInfo
	{
		#region Model
		private int dC_TRANS_ID;
		private int dC_ID;
		private DateTime dC_TRANS_DATE;
		private string dC;
		/// <summary>
		/// AMOUNT is a double, so sums and comparisons on it follow binary floating-point rounding
		/// rather than exact decimal values.
		/// </summary>
		private double aMOUNT;
		private int aR_ID;
		private string eNTERED_BY;
		private DateTime uPDATE_DATE;
		private string cOMMENT;
		public int DC_TRANS_ID
		{
			set{ dC_TRANS_ID=value;}
			get{return dC_TRANS_ID;}
		}
		public int DC_ID
		{
			set{ dC_ID=value;}
			get{return dC_ID;}
		}
		public DateTime DC_TRANS_DATE
		{
			set{ dC_TRANS_DATE=value;}
			get{return dC_TRANS_DATE;}
		}
		public string DC
		{
			set{ dC=value;}
			get{return dC;}
		}
		public double AMOUNT
		{
			set{ aMOUNT=value;}
			get{return aMOUNT;}
		}
		public int AR_ID
		{
			set{ aR_ID=value;}
			get{return aR_ID;}
		}
		public string ENTERED_BY
		{
			set{ eNTERED_BY=value;}
			get{return eNTERED_BY;}
		}
		public DateTime UPDATE_DATE
		{
			set{ uPDATE_DATE=value;}
			get{return uPDATE_DATE;}
		}
		public string COMMENT
		{
			set{ cOMMENT=value;}
			get{return cOMMENT;}
		}
		#endregion Model

		#region constructor
		/// <summary>
		/// Leaves the ids and AMOUNT at 0, the strings null and both dates at DateTime.MinValue.
		/// </summary>
		public DC_TRANSInfo()
		{}
		/// <summary>
		/// Copies each argument into its field without checks. No link between DC, AMOUNT and the
		/// ids is enforced here.
		/// </summary>
		public DC_TRANSInfo(
			int dC_TRANS_ID,
			int dC_ID,
			DateTime dC_TRANS_DATE,
			string dC,
			double aMOUNT,
			int aR_ID,
			string eNTERED_BY,
			DateTime uPDATE_DATE,
			string cOMMENT)
		{
			this.dC_TRANS_ID=dC_TRANS_ID;
			this.dC_ID=dC_ID;
			this.dC_TRANS_DATE=dC_TRANS_DATE;
			this.dC=dC;
			this.aMOUNT=aMOUNT;
			this.aR_ID=aR_ID;
			this.eNTERED_BY=eNTERED_BY;
			this.uPDATE_DATE=uPDATE_DATE;
			this.cOMMENT=cOMMENT;
		}
		#endregion constructor
	}
}
