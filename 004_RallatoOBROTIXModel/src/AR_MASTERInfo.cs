/*
 * Holds one record's values as plain get/set properties, with no checks or derived values. A
 * caller either fills every stored column at once through the fourteen-argument constructor, or
 * starts from the empty constructor and sets properties one by one. Anything left unset keeps its
 * type default: 0 for numbers, null for strings and DateTime.MinValue for dates. ThisTimePaid is
 * not among the constructor's arguments and is set only through its property.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	public class AR_MASTERInfo
	{
		#region Constructor

		public AR_MASTERInfo()
		{
		}
		/// <summary>
		/// Each argument goes through its property setter, which stores it unchanged. Nothing ties
		/// BALANCE to ORIGINAL_AMOUNT or puts AR_DATE, DUE_DATE and CLOSE_DATE in any order, so no
		/// relation between them is enforced here.
		/// </summary>
		public  AR_MASTERInfo(
			int AR_ID, 
			int INVOICE_ID, 
			int ACCOUNTING_PERIOD, 
			string COMPANY_ID, 
			int SUB_ID, 
			DateTime AR_DATE, 
			DateTime LAST_ACTIVE_DATE, 
			DateTime CLOSE_DATE, 
			DateTime DUE_DATE, 
			double ORIGINAL_AMOUNT, 
			double BALANCE, 
			string AR_TYPE, 
			DateTime UPDATE_DATE, 
			string COMMENT)
		{
			this.AR_ID = AR_ID; 
			this.INVOICE_ID = INVOICE_ID; 
			this.ACCOUNTING_PERIOD = ACCOUNTING_PERIOD; 
			this.COMPANY_ID = COMPANY_ID; 
			this.SUB_ID = SUB_ID; 
			this.AR_DATE = AR_DATE; 
			this.LAST_ACTIVE_DATE = LAST_ACTIVE_DATE; 
			this.CLOSE_DATE = CLOSE_DATE; 
			this.DUE_DATE = DUE_DATE; 
			this.ORIGINAL_AMOUNT = ORIGINAL_AMOUNT; 
			this.BALANCE = BALANCE; 
			this.AR_TYPE = AR_TYPE; 
			this.UPDATE_DATE = UPDATE_DATE; 
			this.COMMENT = COMMENT; 
		}

		#endregion

		#region Model
		/// <summary>
		/// These backing fields hold their type defaults after the empty constructor until the
		/// matching property is set.
		/// </summary>
		private int _ar_id;
		private int _invoice_id;
		private int _accounting_period;
		private string _company_id;
		private int _sub_id;
		private DateTime _ar_date;
		private DateTime _last_active_date;
		private DateTime _close_date;
		private DateTime _due_date;
		private double _original_amount;
		private double _balance;
		private string _ar_type;
		private DateTime _update_date;
		private string _comment;

		public int AR_ID
		{
			set{ _ar_id=value;}
			get{return _ar_id;}
		}
		public int INVOICE_ID
		{
			set{ _invoice_id=value;}
			get{return _invoice_id;}
		}
		public int ACCOUNTING_PERIOD
		{
			set{ _accounting_period=value;}
			get{return _accounting_period;}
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
		public DateTime AR_DATE
		{
			set{ _ar_date=value;}
			get{return _ar_date;}
		}
		public DateTime LAST_ACTIVE_DATE
		{
			set{ _last_active_date=value;}
			get{return _last_active_date;}
		}
		public DateTime CLOSE_DATE
		{
			set{ _close_date=value;}
			get{return _close_date;}
		}
		public DateTime DUE_DATE
		{
			set{ _due_date=value;}
			get{return _due_date;}
		}
		public double ORIGINAL_AMOUNT
		{
			set{ _original_amount=value;}
			get{return _original_amount;}
		}
		public double BALANCE
		{
			set{ _balance=value;}
			get{return _balance;}
		}
		public string AR_TYPE
		{
			set{ _ar_type=value;}
			get{return _ar_type;}
		}
		public DateTime UPDATE_DATE
		{
			set{ _update_date=value;}
			get{return _update_date;}
		}
		public string COMMENT
		{
			set{ _comment=value;}
			get{return _comment;}
		}

        /// <summary>
        /// 本次支付額
        /// </summary>
        public double ThisTimePaid
        {
            set { thisTimePaid = value; }
            get { return thisTimePaid; }
        }
        /// <summary>
        /// Neither constructor assigns this field, so it starts at 0.0 and holds only what a caller
        /// sets afterward.
        /// </summary>
        private double thisTimePaid;
		#endregion Model

	}
}
