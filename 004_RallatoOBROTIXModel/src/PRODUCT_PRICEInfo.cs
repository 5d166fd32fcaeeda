/*
 * Holds one price entry as plain properties: a SKU with size and color codes and values, a UNIT, a
 * UNIT_PRICE and a QUANTITY, plus approval, validity dates and update details. The
 * thirteen-argument constructor assigns every property. The empty one leaves strings null, numbers
 * at 0 and dates at DateTime.MinValue. No value is checked or computed, so no total is derived
 * from UNIT_PRICE and QUANTITY.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	public class PRODUCT_PRICEInfo
	{
		#region Constructor

		public PRODUCT_PRICEInfo()
		{
		}
		/// <summary>
		/// SIZE_TYPE_CODE, SIZE, COLOR_TYPE_CODE, COLOR and UNIT are five consecutive string
		/// parameters. Their order at a call site must match this list exactly, because a swap
		/// still compiles.
		/// </summary>
		public  PRODUCT_PRICEInfo(
			string SKU, 
			string SIZE_TYPE_CODE, 
			string SIZE, 
			string COLOR_TYPE_CODE, 
			string COLOR, 
			string UNIT, 
			double UNIT_PRICE, 
			int QUANTITY, 
			string APPROVED_BY, 
			DateTime START_DATE, 
			DateTime END_DATE, 
			DateTime UPDATE_DATE, 
			string USER_ID)
		{
			this.SKU = SKU; 
			this.SIZE_TYPE_CODE = SIZE_TYPE_CODE; 
			this.SIZE = SIZE; 
			this.COLOR_TYPE_CODE = COLOR_TYPE_CODE; 
			this.COLOR = COLOR; 
			this.UNIT = UNIT; 
			this.UNIT_PRICE = UNIT_PRICE; 
			this.QUANTITY = QUANTITY; 
			this.APPROVED_BY = APPROVED_BY; 
			this.START_DATE = START_DATE; 
			this.END_DATE = END_DATE; 
			this.UPDATE_DATE = UPDATE_DATE; 
			this.USER_ID = USER_ID; 
		}

		#endregion

		#region Model
		private string _sku;
		private string _size_type_code;
		private string _size;
		private string _color_type_code;
		private string _color;
		/// <summary>
		/// This has no default, unlike CUSTOMER_PRICEInfo, where UNIT starts as "EACH".
		/// </summary>
		private string _unit;
		private double _unit_price;
		private int _quantity;
		private string _approved_by;
		private DateTime _start_date;
		private DateTime _end_date;
		private DateTime _update_date;
		private string _user_id;

		public string SKU
		{
			set{ _sku=value;}
			get{return _sku;}
		}
		public string SIZE_TYPE_CODE
		{
			set{ _size_type_code=value;}
			get{return _size_type_code;}
		}
		public string SIZE
		{
			set{ _size=value;}
			get{return _size;}
		}
		public string COLOR_TYPE_CODE
		{
			set{ _color_type_code=value;}
			get{return _color_type_code;}
		}
		public string COLOR
		{
			set{ _color=value;}
			get{return _color;}
		}
		public string UNIT
		{
			set{ _unit=value;}
			get{return _unit;}
		}
		public double UNIT_PRICE
		{
			set{ _unit_price=value;}
			get{return _unit_price;}
		}
		public int QUANTITY
		{
			set{ _quantity=value;}
			get{return _quantity;}
		}
		public string APPROVED_BY
		{
			set{ _approved_by=value;}
			get{return _approved_by;}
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
		#endregion Model

	}
}
