/*
 * Groups four string codes for one customer as public fields, which callers read and write
 * directly, with no properties or constructor logic.
 */
namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// EDI_CUSTOMER:实体类
	/// </summary>
	public class EDI_CUSTOMER
	{
        #region constructor
		public EDI_CUSTOMER()
		{}
        #endregion constructor

		#region Model
		public string COMPANY_ID;
        public string CUSTOMER_EDI_CODE;
        public string MY_EDI_CODE;
        public string EDI_VENDOR;

		#endregion Model
	}
}
