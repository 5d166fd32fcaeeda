/*
 * Holds one user row: an id, a start and end date, an update date and a comment, as plain get/set
 * properties. Dates left unset read as DateTime.MinValue, and nothing checks that the end follows
 * the start.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类USERS 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class USERSInfo
	{
		#region Model
		/// <summary>
		/// Backing fields, assigned only by the properties and the full constructor.
		/// </summary>
		private string uSER_ID;
		private DateTime sTART_DATE;
		private DateTime eND_DATE;
		private DateTime uPDATE_DATE;
		private string cOMMENT;
		public string USER_ID
		{
			set{ uSER_ID=value;}
			get{return uSER_ID;}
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

		#region 构造函数
		public USERSInfo()
		{
		}

		/// <summary>
		/// Copies the five arguments into the fields. The three adjacent DateTime parameters can be
		/// swapped without a compile error.
		/// </summary>
		public USERSInfo(
			string uSER_ID,
			DateTime sTART_DATE,
			DateTime eND_DATE,
			DateTime uPDATE_DATE,
			string cOMMENT
		)
		{
			this.uSER_ID = uSER_ID;
			this.sTART_DATE = sTART_DATE;
			this.eND_DATE = eND_DATE;
			this.uPDATE_DATE = uPDATE_DATE;
			this.cOMMENT = cOMMENT;
		}
		#endregion 构造函数

	}
}
