/*
 * Pairs a customer id with a transaction id and name, as three get/set properties with no checks.
 * It can be filled by the setters or by the three-argument constructor.
 */
namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// 实体类EDI_CUSTOMER_LINE 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class EDI_CUSTOMER_LINEInfo
	{
		#region Model
		private string cUSTOMER_ID;
		private int tRANS_ID;
		private string tRANS_NAME;
		public string CUSTOMER_ID
		{
			set{ cUSTOMER_ID=value;}
			get{return cUSTOMER_ID;}
		}
		public int TRANS_ID
		{
			set{ tRANS_ID=value;}
			get{return tRANS_ID;}
		}
		public string TRANS_NAME
		{
			set{ tRANS_NAME=value;}
			get{return tRANS_NAME;}
		}
		#endregion Model

		#region 构造函数
		public EDI_CUSTOMER_LINEInfo()
		{
		}

		/// <summary>
		/// Assigns the customer id, transaction id and transaction name in that order.
		/// </summary>
		public EDI_CUSTOMER_LINEInfo(
			string cUSTOMER_ID,
			int tRANS_ID,
			string tRANS_NAME
		)
		{
			this.cUSTOMER_ID = cUSTOMER_ID;
			this.tRANS_ID = tRANS_ID;
			this.tRANS_NAME = tRANS_NAME;
		}
		#endregion 构造函数

	}
}
