/*
 * Holds one record's values as plain properties: an integer ID, PERSON_ID with COMPANY_ID and
 * SUB_ID, a COMMISSION_TYPE code, a start and end date, an update stamp, a user and a comment.
 * Values are stored exactly as given. A caller sets them all at once through the ten-argument
 * constructor, or one by one after the empty constructor.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	public class COVERED_COMPANYInfo
	{
		#region Constructor

		public COVERED_COMPANYInfo()
		{
		}
		/// <summary>
		/// The constructor assigns through the properties, so a later change to a setter also
		/// changes this path. No argument is checked.
		/// </summary>
		public  COVERED_COMPANYInfo(
			int ID, 
			string PERSON_ID, 
			string COMPANY_ID, 
			int SUB_ID, 
			string COMMISSION_TYPE, 
			DateTime START_DATE, 
			DateTime END_DATE, 
			DateTime UPDATE_DATE, 
			string USER_ID, 
			string COMMENT)
		{
			this.ID = ID; 
			this.PERSON_ID = PERSON_ID; 
			this.COMPANY_ID = COMPANY_ID; 
			this.SUB_ID = SUB_ID; 
			this.COMMISSION_TYPE = COMMISSION_TYPE; 
			this.START_DATE = START_DATE; 
			this.END_DATE = END_DATE; 
			this.UPDATE_DATE = UPDATE_DATE; 
			this.USER_ID = USER_ID; 
			this.COMMENT = COMMENT; 
		}

		#endregion

		#region Model
		/// <summary>
		/// The empty constructor leaves this at 0.
		/// </summary>
		private int _id;
		private string _person_id;
		private string _company_id;
		private int _sub_id;
		private string _commission_type;
		private DateTime _start_date;
		private DateTime _end_date;
		private DateTime _update_date;
		private string _user_id;
		private string _comment;

		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string PERSON_ID
		{
			set{ _person_id=value;}
			get{return _person_id;}
		}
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
		public string COMMISSION_TYPE
		{
			set{ _commission_type=value;}
			get{return _commission_type;}
		}
		public DateTime START_DATE
		{
			set{ _start_date=value;}
			get{return _start_date;}
		}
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
