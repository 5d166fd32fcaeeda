/*
 * Reads and writes commission settings, each named by a company ID, a sub ID and a commission type
 * string, through stored procedures that SqlHelper runs with Security.ConnectString. Add, Del and
 * Upd report success as true and turn any exception into false, so callers get no error detail.
 * The lookups return either a DataSet or an open SqlDataReader. The two report methods instead
 * build SELECT text, adding a filter only for each non-empty argument and passing its value
 * through EscapeSql.
 */
using Rallato.OBROTIX.Model;
using System.Data.SqlClient;
using System.Data;
using Rallato.OBROTIX.DBUtility;

namespace Rallato.OBROTIX.BLL
{
	public class Commission
	{
		/// <summary>
		/// 检查数据库中是否已存那个company的那个类型的销售代理
		/// </summary>
		/// <param name="comID">公司ID</param>
		/// <param name="subID">分校ID</param>
		/// <param name="type">销售代理类型</param>
		/// <returns>是否存在</returns>
		public static bool HasSet(string comID, int subID, string type)
		{
			SqlParameter[] param = new SqlParameter[3];
			param[0] = new SqlParameter("@COMPANY_ID", comID);
			param[1] = new SqlParameter("@SUB_ID", subID);
			param[2] = new SqlParameter("@COMMISSION_TYPE", type);
			// Only null versus non-null matters here: any value the procedure returns, a database
			// null included, makes this true, and a null result makes it false.
			object obj = SqlHelper.ExecuteScalar(
				Security.ConnectString, CommandType.StoredProcedure,
				"[up_COMMISSION_HasSet]", param);
			if (obj != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 添加销售代理
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		public bool Add(COMMISSIONInfo c)
		{
			// Any exception, whether from building parameters, connecting or the procedure itself,
			// is swallowed and reported only as false.
			try
			{
				SqlParameter[] param = new SqlParameter[9];
				param[0] = new SqlParameter("@COMPANY_ID", c.COMPANY_ID);
				param[1] = new SqlParameter("@SUB_ID", c.SUB_ID);
				param[2] = new SqlParameter("@COMMISSION_TYPE", c.COMMISSION_TYPE);
				param[3] = new SqlParameter("@PERCENTAGE", c.PERCENTAGE);
				param[4] = new SqlParameter("@START_DATE", c.START_DATE);
				param[5] = new SqlParameter("@END_DATE", c.END_DATE);
				param[6] = new SqlParameter("@APPROVED_BY", c.APPROVED_BY);
				param[7] = new SqlParameter("@USER_ID", c.USER_ID);
				param[8] = new SqlParameter("@COMMENT", c.COMMENT);
				SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure
					, "[up_COMMISSION_Add]", param);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 查询所有销售代理
		/// </summary>
		/// <returns></returns>
		public DataSet GetAll()
		{
			// Takes no filter, so the procedure alone decides which rows come back.
			return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure
				, "[up_COMMISSION_Select]");
		}

		/// <summary>
		/// 删除销售代理
		/// </summary>
		/// <param name="comID"></param>
		/// <param name="subID"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public bool Del(string comID,int subID,string type)
		{
			try
			{
				SqlParameter[] param = new SqlParameter[3];
				param[0] = new SqlParameter("@COMPANY_ID", comID);
				param[1] = new SqlParameter("@SUB_ID", subID);
				param[2] = new SqlParameter("@COMMISSION_TYPE", type);
				// The row is named by the same company, sub and type triple that HasSet checks.
				SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure
					,"[up_COMMISSION_Del]",param);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 修改销售代理
		/// </summary>
		/// <param name="c">销售代理对象</param>
		/// <returns>是否更新成功</returns>
		public bool Upd(COMMISSIONInfo c)
		{
			try
			{
				// The key triple names the row to change. Add sends @APPROVED_BY but this call
				// does not, so the approver cannot be passed through Upd.
				SqlParameter[] param = new SqlParameter[8];
				param[0] = new SqlParameter("@COMPANY_ID", c.COMPANY_ID);
				param[1] = new SqlParameter("@SUB_ID", c.SUB_ID);
				param[2] = new SqlParameter("@COMMISSION_TYPE", c.COMMISSION_TYPE);
				param[3] = new SqlParameter("@PERCENTAGE", c.PERCENTAGE);
				param[4] = new SqlParameter("@START_DATE", c.START_DATE);
				param[5] = new SqlParameter("@END_DATE", c.END_DATE);
				param[6] = new SqlParameter("@USER_ID", c.USER_ID);
				param[7] = new SqlParameter("@COMMENT", c.COMMENT);
				SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure,
					"[up_COMMISSION_Update]", param);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 根据分店的公司代码和编号查询销售代理
		/// </summary>
		/// <param name="comID"></param>
		/// <param name="subID"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public SqlDataReader GetOne(string comID, int subID, string type)
		{
			SqlParameter[] param = new SqlParameter[3];
			param[0] = new SqlParameter("@COMPANY_ID", comID);
			param[1] = new SqlParameter("@SUB_ID", subID);
			param[2] = new SqlParameter("@COMMISSION_TYPE", type);
			// Runs the same up_COMMISSION_HasSet procedure as HasSet but hands back its rows as an
			// open reader, which the caller must read and close.
			return SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure
				, "[up_COMMISSION_HasSet]", param);
		}

		/// <summary>
		/// 查询所有销售代理
		/// </summary>
		/// <param name="comID"></param>
		/// <param name="subID"></param>
		/// <returns></returns>
		public DataSet GetByCompany(string comID, int subID)
		{
			SqlParameter[] param = new SqlParameter[2];
			param[0] = new SqlParameter("@COMPANY_ID", comID);
			param[1] = new SqlParameter("@SUB_ID", subID);
			return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure
				, "[up_COMMISSION_GetByCompany]", param);
		}

		/// <summary>
		/// 查找一分店的主要销售代理
		/// </summary>
		/// <param name="comID"></param>
		/// <param name="subID"></param>
		/// <returns></returns>
		public SqlDataReader GetPrimary(string comID, int subID)
		{
			// The literal PRIMARY is sent as @COMMISSION_TYPE. GetSecond differs only in sending
			// SECOND.
			return GetByCompanyType(comID, subID, "PRIMARY");
		}

		/// <summary>
		/// 查找一分店的次要销售代表
		/// </summary>
		/// <param name="comID"></param>
		/// <param name="subID"></param>
		/// <returns></returns>
		public SqlDataReader GetSecond(string comID, int subID)
		{
			return GetByCompanyType(comID, subID, "SECOND");
		}

		/// <summary>
		/// 查找指定分店的销售代表
		/// </summary>
		/// <param name="comID"></param>
		/// <param name="subID"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		private SqlDataReader GetByCompanyType(string comID, int subID, string type)
		{
			SqlParameter[] param = new SqlParameter[3];
			param[0] = new SqlParameter("@COMPANY_ID", comID);
			param[1] = new SqlParameter("@SUB_ID", subID);
			param[2] = new SqlParameter("@COMMISSION_TYPE", type);
			// The reader is returned open, and GetPrimary and GetSecond pass it straight through,
			// so their callers must close it.
			return SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure
				, "[up_COMMISSION_GetByCompanyType]", param);
		}

		/// <summary>
		/// 销售代理报表
		/// </summary>
		/// <param name="companyID"></param>
		/// <param name="subID"></param>
		/// <returns></returns>
		public DataSet GetCommissionReport(string companyID, string subID)
		{
			// The query is plain text with the values embedded rather than passed as parameters,
			// so its filters rely on the quoting done in GenSqlForGetCommissionReport.
			string sql = GenSqlForGetCommissionReport(companyID, subID);
			return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql);
		}

