/*
 * Carries one inventory record for a SKU as a mutable object. Every property reads and writes its
 * own private field directly, so no quantity is derived from another and no date is checked
 * against another. Instances come either from the empty constructor followed by setters, or from
 * the twenty-two-argument constructor; both paths end in the same state.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// PRODUCT_INVENTORYInfo:实体类
	/// </summary>
	public class PRODUCT_INVENTORYInfo
	{
		#region Model
		private string sKU;
		private string wAREHOUSE;
		/// <summary>
		/// SELLABLE is a string, so its meaning depends entirely on the text callers store.
		/// </summary>
		private string sELLABLE;
		private string lOCATION;
		private string sIZE;
		private string cOLOR;
		private string uNIT;
		/// <summary>
		/// Nothing here relates the seven quantities to each other. For example, setting
		/// QTY_ON_HAND from 10 to 7 leaves QTY_AVAILABLE at whatever it held, so callers must keep
		/// them in step themselves.
		/// </summary>
		private int qTY_ON_HAND;
		private int qTY_AVAILABLE;
		private int qTY_ON_ORDER;
		private int yTD_RECV_QTY;
		private int yTD_SOLD_QTY;
		/// <summary>
		/// REORDER_POINT and REORDER_QTY are only stored; no comparison against stock levels
		/// happens in this class.
		/// </summary>
		private int rEORDER_POINT;
		private int rEORDER_QTY;
		private string bUY_UNIT;
		/// <summary>
		/// The three last-activity dates are non-nullable, so an unset one reads as
		/// DateTime.MinValue rather than null.
		/// </summary>
		private DateTime lAST_RECEIVED_DATE;
		private DateTime lAST_ORDERED_DATE;
		private DateTime lAST_SOLD_DATE;
		private DateTime sTART_DATE;
		private DateTime eND_DATE;
		private DateTime uPDATE_DATE;
		private string cOMMENT;
		public string SKU
		{
			set{ sKU=value;}
			get{return sKU;}
		}
		public string WAREHOUSE
		{
			set{ wAREHOUSE=value;}
			get{return wAREHOUSE;}
		}
		public string SELLABLE
		{
			set{ sELLABLE=value;}
			get{return sELLABLE;}
		}
		public string LOCATION
		{
			set{ lOCATION=value;}
			get{return lOCATION;}
		}
		public string SIZE
		{
			set{ sIZE=value;}
			get{return sIZE;}
		}
		public string COLOR
		{
			set{ cOLOR=value;}
			get{return cOLOR;}
		}
		public string UNIT
		{
			set{ uNIT=value;}
			get{return uNIT;}
		}
		public int QTY_ON_HAND
		{
			set{ qTY_ON_HAND=value;}
			get{return qTY_ON_HAND;}
		}
		public int QTY_AVAILABLE
		{
			set{ qTY_AVAILABLE=value;}
			get{return qTY_AVAILABLE;}
		}
		public int QTY_ON_ORDER
		{
			set{ qTY_ON_ORDER=value;}
			get{return qTY_ON_ORDER;}
		}
		public int YTD_RECV_QTY
		{
			set{ yTD_RECV_QTY=value;}
			get{return yTD_RECV_QTY;}
		}
		public int YTD_SOLD_QTY
		{
			set{ yTD_SOLD_QTY=value;}
			get{return yTD_SOLD_QTY;}
		}
		public int REORDER_POINT
		{
			set{ rEORDER_POINT=value;}
			get{return rEORDER_POINT;}
		}
		public int REORDER_QTY
		{
			set{ rEORDER_QTY=value;}
			get{return rEORDER_QTY;}
		}
		public string BUY_UNIT
		{
			set{ bUY_UNIT=value;}
			get{return bUY_UNIT;}
		}
		public DateTime LAST_RECEIVED_DATE
		{
			set{ lAST_RECEIVED_DATE=value;}
			get{return lAST_RECEIVED_DATE;}
		}
		public DateTime LAST_ORDERED_DATE
		{
			set{ lAST_ORDERED_DATE=value;}
			get{return lAST_ORDERED_DATE;}
		}
		public DateTime LAST_SOLD_DATE
		{
			set{ lAST_SOLD_DATE=value;}
			get{return lAST_SOLD_DATE;}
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

		#region constructor
		/// <summary>
		/// Leaves the strings null, all seven quantities at 0 and all six dates at
		/// DateTime.MinValue.
		/// </summary>
		public PRODUCT_INVENTORYInfo()
		{}
		/// <summary>
		/// Assigns the arguments in declaration order with no checks. The seven consecutive int
		/// parameters let a swapped pair compile silently, for example passing the on-order
		/// quantity where the available quantity belongs.
		/// </summary>
		public PRODUCT_INVENTORYInfo(
			string sKU,
			string wAREHOUSE,
			string sELLABLE,
			string lOCATION,
			string sIZE,
			string cOLOR,
			string uNIT,
			int qTY_ON_HAND,
			int qTY_AVAILABLE,
			int qTY_ON_ORDER,
			int yTD_RECV_QTY,
			int yTD_SOLD_QTY,
			int rEORDER_POINT,
			int rEORDER_QTY,
			string bUY_UNIT,
			DateTime lAST_RECEIVED_DATE,
			DateTime lAST_ORDERED_DATE,
			DateTime lAST_SOLD_DATE,
			DateTime sTART_DATE,
			DateTime eND_DATE,
			DateTime uPDATE_DATE,
			string cOMMENT)
		{
			this.sKU=sKU;
			this.wAREHOUSE=wAREHOUSE;
			this.sELLABLE=sELLABLE;
			this.lOCATION=lOCATION;
			this.sIZE=sIZE;
			this.cOLOR=cOLOR;
			this.uNIT=uNIT;
			this.qTY_ON_HAND=qTY_ON_HAND;
			this.qTY_AVAILABLE=qTY_AVAILABLE;
			this.qTY_ON_ORDER=qTY_ON_ORDER;
			this.yTD_RECV_QTY=yTD_RECV_QTY;
			this.yTD_SOLD_QTY=yTD_SOLD_QTY;
			this.rEORDER_POINT=rEORDER_POINT;
			this.rEORDER_QTY=rEORDER_QTY;
			this.bUY_UNIT=bUY_UNIT;
			this.lAST_RECEIVED_DATE=lAST_RECEIVED_DATE;
			this.lAST_ORDERED_DATE=lAST_ORDERED_DATE;
			this.lAST_SOLD_DATE=lAST_SOLD_DATE;
			this.sTART_DATE=sTART_DATE;
			this.eND_DATE=eND_DATE;
			this.uPDATE_DATE=uPDATE_DATE;
			this.cOMMENT=cOMMENT;
		}
		#endregion constructor
	}
}
