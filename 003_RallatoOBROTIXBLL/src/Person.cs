/*
 * Manages contact persons in the PERSON table and the records tied to them. Single-step operations
 * call SqlHelper with Security.ConnectString and a stored procedure, and the writes return false
 * on any exception. AddPerson instead runs several procedures on one connection inside one
 * transaction, so a person and its optional login, USERS, sales person and contact rows are
 * committed or rolled back together. GetAPerson turns GetPersonByPersonID's reader into a
 * PERSONInfo, and GetSearchPerson runs text SQL that GenSearchPersonSql builds from the non-empty
 * search fields.
 */
using System;
using Rallato.OBROTIX.Model;
using System.Data.SqlClient;
using System.Data;
using Rallato.OBROTIX.DBUtility;
using System.Web;

namespace Rallato.OBROTIX.BLL
{
	public class Person
	{
		public static bool IsPersonExist(string personID)
		{
			SqlParameter[] param = new SqlParameter[1];
			param[0] = new SqlParameter("@PERSON_ID", personID);

			// This overload receives only the procedure name and parameters. Any non-null first
			// value, a database null included, counts as the person existing.
			object obj = SqlHelper.ExecuteScalar(Security.ConnectString, "[up_Person_HasPerson]", param);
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
		/// 添加联系人Person，如果有必要传入User，Person等
		/// 所有新增联系人的信息，全部走这里
		/// 用事物控制
		/// 
		/// 2008-1-29 modify
		/// </summary>
		/// <param name="person"></param>
        public bool AddPerson(PERSONInfo person, USERSInfo u, string password, SALESPERSONInfo s, CONTACTInfo c)
        {
            // Both start as null so that the catch and finally blocks can tell how far opening the
            // connection and starting the transaction got.
            SqlConnection sqlConn = null;
            SqlTransaction sqlTran = null;
            try
            {
                sqlConn = new SqlConnection(Security.ConnectString);
                sqlConn.Open();
                // Every command below is given sqlTran, which ties it to this connection and
                // transaction instead of a connection of its own.
                sqlTran = sqlConn.BeginTransaction();
            

            SqlParameter[] param = new SqlParameter[13];
			param[0] = new SqlParameter("@PERSON_ID", person.PERSON_ID);
			param[1] = new SqlParameter("@COMPANY_ID", person.COMPANY_ID);
			param[2] = new SqlParameter("@SUB_ID", person.SUB_ID);
			param[3] = new SqlParameter("@FIRST_NAME", person.FIRST_NAME);
			param[4] = new SqlParameter("@INITIAL", person.INITIAL);
			param[5] = new SqlParameter("@LAST_NAME", person.LAST_NAME);
			param[6] = new SqlParameter("@PREFIX", person.PREFIX);
			param[7] = new SqlParameter("@SUFFIX", person.SUFFIX);
			param[8] = new SqlParameter("@TITLE", person.TITLE);
			param[9] = new SqlParameter("@START_DATE", person.START_DATE);
			param[10] = new SqlParameter("@END_DATE", person.END_DATE);
			param[11] = new SqlParameter("@USER_ID", person.USER_ID);
			param[12] = new SqlParameter("@COMMENT", person.COMMENT);

			// The PERSON row goes in first. The later rows take PERSON_ID from s and c, not from
			// person, so the caller has to set those to the same value.
			SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "up_PERSON_Add", param);
            //当有User对象的时候
            //如果该联系人想登入系统 需要 数据库中增加1个合法的登入账号密码 相应的用户名和密码和给这个联系人的系统用户名一样
            //如果该联系人已经是系统用户 相应的登入账号
            //[USERS]表中增加1条合法记录
			if (u != null && password != null)
			{
				// The three user steps run only when both u and password are given:
				// up_OBROTIX_CreatDBLogin, then up_OBROTIX_GrantDBLogin, then up_USERS_Add, each
				// keyed by u.USER_ID. A user passed without a password skips all three.
				SqlParameter[] param1 = new SqlParameter[2];
				param1[0] = new SqlParameter("@USER_ID", u.USER_ID);
				param1[1] = new SqlParameter("@Password", password);//[USERS]表中没有是怕密码 加密码的时候传入
				SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "up_OBROTIX_CreatDBLogin", param1);

				SqlParameter[] param2 = new SqlParameter[1];
				param2[0] = new SqlParameter("@USER_ID", u.USER_ID);
				SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "up_OBROTIX_GrantDBLogin", param2);

				SqlParameter[] param4 = new SqlParameter[4];
				param4[0] = new SqlParameter("@USER_ID", u.USER_ID);
				param4[1] = new SqlParameter("@START_DATE", u.START_DATE);
				param4[2] = new SqlParameter("@END_DATE", u.END_DATE);
				param4[3] = new SqlParameter("@COMMENT", u.COMMENT);
                SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "up_USERS_Add", param4);
			}
            //保存他是spCompany的spRep 存入spRep表
			if (s != null)
			{
				// Sales person data is stored only when s is supplied. Its dates and comment come
				// from s and are independent of the person's own.
				SqlParameter[] param5 = new SqlParameter[4];
				param5[0] = new SqlParameter("@PERSON_ID", s.PERSON_ID);
				param5[1] = new SqlParameter("@START_DATE", s.START_DATE);
				param5[2] = new SqlParameter("@END_DATE", s.END_DATE);
				param5[3] = new SqlParameter("@COMMENT", s.COMMENT);
				SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "up_SalesPerson_Add", param5);
			}
            //当不为空的时候存入CONTACT表格 他是这个公司的CONTACT
			if (c != null)
			{
				// The contact takes its company, sub ID and user from c rather than from person,
				// so it can name a different branch.
				SqlParameter[] param3 = new SqlParameter[8];
				param3[0] = new SqlParameter("@PERSON_ID", c.PERSON_ID);
				param3[1] = new SqlParameter("@COMPANY_ID", c.COMPANY_ID);
				param3[2] = new SqlParameter("@SUB_ID", c.SUB_ID);
				param3[3] = new SqlParameter("@CONTACT_TYPE", c.CONTACT_TYPE);
				param3[4] = new SqlParameter("@START_DATE", c.START_DATE);
				param3[5] = new SqlParameter("@END_DATE", c.END_DATE);
				param3[6] = new SqlParameter("@USER_ID", c.USER_ID);
				param3[7] = new SqlParameter("@COMMENT", c.COMMENT);

				SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "up_Contact_Add", param3);
			}
			// The commit is reached only after every requested step succeeded. Any exception
			// before it jumps to the catch, so nothing is kept.
			sqlTran.Commit();

			return true;
            }
            catch (Exception ex)
            {
                // sqlTran is still null if the connection failed to open or the transaction failed
                // to start, and then there is nothing to roll back.
                if (sqlTran != null)
                {
                    sqlTran.Rollback();
                }
                // The error text is HTML-encoded and written straight into the current HTTP
                // response, so this method relies on running inside a web request.
                HttpContext.Current.Response.Write(HttpUtility.HtmlEncode(ex.Message));
                return false;
            }
            finally
            {
                // This runs on success and failure alike, closing and then disposing the
                // connection whichever way the method exits.
                if (sqlConn != null && sqlConn.State == ConnectionState.Open)
                {
                    sqlConn.Close();

                }
                if (sqlConn != null)
                {
                    sqlConn.Dispose();

                }
            }
		}

		/// <summary>
		/// 获取所有联系人 up_PERSON_Select
		/// </summary>
		/// <returns></returns>
		public DataSet GetAllPerson()
		{
		    return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_PERSON_Select]");
		}

        /// <summary>
        /// 获取某个联系人信息 up_PERSON_GetByPersonID
        /// </summary>
        /// <returns></returns>
        public SqlDataReader GetPersonByPersonID(string personID)
        {
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@PERSON_ID", personID);
            // The reader is returned open. GetAPerson closes it, and any other caller must do the
            // same.
            return SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_PERSON_GetByPersonID]", param);
        }

        /// <summary>
        /// 获取某个联系人信息
        /// 只要传入personID 返回所有内容都在model对象中
        /// 里面其实就是SqlDataReader做了一层封装 大家也可以直接看到不必看这个封装
        /// </summary>
        /// <returns></returns>
        public PERSONInfo GetAPerson(string personID)
        {
            PERSONInfo person = null;
            SqlDataReader myDataReader = this.GetPersonByPersonID(personID);
            try
            {
                // If no row matches, person stays null and the method returns null.
                if (myDataReader.Read())
                {
                    person = new PERSONInfo();
                    person.COMMENT = myDataReader["COMMENT"].ToString();
                    person.COMPANY_ID = myDataReader["COMPANY_ID"].ToString();
                    // Dates go through an empty-string test because a database null turns into an
                    // empty string. A null date leaves the model's initial value.
                    if (!string.IsNullOrEmpty(myDataReader["END_DATE"].ToString().Trim()))
                        person.END_DATE = DateTime.Parse(myDataReader["END_DATE"].ToString());
                    person.FIRST_NAME = myDataReader["FIRST_NAME"].ToString();
                    person.INITIAL = myDataReader["INITIAL"].ToString();
                    person.LAST_NAME = myDataReader["LAST_NAME"].ToString();
                    person.PERSON_ID = myDataReader["PERSON_ID"].ToString();
                    person.PREFIX = myDataReader["PREFIX"].ToString();
                    if (!string.IsNullOrEmpty(myDataReader["START_DATE"].ToString().Trim()))
                        person.START_DATE = DateTime.Parse(myDataReader["START_DATE"].ToString());
                    // SUB_ID has no such test, so a null SUB_ID makes int.Parse throw. The finally
                    // block still closes the reader, and the exception reaches the caller.
                    person.SUB_ID = int.Parse(myDataReader["SUB_ID"].ToString());
                    person.SUFFIX = myDataReader["SUFFIX"].ToString();
                    person.TITLE = myDataReader["TITLE"].ToString();
                    if (!string.IsNullOrEmpty(myDataReader["UPDATE_DATE"].ToString().Trim()))
                        person.UPDATE_DATE = DateTime.Parse(myDataReader["UPDATE_DATE"].ToString());
                    person.USER_ID = myDataReader["USER_ID"].ToString();
                }
            }
            finally
            {
                myDataReader.Close();
            }
            return person;
        }

		/// <summary>
		/// 更新联系人
		/// </summary>
		/// <param name="person"></param>
		/// <returns></returns>
		public bool UpdPerson(PERSONInfo person)
		{
			try
			{
				// Sends the same thirteen values as AddPerson's first step, keyed by PERSON_ID,
				// but on its own connection and without a transaction.
				SqlParameter[] param = new SqlParameter[13];
				param[0] = new SqlParameter("@PERSON_ID", person.PERSON_ID);
				param[1] = new SqlParameter("@COMPANY_ID", person.COMPANY_ID);
				param[2] = new SqlParameter("@SUB_ID", person.SUB_ID);
				param[3] = new SqlParameter("@FIRST_NAME", person.FIRST_NAME);
				param[4] = new SqlParameter("@INITIAL", person.INITIAL);
				param[5] = new SqlParameter("@LAST_NAME", person.LAST_NAME);
				param[6] = new SqlParameter("@PREFIX", person.PREFIX);
				param[7] = new SqlParameter("@SUFFIX", person.SUFFIX);
				param[8] = new SqlParameter("@TITLE", person.TITLE);
				param[9] = new SqlParameter("@START_DATE", person.START_DATE);
				param[10] = new SqlParameter("@END_DATE", person.END_DATE);
				param[11] = new SqlParameter("@USER_ID", person.USER_ID);
				param[12] = new SqlParameter("@COMMENT", person.COMMENT);
				SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PERSON_Upd]", param);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 删除联系人
		/// </summary>
		/// <param name="personID"></param>
		/// <returns></returns>
		public bool DelPerson(string personID)
		{
			try
			{
				SqlParameter[] param = new SqlParameter[1];
				param[0] = new SqlParameter("@PERSON_ID", personID);
				// Only up_PERSON_Del runs here. Unlike AddPerson, no other procedure or
				// transaction is involved, and any exception becomes false.
				SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PERSON_Del]", param);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 查询联系人
		/// </summary>
		/// <param name="personID"></param>
		/// <param name="comID"></param>
		/// <param name="subID"></param>
		/// <param name="first"></param>
		/// <param name="last"></param>
		/// <param name="phone"></param>
		/// <param name="email"></param>
		/// <param name="address"></param>
		/// <returns></returns>
		public DataSet GetSearchPerson(string personID, string comID, string subID, string first, string last, string phone, string email, string address)
		{
			string sql = GenSearchPersonSql(personID, comID, subID, first, last, phone, email, address);
			return SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.Text, sql);
		}

		/// <summary>
		/// 拼接联系人查询的语句，根据传入的是否为空的值，动态拼接sql的where条件
		/// </summary>
		public string GenSearchPersonSql(string personID, string comID, string subID,string first, string last, string phone,string email, string address)
		{
			// distinct drops the repeated person rows that appear when a joined PHONE, EMAIL or
			// ADDRESS table has several matching rows for one person.
			string sql = "select distinct p.* from PERSON p ";
			string where = " where 1=1 ";
			// Every filter, the IDs included, is a substring LIKE match, so personID 12 also finds
			// 120 and 312. EscapeSql doubles quotes, but a % or _ in the input still acts as a
			// wildcard.
			string symbol = " like '%";
			string symbolEnd = "%'";
			if (!string.IsNullOrEmpty(personID))
			{
				where += (" and p.PERSON_ID" + symbol + EscapeSql(personID) + symbolEnd);
			}
			if (!string.IsNullOrEmpty(comID))
			{
				where += (" and p.COMPANY_ID" + symbol + EscapeSql(comID) + symbolEnd);
			}
			if (!string.IsNullOrEmpty(subID))
			{
				where += (" and p.SUB_ID" + symbol + EscapeSql(subID) + symbolEnd);
			}
			if (!string.IsNullOrEmpty(first))
			{
				where += (" and p.FIRST_NAME" + symbol + EscapeSql(first) + symbolEnd);
			}
			if (!string.IsNullOrEmpty(last))
			{
				where += (" and p.LAST_NAME" + symbol + EscapeSql(last) + symbolEnd);
			}
			if (!string.IsNullOrEmpty(phone))
			{
				// Joins are appended to sql while their conditions go into where, so the from part
				// always precedes the where text. Because the condition on ph sits in the where
				// clause, only persons with a matching phone are kept, even though the join is a
				// left join.
				sql += " left join PHONE ph on p.PERSON_ID = ph.OWNER_ID ";
				where += (" and ph.PHONE_NUMBER" + symbol + EscapeSql(phone) + symbolEnd);
			}
			if (!string.IsNullOrEmpty(email))
			{
				sql += " left join EMAIL e on p.PERSON_ID = e.OWNER_ID ";
				where += (" and e.ADDRESS" + symbol + EscapeSql(email) + symbolEnd);
			}
			if (!string.IsNullOrEmpty(address))
			{
				sql += " left join ADDRESS adr on p.PERSON_ID = adr.OWNER_ID ";
				where += (" and adr.ADDRESS_1" + symbol + EscapeSql(address) + symbolEnd);
			}
			// Example: first Ann and phone 555 give select distinct p.* from PERSON p  left join
			// PHONE ph on p.PERSON_ID = ph.OWNER_ID  where 1=1  and p.FIRST_NAME like '%Ann%' and
			// ph.PHONE_NUMBER like '%555%'.
			return sql + where;
		}

		private static string EscapeSql(string value)
		{
			// Doubles each single quote, so a'b becomes a''b. Callers pass only non-empty strings,
			// because Replace on null would throw.
			return value.Replace("'", "''");
		}
	}
}
