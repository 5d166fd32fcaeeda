/*
 * Pairs a SKU with a PART_SKU as two plain string properties. Both are null after the empty
 * constructor, and the two-argument constructor stores them unchanged.
 */
namespace Rallato.OBROTIX.Model
{
	public class PRODUCT_WITH_SETInfo
	{
		#region Constructor

		public PRODUCT_WITH_SETInfo()
		{
		}
		public  PRODUCT_WITH_SETInfo(
			string SKU, 
			string PART_SKU)
		{
			this.SKU = SKU; 
			this.PART_SKU = PART_SKU; 
		}

		#endregion

		#region Model
		private string _sku;
		private string _part_sku;

		public string SKU
		{
			set{ _sku=value;}
			get{return _sku;}
		}
		public string PART_SKU
		{
			set{ _part_sku=value;}
			get{return _part_sku;}
		}
		#endregion Model

	}
}
