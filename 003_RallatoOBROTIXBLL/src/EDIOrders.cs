using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.BLL;
using EDI.ASCX12;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Utility;
using RalroVo.Utility;

namespace Rallato.OBROTIX.BLL
{
	/// <summary>
	/// EDIOrders 的摘要说明。
	/// </summary>
	class EDIOrders
	{
	}
}
