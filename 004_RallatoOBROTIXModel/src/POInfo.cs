/*
 * Carries one order record as plain properties: identifiers, dates for order, ship, cancel,
 * completion and update, quantity, amount, freight, paid amount, and several string codes. The
 * nineteen-argument constructor sets every property in one call; the empty constructor leaves each
 * at its type default for callers to fill. No property derives or checks a value. PAID_AMOUNT is
 * not compared with AMOUNT or FREIGHT, and STATUS, PRIORITY and DROPSHIP accept any string.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	public class POInfo
	{
		#region Constructor

		public POInfo()
		{
		}
		/// <summary>
		/// Arguments are stored in the order listed, through the matching setters. Several adjacent
		/// parameters share a type, such as the three dates after SUB_ID or AMOUNT and FREIGHT, so
		/// swapping them at a call site compiles without error.
		/// </summary>
		public  POInfo(
			string PO_ID, 
			string COMPANY_ID, 
			int SUB_ID, 
			DateTime ORDER_DATE, 
			DateTime SHIP_DATE, 
			DateTime CANCEL_DATE, 
			int QUANTITY, 
			double AMOUNT, 
			double FREIGHT, 
			string CARRIER, 
			string TERM, 
			double PAID_AMOUNT, 
			string PRIORITY, 
			string DROPSHIP, 
			string STATUS, 
			string PO_BY, 
			DateTime COMPLETE_DATE, 
			DateTime UPDATE_DATE, 
			string INSTRUCTION)
		{
			this.PO_ID = PO_ID; 
			this.COMPANY_ID = COMPANY_ID; 
			this.SUB_ID = SUB_ID; 
			this.ORDER_DATE = ORDER_DATE; 
			this.SHIP_DATE = SHIP_DATE; 
			this.CANCEL_DATE = CANCEL_DATE; 
			this.QUANTITY = QUANTITY; 
			this.AMOUNT = AMOUNT; 
			this.FREIGHT = FREIGHT; 
			this.CARRIER = CARRIER; 
			this.TERM = TERM; 
			this.PAID_AMOUNT = PAID_AMOUNT; 
			this.PRIORITY = PRIORITY; 
			this.DROPSHIP = DROPSHIP; 
			this.STATUS = STATUS; 
			this.PO_BY = PO_BY; 
			this.COMPLETE_DATE = COMPLETE_DATE; 
			this.UPDATE_DATE = UPDATE_DATE; 
			this.INSTRUCTION = INSTRUCTION; 
		}

		#endregion

		#region Model
		/// <summary>
		/// PO_ID is a string key here, unlike the integer AR_ID of AR_MASTERInfo, so it is null
		/// until set.
		/// </summary>
		private string _po_id;
		private string _company_id;
		private int _sub_id;
		private DateTime _order_date;
		private DateTime _ship_date;
		private DateTime _cancel_date;
		private int _quantity;
		private double _amount;
		private double _freight;
		private string _carrier;
		private string _term;
		private double _paid_amount;
		private string _priority;
		private string _dropship;
		private string _status;
		private string _po_by;
		private DateTime _complete_date;
		private DateTime _update_date;
		private string _instruction;

		public string PO_ID
		{
			set{ _po_id=value;}
			get{return _po_id;}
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
		public DateTime ORDER_DATE
		{
			set{ _order_date=value;}
			get{return _order_date;}
		}
		public DateTime SHIP_DATE
		{
			set{ _ship_date=value;}
			get{return _ship_date;}
		}
		public DateTime CANCEL_DATE
		{
			set{ _cancel_date=value;}
			get{return _cancel_date;}
		}
		public int QUANTITY
		{
			set{ _quantity=value;}
			get{return _quantity;}
		}
		public double AMOUNT
		{
			set{ _amount=value;}
			get{return _amount;}
		}
		public double FREIGHT
		{
			set{ _freight=value;}
			get{return _freight;}
		}
		public string CARRIER
		{
			set{ _carrier=value;}
			get{return _carrier;}
		}
		public string TERM
		{
			set{ _term=value;}
			get{return _term;}
		}
		public double PAID_AMOUNT
		{
			set{ _paid_amount=value;}
			get{return _paid_amount;}
		}
		public string PRIORITY
		{
			set{ _priority=value;}
			get{return _priority;}
		}
		public string DROPSHIP
		{
			set{ _dropship=value;}
			get{return _dropship;}
		}
		public string STATUS
		{
			set{ _status=value;}
			get{return _status;}
		}
		public string PO_BY
		{
			set{ _po_by=value;}
			get{return _po_by;}
		}
		/// <summary>
		/// With the empty constructor, COMPLETE_DATE reads as DateTime.MinValue, the same as every
		/// other unset date.
		/// </summary>
		public DateTime COMPLETE_DATE
		{
			set{ _complete_date=value;}
			get{return _complete_date;}
		}
		public DateTime UPDATE_DATE
		{
			set{ _update_date=value;}
			get{return _update_date;}
		}
		public string INSTRUCTION
		{
			set{ _instruction=value;}
			get{return _instruction;}
		}
		#endregion Model

	}
}
