/*
 * Holds one purchase-order line, keyed by PO_ID and PO_LINE_ID, with item, quantity, price and
 * completion data as get/set properties. Each value is stored independently. No property
 * recalculates another, so keeping SUBTOTAL and QTY_BALANCE consistent with QUANTITY and
 * UNIT_PRICE is up to the callers.
 */
using System;

namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类PO_LINE 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class PO_LINEInfo
	{
		#region Model
		/// <summary>
		/// Backing fields, assigned only by the properties and the full constructor.
		/// </summary>
		private string pO_ID;
		private int pO_LINE_ID;
		private string sKU;
		private string sIZE;
		private string cOLOR;
		private int qUANTITY;
		private double uNIT_PRICE;
		private string uNIT;
		private double sUBTOTAL;
		private int qTY_BALANCE;
		private DateTime cOMPLETE_DATE;
		public string PO_ID
		{
			set{ pO_ID=value;}
			get{return pO_ID;}
		}
		public int PO_LINE_ID
		{
			set{ pO_LINE_ID=value;}
			get{return pO_LINE_ID;}
		}
		public string SKU
		{
			set{ sKU=value;}
			get{return sKU;}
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
		public int QUANTITY
		{
			set{ qUANTITY=value;}
			get{return qUANTITY;}
		}
		public double UNIT_PRICE
		{
			set{ uNIT_PRICE=value;}
			get{return uNIT_PRICE;}
		}
		public string UNIT
		{
			set{ uNIT=value;}
			get{return uNIT;}
		}
		/// <summary>
		/// SUBTOTAL is stored, not computed. For example, changing QUANTITY from 2 to 3 at
		/// UNIT_PRICE 5.0 leaves a stored SUBTOTAL of 10.0 unchanged.
		/// </summary>
		public double SUBTOTAL
		{
			set{ sUBTOTAL=value;}
			get{return sUBTOTAL;}
		}
		/// <summary>
		/// Tracked apart from QUANTITY; nothing decrements it or keeps it within 0 to QUANTITY.
		/// </summary>
		public int QTY_BALANCE
		{
			set{ qTY_BALANCE=value;}
			get{return qTY_BALANCE;}
		}
		public DateTime COMPLETE_DATE
		{
			set{ cOMPLETE_DATE=value;}
			get{return cOMPLETE_DATE;}
		}
		#endregion Model

		#region 构造函数
		public PO_LINEInfo()
		{
		}

		/// <summary>
		/// Copies all eleven arguments into the fields, with no checks on sign, arithmetic or
		/// dates.
		/// </summary>
		public PO_LINEInfo(
			string pO_ID,
			int pO_LINE_ID,
			string sKU,
			string sIZE,
			string cOLOR,
			int qUANTITY,
			double uNIT_PRICE,
			string uNIT,
			double sUBTOTAL,
			int qTY_BALANCE,
			DateTime cOMPLETE_DATE
		)
		{
			this.pO_ID = pO_ID;
			this.pO_LINE_ID = pO_LINE_ID;
			this.sKU = sKU;
			this.sIZE = sIZE;
			this.cOLOR = cOLOR;
			this.qUANTITY = qUANTITY;
			this.uNIT_PRICE = uNIT_PRICE;
			this.uNIT = uNIT;
			this.sUBTOTAL = sUBTOTAL;
			this.qTY_BALANCE = qTY_BALANCE;
			this.cOMPLETE_DATE = cOMPLETE_DATE;
		}
		#endregion 构造函数

	}
}
