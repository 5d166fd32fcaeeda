/*
 * Holds one company row, keyed by COMPANY_ID with SUB_ID, as plain get/set properties over private
 * fields. The record covers name, group, tax ids, classification codes, staff count, flags, active
 * period, audit fields, website, comment and carrier. It is filled through the setters or through
 * the full constructor, and nothing is validated or derived. Flags such as ACTIVE and REVIEW are
 * free-form strings, so their meaning depends only on what callers store.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类COMPANY 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class COMPANYInfo
	{
		#region Model
		/// <summary>
		/// Backing fields; each one is touched only by its property and the full constructor.
		/// </summary>
		private string cOMPANY_ID;
		private int sUB_ID;
		private string nAME;
		private string gROUP_ID;
		private string sTATE_TAX_ID;
		private string fEDERAL_TAX_ID;
		private string tERRITORY;
		private string cOMPANY_TYPE;
		private string iNDUSTRY_TYPE;
		private int nUMBER_OF_EMPLOYEE;
		private string sHIP_BLOCK;
		private string rEVIEW;
		private string aCTIVE;
		private DateTime sTART_DATE;
		private DateTime eND_DATE;
		private DateTime uPDATE_DATE;
		private string uSER_ID;
		private string wEBSITE;
		private string cOMMENT;
		private string cARRIER;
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
		public string NAME
		{
			set{ nAME=value;}
			get{return nAME;}
		}
		public string GROUP_ID
		{
			set{ gROUP_ID=value;}
			get{return gROUP_ID;}
		}
		public string STATE_TAX_ID
		{
			set{ sTATE_TAX_ID=value;}
			get{return sTATE_TAX_ID;}
		}
		public string FEDERAL_TAX_ID
		{
			set{ fEDERAL_TAX_ID=value;}
			get{return fEDERAL_TAX_ID;}
		}
		public string TERRITORY
		{
			set{ tERRITORY=value;}
			get{return tERRITORY;}
		}
		public string COMPANY_TYPE
		{
			set{ cOMPANY_TYPE=value;}
			get{return cOMPANY_TYPE;}
		}
		public string INDUSTRY_TYPE
		{
			set{ iNDUSTRY_TYPE=value;}
			get{return iNDUSTRY_TYPE;}
		}
		/// <summary>
		/// A plain int with no range check, so a negative or zero count is stored as given.
		/// </summary>
		public int NUMBER_OF_EMPLOYEE
		{
			set{ nUMBER_OF_EMPLOYEE=value;}
			get{return nUMBER_OF_EMPLOYEE;}
		}
		public string SHIP_BLOCK
		{
			set{ sHIP_BLOCK=value;}
			get{return sHIP_BLOCK;}
		}
		/// <summary>
		/// 检查公司所有的表格问题。状态:1.OK,2.Caution 3.Important.Y/N
		/// </summary>
		public string REVIEW
		{
			set{ rEVIEW=value;}
			get{return rEVIEW;}
		}
		/// <summary>
		/// Stored as a string rather than a bool, so callers must agree on its values; any string,
		/// including null, is accepted.
		/// </summary>
		public string ACTIVE
		{
			set{ aCTIVE=value;}
			get{return aCTIVE;}
		}
		/// <summary>
		/// START_DATE and END_DATE are independent. Nothing enforces that END_DATE follows
		/// START_DATE, and either one is DateTime.MinValue when it was never set.
		/// </summary>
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
		public string WEBSITE
		{
			set{ wEBSITE=value;}
			get{return wEBSITE;}
		}
		public string COMMENT
		{
			set{ cOMMENT=value;}
			get{return cOMMENT;}
		}
		public string CARRIER
		{
			set{ cARRIER=value;}
			get{return cARRIER;}
		}
		#endregion Model

		#region 构造函数
		/// <summary>
		/// Leaves strings null, ints 0 and dates at DateTime.MinValue.
		/// </summary>
		public COMPANYInfo()
		{
		}

		/// <summary>
		/// Assigns all twenty fields in declaration order. Long runs of string parameters mean a
		/// misordered call compiles and swaps values, for example the state and federal tax ids.
		/// </summary>
		public COMPANYInfo(
			string cOMPANY_ID,
			int sUB_ID,
			string nAME,
			string gROUP_ID,
			string sTATE_TAX_ID,
			string fEDERAL_TAX_ID,
			string tERRITORY,
			string cOMPANY_TYPE,
			string iNDUSTRY_TYPE,
			int nUMBER_OF_EMPLOYEE,
			string sHIP_BLOCK,
			string rEVIEW,
			string aCTIVE,
			DateTime sTART_DATE,
			DateTime eND_DATE,
			DateTime uPDATE_DATE,
			string uSER_ID,
			string wEBSITE,
			string cOMMENT,
			string cARRIER
		)
		{
			this.cOMPANY_ID = cOMPANY_ID;
			this.sUB_ID = sUB_ID;
			this.nAME = nAME;
			this.gROUP_ID = gROUP_ID;
			this.sTATE_TAX_ID = sTATE_TAX_ID;
			this.fEDERAL_TAX_ID = fEDERAL_TAX_ID;
			this.tERRITORY = tERRITORY;
			this.cOMPANY_TYPE = cOMPANY_TYPE;
			this.iNDUSTRY_TYPE = iNDUSTRY_TYPE;
			this.nUMBER_OF_EMPLOYEE = nUMBER_OF_EMPLOYEE;
			this.sHIP_BLOCK = sHIP_BLOCK;
			this.rEVIEW = rEVIEW;
			this.aCTIVE = aCTIVE;
			this.sTART_DATE = sTART_DATE;
			this.eND_DATE = eND_DATE;
			this.uPDATE_DATE = uPDATE_DATE;
			this.uSER_ID = uSER_ID;
			this.wEBSITE = wEBSITE;
			this.cOMMENT = cOMMENT;
			this.cARRIER = cARRIER;
		}
		#endregion 构造函数

	}
}
