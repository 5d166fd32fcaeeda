/*
 * Inserts, lists and looks up CONTACT_HISTORY rows through three stored procedures. Add turns any
 * exception into false, while GetAll and GetOne have no try, so their errors reach the caller.
 */
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;
namespace Rallato.OBROTIX.BLL
{
	/// <summary>
	/// ContactHistory 的摘要说明
	/// </summary>
	public class ContactHistory
	{
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(CONTACT_HISTORYInfo ci)
		{
			try
			{
				SqlParameter[] parms = new SqlParameter[]{
															 new SqlParameter("@COMPANY_ID",ci.COMPANY_ID),
															 new SqlParameter("@SUB_ID",ci.SUB_ID),
															 new SqlParameter("@CONTACT_DATE",ci.CONTACT_DATE),
															 new SqlParameter("@FOLLOW_UP_DATE",ci.FOLLOW_UP_DATE),
															 new SqlParameter("@PERSON_CONTACTED",ci.PERSON_CONTACTED),
															 new SqlParameter("@USER",ci.USER),
															 new SqlParameter("@CONTACT_METHOD",ci.CONTACT_METHOD),
															 new SqlParameter("@TO_FROM",ci.TO_FROM),
															 new SqlParameter("@DESCRIPTION",ci.DESCRIPTION)
														 };

				// The procedure's result is ignored; reaching the next line means no exception was
				// thrown.
				SqlHelper.ExecuteNonQuery(Security.ConnectString,CommandType.StoredProcedure, "[up_CONTACT_HISTORY_Add]", parms);

				return true;
			}
			catch
			{
				return false;
			}
		}
		
		
		/// <summary>
		/// 显示全部
		/// </summary>
		public DataSet GetAll(){
			return SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.StoredProcedure, "[up_CONTACT_HISTORY_Select]");
		}
		
		/// <summary>
		/// 获得一个的值
		/// </summary>
		public SqlDataReader GetOne(string comID, int subID, string person, string date)
		{
			// The contact date goes in as a string, leaving its conversion to the procedure.
			SqlParameter[] parms = new SqlParameter[]{
															 new SqlParameter("@COMPANY_ID",comID),
															 new SqlParameter("@SUB_ID",subID),
															 new SqlParameter("@PERSON_CONTACTED",person),
															 new SqlParameter("@CONTACT_DATE",date)
														 };
			// The reader is returned open, so the caller owns it and must dispose it once it has
			// finished reading.
			return SqlHelper.ExecuteReader(Security.ConnectString,CommandType.StoredProcedure, "[up_CONTACT_HISTORY_GetOne]", parms);
		}
	}
}
