/*
 * Carries one set of contact values as plain properties with no validation. The nine-argument
 * constructor copies every value through the setters. The empty one leaves the strings null,
 * SUB_ID at 0 and the three dates at DateTime.MinValue until they are set.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	public class CONTACTInfo
	{
		#region Constructor

		public CONTACTInfo()
		{
		}
		/// <summary>
		/// Nothing here checks that START_DATE precedes END_DATE or that the identifier strings are
		/// non-empty; values are stored exactly as passed.
		/// </summary>
		public  CONTACTInfo(
			string COMPANY_ID, 
			int SUB_ID, 
			string PERSON_ID, 
			string CONTACT_TYPE, 
			DateTime START_DATE, 
			DateTime END_DATE, 
			DateTime UPDATE_DATE, 
			string USER_ID, 
			string COMMENT)
		{
			this.COMPANY_ID = COMPANY_ID; 
			this.SUB_ID = SUB_ID; 
			this.PERSON_ID = PERSON_ID; 
			this.CONTACT_TYPE = CONTACT_TYPE; 
			this.START_DATE = START_DATE; 
			this.END_DATE = END_DATE; 
			this.UPDATE_DATE = UPDATE_DATE; 
			this.USER_ID = USER_ID; 
			this.COMMENT = COMMENT; 
		}

		#endregion

		#region Model
		private string _company_id;
		private int _sub_id;
		private string _person_id;
		private string _contact_type;
		private DateTime _start_date;
		private DateTime _end_date;
		private DateTime _update_date;
		private string _user_id;
		private string _comment;

		public string COMPANY_ID
		{
			set{ _company_id=value;}
			get{return _company_id;}
		}
		public int SUB_ID
		{
			set{ _sub_id=value;}
			get{return _sub_id;}
		}
		public string PERSON_ID
		{
			set{ _person_id=value;}
			get{return _person_id;}
		}
		public string CONTACT_TYPE
		{
			set{ _contact_type=value;}
			get{return _contact_type;}
		}
		public DateTime START_DATE
		{
			set{ _start_date=value;}
			get{return _start_date;}
		}
		/// <summary>
		/// DateTime cannot be null, so an unset end date reads as DateTime.MinValue rather than as
		/// a missing value.
		/// </summary>
		public DateTime END_DATE
		{
			set{ _end_date=value;}
			get{return _end_date;}
		}
		public DateTime UPDATE_DATE
		{
			set{ _update_date=value;}
			get{return _update_date;}
		}
		public string USER_ID
		{
			set{ _user_id=value;}
			get{return _user_id;}
		}
		public string COMMENT
		{
			set{ _comment=value;}
			get{return _comment;}
		}
		#endregion Model

	}
}
