/*
 * Loads ORDER_WOLINE rows into ORDER_WOLINEInfo objects, either one line by order and line ID
 * through a stored procedure, or every line of an order through a text query. Both readers map
 * columns through SetProperty, so a column added to the model needs mapping only there.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Rallato.OBROTIX.DBUtility;//Please add references
using Rallato.OBROTIX.Model;
namespace Rallato.OBROTIX.BLL
{
	/// <summary>
	/// ORDER_WOLINE 的摘要说明。
	/// </summary>
	public class ORDER_WOLINE
	{
		/// <summary>
		/// 得到数据的一行
		/// </summary>
		public ORDER_WOLINEInfo GetAnOrder_WOLINE(int OrderId,int OrderLineID)
		{
			// Stays null when the procedure returns no row; only the first row is mapped.
			ORDER_WOLINEInfo result=null;
			SqlParameter[] parms = new SqlParameter[2];
			parms[0]=new SqlParameter("@ORDER_ID",OrderId);
			parms[1]=new SqlParameter("@ORDER_LINE_ID",OrderLineID);
			using(SqlDataReader dr= SqlHelper.ExecuteReader(Security.ConnectString,CommandType.StoredProcedure, "[up_ORDER_WOLINE_Select]", parms))
			{
				if (dr.Read())
				{
					result=new ORDER_WOLINEInfo();

					SetProperty(result,dr);

				}
			}
			return result;
		}

		/// <summary>
		/// A NULL column reads as an empty string, and Convert.ToInt32 throws FormatException on
		/// it, so every numeric column here must be non-null for the row to load.
		/// </summary>
		private static void SetProperty(ORDER_WOLINEInfo result, SqlDataReader dr)
		{
			result.ORDER_ID=System.Convert.ToInt32( dr["ORDER_ID"].ToString().Trim());
			result.ORDER_LINE_ID=System.Convert.ToInt32(  dr["ORDER_LINE_ID"].ToString().Trim());
			result.QTY_BALANCE=System.Convert.ToInt32(  dr["QTY_BALANCE"].ToString().Trim());
			result.SIZE62=System.Convert.ToInt32(  dr["SIZE62"].ToString().Trim());
			result.SIZE63=System.Convert.ToInt32(  dr["SIZE63"].ToString().Trim());
			result.SIZE64=System.Convert.ToInt32(  dr["SIZE64"].ToString().Trim());
			result.SIZE65=System.Convert.ToInt32(  dr["SIZE65"].ToString().Trim());
			result.SIZE66=System.Convert.ToInt32(  dr["SIZE66"].ToString().Trim());
			result.SIZE67=System.Convert.ToInt32(  dr["SIZE67"].ToString().Trim());
			result.SIZE70=System.Convert.ToInt32(  dr["SIZE70"].ToString().Trim());
			result.SIZE71=System.Convert.ToInt32(  dr["SIZE71"].ToString().Trim());
			result.SIZE72=System.Convert.ToInt32(  dr["SIZE72"].ToString().Trim());
			result.SIZE73=System.Convert.ToInt32(  dr["SIZE73"].ToString().Trim());
			result.SIZE74=System.Convert.ToInt32(  dr["SIZE74"].ToString().Trim());
			result.SIZE75=System.Convert.ToInt32(  dr["SIZE75"].ToString().Trim());
			result.SIZE76=System.Convert.ToInt32(  dr["SIZE76"].ToString().Trim());
			result.SIZEL=System.Convert.ToInt32(  dr["SIZEL"].ToString().Trim());
			result.SIZEM=System.Convert.ToInt32(  dr["SIZEM"].ToString().Trim());
			result.SIZES=System.Convert.ToInt32(  dr["SIZES"].ToString().Trim());
			result.SIZEXL=System.Convert.ToInt32(  dr["SIZEXL"].ToString().Trim());
			result.SKU=dr["SKU"].ToString().Trim();
		}

		/// <summary>
		/// 得到一个ORDER号的内容
		/// </summary>
		public IList<ORDER_WOLINEInfo> GetOrder_WOLineByOrderID( int OrderID) {
			// OrderID is an int formatted into the text, so the query holds digits only, and rows
			// come back in whatever order the server returns them.
			string sql=@"Select * from Order_WOLINE Where ORDER_ID="+OrderID;
			IList<ORDER_WOLINEInfo> result=new List<ORDER_WOLINEInfo>();
			using(SqlDataReader dr= SqlHelper.ExecuteReader(Security.ConnectString,CommandType.Text,sql))
			{
				while (dr.Read())
				{
					ORDER_WOLINEInfo ow=new ORDER_WOLINEInfo();
					SetProperty(ow,dr);
					result.Add(ow);
				}
			}
			// An order with no lines gives an empty list, not null.
			return result;
		}
	}
}
