/*
 * Carries one card record as a plain mutable object. Each property wraps one private field with no
 * validation or formatting. An instance is built either empty and then filled by setters, or in
 * one step through the thirteen-argument constructor.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// CREDIT_CARDInfo:实体类
	/// </summary>
	public class CREDIT_CARDInfo
	{
		#region Model
		private string cOMPANY_ID;
		private int sUB_ID;
		private string cARD_TYPE;
		private string nAME;
		private string cARD_NUMBER;
		/// <summary>
		/// Month and year are separate ints with no range check. Any int is stored as given,
		/// including 0 on an instance built by the empty constructor.
		/// </summary>
		private int eXPIRATION_MONTH;
		private int eXPIRATION_YEAR;
		/// <summary>
		/// Kept as a string, so the value stays character for character as supplied, including any
		/// leading zeros.
		/// </summary>
		private string sECURITY_CODE;
		private string gOOD;
		private DateTime sTART_DATE;
		private DateTime eND_DATE;
		private DateTime uPDATE_DATE;
		private string uSER_ID;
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
		public string CARD_TYPE
		{
			set{ cARD_TYPE=value;}
			get{return cARD_TYPE;}
		}
		public string NAME
		{
			set{ nAME=value;}
			get{return nAME;}
		}
		public string CARD_NUMBER
		{
			set{ cARD_NUMBER=value;}
			get{return cARD_NUMBER;}
		}
		public int EXPIRATION_MONTH
		{
			set{ eXPIRATION_MONTH=value;}
			get{return eXPIRATION_MONTH;}
		}
		public int EXPIRATION_YEAR
		{
			set{ eXPIRATION_YEAR=value;}
			get{return eXPIRATION_YEAR;}
		}
		public string SECURITY_CODE
		{
			set{ sECURITY_CODE=value;}
			get{return sECURITY_CODE;}
		}
		public string GOOD
		{
			set{ gOOD=value;}
			get{return gOOD;}
		}
		public DateTime START_DATE
		{
			set{ sTART_DATE=value;}
			get{return sTART_DATE;}
		}
		public DateTime END_DATE
		{
			set{ eND_DATE=value;}
			get{return eND_DATE;}
		}
		public DateTime UPDATE_DATE
		{
			set{ uPDATE_DATE=value;}
			get{return uPDATE_DATE;}
		}
		public string USER_ID
		{
			set{ uSER_ID=value;}
			get{return uSER_ID;}
		}
		#endregion Model

		#region constructor
		/// <summary>
		/// Leaves the strings null, SUB_ID and both expiration parts at 0, and the three DateTime
		/// fields at DateTime.MinValue.
		/// </summary>
		public CREDIT_CARDInfo()
		{}
		/// <summary>
		/// Assigns every argument to its field in declaration order. Several string parameters run
		/// in sequence, so the call must match this order exactly.
		/// </summary>
		public CREDIT_CARDInfo(
			string cOMPANY_ID,
			int sUB_ID,
			string cARD_TYPE,
			string nAME,
			string cARD_NUMBER,
			int eXPIRATION_MONTH,
			int eXPIRATION_YEAR,
			string sECURITY_CODE,
			string gOOD,
			DateTime sTART_DATE,
			DateTime eND_DATE,
			DateTime uPDATE_DATE,
			string uSER_ID)
		{
			this.cOMPANY_ID=cOMPANY_ID;
			this.sUB_ID=sUB_ID;
			this.cARD_TYPE=cARD_TYPE;
			this.nAME=nAME;
			this.cARD_NUMBER=cARD_NUMBER;
			this.eXPIRATION_MONTH=eXPIRATION_MONTH;
			this.eXPIRATION_YEAR=eXPIRATION_YEAR;
			this.sECURITY_CODE=sECURITY_CODE;
			this.gOOD=gOOD;
			this.sTART_DATE=sTART_DATE;
			this.eND_DATE=eND_DATE;
			this.uPDATE_DATE=uPDATE_DATE;
			this.uSER_ID=uSER_ID;
		}
		#endregion constructor
	}
}
