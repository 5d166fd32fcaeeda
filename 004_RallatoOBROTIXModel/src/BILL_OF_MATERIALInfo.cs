/*
 * Holds one row of bill-of-material data as a mutable object. Each public property reads and
 * writes its own private field, and nothing ties the fields together or checks them. Callers
 * either fill an instance through the eleven-argument constructor, or create it empty and set
 * properties one by one. Both paths end in the same field state.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// BILL_OF_MATERIALInfo:实体类
	/// </summary>
	public class BILL_OF_MATERIALInfo
	{
        #region constructor
		/// <summary>
		/// Leaves the strings null, both ints at 0 and the three DateTime fields at
		/// DateTime.MinValue, because DateTime here is not nullable.
		/// </summary>
		public BILL_OF_MATERIALInfo()
		{}
		/// <summary>
		/// Copies the arguments straight into the fields with no checks. The first five parameters
		/// are all strings and the two ints sit side by side, so swapped arguments still compile
		/// and land in the wrong fields.
		/// </summary>
		public BILL_OF_MATERIALInfo(
			string sKU,
			string oUT_SKU,
			string oUT_SKU_TYPE,
			string iN_SKU,
			string iN_SKU_TYPE,
			int iN_SKU_UNIT,
			int iN_SKU_QTY,
			DateTime sTART_DATE,
			DateTime eND_DATE,
			DateTime uPDATE_DATE,
			string cOMMENT)
		{
			this.sKU=sKU;
			this.oUT_SKU=oUT_SKU;
			this.oUT_SKU_TYPE=oUT_SKU_TYPE;
			this.iN_SKU=iN_SKU;
			this.iN_SKU_TYPE=iN_SKU_TYPE;
			this.iN_SKU_UNIT=iN_SKU_UNIT;
			this.iN_SKU_QTY=iN_SKU_QTY;
			this.sTART_DATE=sTART_DATE;
			this.eND_DATE=eND_DATE;
			this.uPDATE_DATE=uPDATE_DATE;
			this.cOMMENT=cOMMENT;
		}
		#endregion constructor

		#region Model
		private string sKU;
		private string oUT_SKU;
		private string oUT_SKU_TYPE;
		private string iN_SKU;
		private string iN_SKU_TYPE;
		private int iN_SKU_UNIT;
		private int iN_SKU_QTY;
		private DateTime sTART_DATE;
		private DateTime eND_DATE;
		private DateTime uPDATE_DATE;
		private string cOMMENT;
		public string SKU
		{
			set{ sKU=value;}
			get{return sKU;}
		}
		public string OUT_SKU
		{
			set{ oUT_SKU=value;}
			get{return oUT_SKU;}
		}
		public string OUT_SKU_TYPE
		{
			set{ oUT_SKU_TYPE=value;}
			get{return oUT_SKU_TYPE;}
		}
		public string IN_SKU
		{
			set{ iN_SKU=value;}
			get{return iN_SKU;}
		}
		public string IN_SKU_TYPE
		{
			set{ iN_SKU_TYPE=value;}
			get{return iN_SKU_TYPE;}
		}
		public int IN_SKU_UNIT
		{
			set{ iN_SKU_UNIT=value;}
			get{return iN_SKU_UNIT;}
		}
		public int IN_SKU_QTY
		{
			set{ iN_SKU_QTY=value;}
			get{return iN_SKU_QTY;}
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
		public string COMMENT
		{
			set{ cOMMENT=value;}
			get{return cOMMENT;}
		}
		#endregion Model

	}
}
