/*
 * Holds one promotion record as a mutable object whose properties each wrap a private field with
 * no checks. It is filled either by setters after the empty constructor, or by the seven-argument
 * constructor.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// PROMOTIONInfo:实体类
	/// </summary>
	public class PROMOTIONInfo
	{
		#region Model
		private string pROMOTION;
		private string aPPROVED_BY;
		private DateTime sTART_DATE;
		/// <summary>
		/// No rule keeps END_DATE after START_DATE; both are stored exactly as given.
		/// </summary>
		private DateTime eND_DATE;
		private DateTime uPDATE_DATE;
		private string uSER_ID;
		private string cOMMENT;
		public string PROMOTION
		{
			set{ pROMOTION=value;}
			get{return pROMOTION;}
		}
		public string APPROVED_BY
		{
			set{ aPPROVED_BY=value;}
			get{return aPPROVED_BY;}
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
		public string COMMENT
		{
			set{ cOMMENT=value;}
			get{return cOMMENT;}
		}
		#endregion Model

		#region constructor
		/// <summary>
		/// Leaves the strings null and the three dates at DateTime.MinValue.
		/// </summary>
		public PROMOTIONInfo()
		{}
		/// <summary>
		/// Copies each argument to its field in order, without validation.
		/// </summary>
		public PROMOTIONInfo(
			string pROMOTION,
			string aPPROVED_BY,
			DateTime sTART_DATE,
			DateTime eND_DATE,
			DateTime uPDATE_DATE,
			string uSER_ID,
			string cOMMENT)
		{
			this.pROMOTION=pROMOTION;
			this.aPPROVED_BY=aPPROVED_BY;
			this.sTART_DATE=sTART_DATE;
			this.eND_DATE=eND_DATE;
			this.uPDATE_DATE=uPDATE_DATE;
			this.uSER_ID=uSER_ID;
			this.cOMMENT=cOMMENT;
		}
		#endregion constructor
	}
}
