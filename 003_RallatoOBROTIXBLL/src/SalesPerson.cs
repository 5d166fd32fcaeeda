/*
 * Manages salesperson records the same way Contact manages contacts, with stored procedures to
 * check, add, list, delete and fetch. Adds and deletes turn any exception into false.
 * UpdSalesPerson writes the shared person row and then the salesperson row inside one transaction.
 * GetAddressBySales gets its text query from GenSqlForGetAddressBySales, which appends an optional
 * filter and fills the parameter list that is then sent with it.
 */
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;
using System.Collections.Generic;

namespace Rallato.OBROTIX.BLL
{
    public class SalesPerson
    {
        /// <summary>
        /// True for any non-null scalar and false only for null; errors propagate to the caller.
        /// </summary>
        public static bool IsPersonExist(string personID)
        {
            SqlParameter[] param = new SqlParameter[]{
            	new SqlParameter("@PERSON_ID", personID)
			};
            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, "[up_SalesPerson_HasPerson]", param);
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
        /// Only PERSON_ID, the two dates and COMMENT are sent; any exception becomes false.
        /// </summary>
        public bool AddPerson(SALESPERSONInfo s)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@PERSON_ID",s.PERSON_ID),
					new SqlParameter("@START_DATE",s.START_DATE),
					new SqlParameter("@END_DATE",s.END_DATE),
					new SqlParameter("@COMMENT",s.COMMENT)
				};
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "up_SalesPerson_Add", param);
                return true;
            }
            catch
            {
                return false;
            }
        }



        public DataSet GetAllPerson()
        {
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_SALESPERSON_Select]");
        }

        public bool DelPerson(string personID)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@PERSON_ID", personID)
				};
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_SALESPERSON_Del]", param);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// The caller owns the returned open reader and must dispose it.
        /// </summary>
        public SqlDataReader GetUserByPersonID(string personID)
        {
            SqlParameter[] pars = new SqlParameter[]{
					new SqlParameter("@PERSON_ID",personID)
			};
            return SqlHelper.ExecuteReader(Security.ConnectString, "[up_SalesPerson_GetByPersonID]", pars);
        }

        public bool UpdSalesPerson(PERSONInfo person, SALESPERSONInfo u)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                // Both updates below run on this transaction, so the person and salesperson rows
                // commit together or not at all.
                trans = conn.BeginTransaction();
                SqlParameter[] param1 = new SqlParameter[]{
					new SqlParameter("@PERSON_ID", person.PERSON_ID),
					new SqlParameter("@COMPANY_ID", person.COMPANY_ID),
					new SqlParameter("@SUB_ID",person.SUB_ID),
					new SqlParameter("@FIRST_NAME",person.FIRST_NAME),
					new SqlParameter("@INITIAL",person.INITIAL),
					new SqlParameter("@LAST_NAME",person.LAST_NAME),
					new SqlParameter("@PREFIX",person.PREFIX),
					new SqlParameter("@SUFFIX",person.SUFFIX),
					new SqlParameter("@TITLE",person.TITLE),
					new SqlParameter("@START_DATE",person.START_DATE),
					new SqlParameter("@END_DATE",person.END_DATE),
					new SqlParameter("@USER_ID",person.USER_ID),
					new SqlParameter("@COMMENT",person.COMMENT)
				};
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_PERSON_Upd]", param1);

                SqlParameter[] param2 = new SqlParameter[]{
					new SqlParameter("@PERSON_ID",u.PERSON_ID),
					new SqlParameter("@START_DATE",u.START_DATE),
					new SqlParameter("@END_DATE",u.END_DATE),
					new SqlParameter("@COMMENT",u.COMMENT)
				};
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_SALESPERSON_Update]", param2);
                trans.Commit();
                return true;
            }
            catch
            {
                // trans stays null if Open or BeginTransaction threw, so the rollback is skipped
                // and false is returned.
                if (trans != null) { trans.Rollback(); }
                return false;
            }
            finally
            {

                if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
                if (conn != null) { conn.Dispose(); }
            }
        }


        public DataSet GetAddressBySales(string salesID)
        {
            List<SqlParameter> pars = new List<SqlParameter>();
            // The generator adds @PERSON_ID to pars only when it adds the matching condition, so
            // the SQL text and the parameter array agree.
            string sql = GenSqlForGetAddressBySales(salesID, pars);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql, pars.ToArray());
        }

        private string GenSqlForGetAddressBySales(string salesID, List<SqlParameter> pars)
        {
            string sqlMain = "select s.PERSON_ID as SalesPerson_ID,OWNER_ID,SUB_ID,NAME,TYPE,COMMERCIAL,STATE,PROVINCE,CITY,COUNTRY,ZIP,ADDRESS_1,ADDRESS_2 from SALESPERSON s ";
            // The always-true 1=1 lets each optional condition be appended with a leading "and".
            string sqlCondition = " where 1=1 ";
            // A left join keeps salespeople with no address, whose address columns come back NULL;
            // a salesperson with several addresses yields one row per address.
            sqlMain += " left join ADDRESS a on s.PERSON_ID= a.OWNER_ID ";
            if (!string.IsNullOrEmpty(salesID))
            {
                sqlCondition += " and s.PERSON_ID=@PERSON_ID";
                pars.Add(new SqlParameter("@PERSON_ID", salesID));
            }

            return sqlMain + sqlCondition;
        }
    }
}
