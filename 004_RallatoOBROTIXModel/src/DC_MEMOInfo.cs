/*
 * Holds one debit/credit memo row for a company, optionally linked to an invoice by INVOICE_ID, as
 * plain get/set properties. The memo keeps a date, a type and number, an amount and a balance, who
 * approved and entered it, a completion date and a comment. Nothing in the class derives or checks
 * values, so BALANCE is not computed from AMOUNT or from any other field.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类DebitCreditMemo 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class DC_MEMOInfo
	{
		#region Model
		/// <summary>
		/// Backing fields, assigned only through their properties or the full constructor.
		/// </summary>
		private int dC_ID;
		private string cOMPANY_ID;
		private int sUB_ID;
		private DateTime dC_DATE;
		private int iNVOICE_ID;
		private string dC;
		private string dC_TYPE;
		private string dC_NUMBER;
		private double aMOUNT;
		private double bALANCE;
		private string aPPROVED_BY;
		private string eNTERED_BY;
		private DateTime cOMPLETE_DATE;
		private DateTime uPDATE_DATE;
		private string cOMMENT;
		/// <summary>
		/// auto_increment
		/// </summary>
		public int DC_ID
		{
			set{ dC_ID=value;}
			get{return dC_ID;}
		}
		public string COMPANY_ID
		{
			set{ cOMPANY_ID=value;}
			get{return cOMPANY_ID;}
		}
		public int SUB_ID
		{
			set{ sUB_ID=value;}
			get{return sUB_ID;}
		}
		public DateTime DC_DATE
		{
			set{ dC_DATE=value;}
			get{return dC_DATE;}
		}
		/// <summary>
		/// When never set, the value is 0, which is indistinguishable here from a real id of 0.
		/// </summary>
		public int INVOICE_ID
		{
			set{ iNVOICE_ID=value;}
			get{return iNVOICE_ID;}
		}
		public string DC
		{
			set{ dC=value;}
			get{return dC;}
		}
		public string DC_TYPE
		{
			set{ dC_TYPE=value;}
			get{return dC_TYPE;}
		}
		public string DC_NUMBER
		{
			set{ dC_NUMBER=value;}
			get{return dC_NUMBER;}
		}
		/// <summary>
		/// AMOUNT and BALANCE are binary doubles, so decimal sums may carry rounding error. For
		/// example, 0.1 + 0.2 does not equal exactly 0.3.
		/// </summary>
		public double AMOUNT
		{
			set{ aMOUNT=value;}
			get{return aMOUNT;}
		}
		public double BALANCE
		{
			set{ bALANCE=value;}
			get{return bALANCE;}
		}
		public string APPROVED_BY
		{
			set{ aPPROVED_BY=value;}
			get{return aPPROVED_BY;}
		}
		public string ENTERED_BY
		{
			set{ eNTERED_BY=value;}
			get{return eNTERED_BY;}
		}
		public DateTime COMPLETE_DATE
		{
			set{ cOMPLETE_DATE=value;}
			get{return cOMPLETE_DATE;}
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

		#region 构造函数
		public DC_MEMOInfo()
		{
		}

		/// <summary>
		/// Copies the fifteen arguments straight into the fields, with no checks on sign, dates or
		/// nulls.
		/// </summary>
		public DC_MEMOInfo(
			int dC_ID,
			string cOMPANY_ID,
			int sUB_ID,
			DateTime dC_DATE,
			int iNVOICE_ID,
			string dC,
			string dC_TYPE,
			string dC_NUMBER,
			double aMOUNT,
			double bALANCE,
			string aPPROVED_BY,
			string eNTERED_BY,
			DateTime cOMPLETE_DATE,
			DateTime uPDATE_DATE,
			string cOMMENT
		)
		{
			this.dC_ID = dC_ID;
			this.cOMPANY_ID = cOMPANY_ID;
			this.sUB_ID = sUB_ID;
			this.dC_DATE = dC_DATE;
			this.iNVOICE_ID = iNVOICE_ID;
			this.dC = dC;
			this.dC_TYPE = dC_TYPE;
			this.dC_NUMBER = dC_NUMBER;
			this.aMOUNT = aMOUNT;
			this.bALANCE = bALANCE;
			this.aPPROVED_BY = aPPROVED_BY;
			this.eNTERED_BY = eNTERED_BY;
			this.cOMPLETE_DATE = cOMPLETE_DATE;
			this.uPDATE_DATE = uPDATE_DATE;
			this.cOMMENT = cOMMENT;
		}
		#endregion 构造函数

	}
}