		/// <summary>
		/// 查询销售代理报表
		/// </summary>
		/// <param name="companyID"></param>
		/// <param name="subID"></param>
		/// <returns></returns>
		private string GenSqlForGetCommissionReport(string companyID, string subID)
		{
			// CONVERT style 101 turns both dates into mm/dd/yyyy strings, so the DataSet carries
			// text rather than date values.
			string sql = "select COMPANY_ID,SUB_ID,COMMISSION_TYPE,PERCENTAGE,CONVERT(varchar(30),START_DATE,101) as START_DATE,CONVERT(VARCHAR(30),END_DATE,101) as END_DATE,COMMENT from COMMISSION p ";
			// where 1=1 lets each optional filter be appended with a leading and, whichever ones
			// are present.
			string where = " where 1=1 ";
			string symbol = "'";
			// Example: companyID C01 with an empty subID gives ... where 1=1  and p.COMPANY_ID
			// ='C01'. Null or empty arguments add nothing, so with both empty every row is
			// returned.
			if (!string.IsNullOrEmpty(companyID))
			{
				where += ((" and p.COMPANY_ID ='" + EscapeSql(companyID)) + symbol);
			}
			if (!string.IsNullOrEmpty(subID))
			{
				where += (" and p.SUB_ID='" + EscapeSql(subID) + symbol);
			}
			return sql + where;
		}

		/// <summary>
		/// 通过分行分组查询销售代理
		/// </summary>
		/// <param name="groupID"></param>
		/// <param name="groupName"></param>
		/// <returns></returns>
		public DataSet GetCommissionByGroup(string groupID,string groupName)
		{
			string sql = GenSqlForGetCommissionByGroup(groupID, groupName);
			return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql);
		}

		/// <summary>
		/// 拼接通过分行分组查询销售代理的SQL语句
		/// </summary>
		/// <param name="groupID"></param>
		/// <param name="groupName"></param>
		/// <returns></returns>
		public string GenSqlForGetCommissionByGroup(string groupID, string groupName)
		{
			// Callers must read the company name under the alias COMPANY_NAEM exactly as it is
			// spelled here.
			string sql = "select p.COMPANY_ID,p.SUB_ID,c.[NAME] as COMPANY_NAEM,g.GROUP_ID,g.[NAME] AS GROUP_NAME,p.COMMISSION_TYPE,p.PERCENTAGE,CONVERT(varchar(30),p.START_DATE,101) as START_DATE,CONVERT(VARCHAR(30),p.END_DATE,101) as END_DATE,p.COMMENT from COMMISSION p ";
			string where = " where 1=1 ";
			string symbol = "'";
			// Tables listed with commas and joined in the where clause act as inner joins, so a
			// commission with no matching COMPANY or BUSINESS_GROUP row is left out.
			sql += " , COMPANY c , BUSINESS_GROUP g ";
			where += " and p.COMPANY_ID=c.COMPANY_ID and p.SUB_ID=c.SUB_ID and c.GROUP_ID=g.GROUP_ID ";
			if (!string.IsNullOrEmpty(groupID))
			{
				where += ((" and g.GROUP_ID ='" + EscapeSql(groupID)) + symbol);
			}
			// This is a substring match: groupName East gives like'%East%'. Only quotes are
			// escaped, so a % or _ in the input still acts as a wildcard.
			if (!string.IsNullOrEmpty(groupName))
			{
				where += (" and g.NAME like'%" + EscapeSql(groupName) + "%'");
			}
			return sql + where;
		}

		private static string EscapeSql(string value)
		{
			// Doubling each single quote keeps the value inside its quoted literal, so a'b becomes
			// a''b. Callers pass only non-empty strings, because Replace on null would throw.
			return value.Replace("'", "''");
		}
	}
}
