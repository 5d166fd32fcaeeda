/*
 * Holds a USER_ID and FUNCTION_ID pair, with a start date, an end date and a comment, as plain
 * properties. Values are stored unchanged with no check that START_DATE precedes END_DATE. After
 * the empty constructor the strings are null and both dates are DateTime.MinValue.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	public class USER_LINEInfo
	{
		#region Constructor

		public USER_LINEInfo()
		{
		}
		public  USER_LINEInfo(
			string USER_ID, 
			string FUNCTION_ID, 
			DateTime START_DATE, 
			DateTime END_DATE, 
			string COMMENT)
		{
			this.USER_ID = USER_ID; 
			this.FUNCTION_ID = FUNCTION_ID; 
			this.START_DATE = START_DATE; 
			this.END_DATE = END_DATE; 
			this.COMMENT = COMMENT; 
		}

		#endregion

		#region Model
		private string _user_id;
		private string _function_id;
		private DateTime _start_date;
		private DateTime _end_date;
		private string _comment;

		public string USER_ID
		{
			set{ _user_id=value;}
			get{return _user_id;}
		}
		public string FUNCTION_ID
		{
			set{ _function_id=value;}
			get{return _function_id;}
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
		public string COMMENT
		{
			set{ _comment=value;}
			get{return _comment;}
		}
		#endregion Model

	}
}
