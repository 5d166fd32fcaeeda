/*
 * Holds a price record as plain properties, with SPECIAL_PRICE and RETAIL_PRICE side by side and
 * no rule linking them. SIZE, UPC_CODE and UNIT are the only members with field initializers. An
 * object built with the empty constructor therefore reads empty strings for SIZE and UPC_CODE and
 * "EACH" for UNIT, while the other strings stay null. The thirteen-argument constructor replaces
 * all three with whatever is passed.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	public class CUSTOMER_PRICEInfo
	{
        #region Constructor

        /// <summary>
        /// Initializers run before either constructor body. The full constructor then overwrites
        /// these, so passing null for SIZE, UPC_CODE or UNIT leaves null rather than the defaults.
        /// </summary>
        private string _size = "";
        private string _upc_code = "";
        private string _unit = "EACH";

        public CUSTOMER_PRICEInfo()
        {
        }
        /// <summary>
        /// The argument order differs from the field order below: SIZE, UPC_CODE and UNIT follow
        /// SKU here, so positional callers must match this list.
        /// </summary>
        public CUSTOMER_PRICEInfo(
            string COMPANY_ID, 
            int SUB_ID, 
            string SKU,
            string SIZE, 
            string UPC_CODE,
            string UNIT,
            double SPECIAL_PRICE,
            double RETAIL_PRICE,
            string APPROVED_BY, 
            DateTime START_DATE, 
            DateTime END_DATE, 
            DateTime UPDATE_DATE, 
            string USER_ID)
        {
            this.COMPANY_ID = COMPANY_ID;
            this.SUB_ID = SUB_ID;
            this.SKU = SKU;
            this.SIZE = SIZE;
            this.UPC_CODE = UPC_CODE;
            this.UNIT = UNIT;
            this.SPECIAL_PRICE = SPECIAL_PRICE;
            this.RETAIL_PRICE = RETAIL_PRICE;
            this.APPROVED_BY = APPROVED_BY; 
            this.START_DATE = START_DATE; 
            this.END_DATE = END_DATE; 
            this.UPDATE_DATE = UPDATE_DATE; 
            this.USER_ID = USER_ID; 
        }

		#endregion

		#region Model
		private string _company_id;
		private int _sub_id;
		private string _sku;
		private double _special_price;
		private double _retail_price;
		private string _approved_by;
		private DateTime _start_date;
		private DateTime _end_date;
		private DateTime _update_date;
		private string _user_id;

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
		public string SKU
		{
			set{ _sku=value;}
			get{return _sku;}
		}
        public string SIZE
        {
            set { _size = value; }
            get { return _size; }
        }
        public string UPC_CODE
        {
            set { _upc_code = value; }
            get { return _upc_code; }
        }
        public string UNIT
        {
            set { _unit = value; }
            get { return _unit; }
        }
		public double SPECIAL_PRICE
		{
			set{ _special_price=value;}
			get{return _special_price;}
		}
		public double RETAIL_PRICE
		{
			set{ _retail_price=value;}
			get{return _retail_price;}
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
