namespace Rallato.OBROTIX.BLL
{
	/// <summary>
	/// EDIOrders 的摘要说明。
	/// </summary>
	class EDIOrders
	{
	}
}
