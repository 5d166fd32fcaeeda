/*
 * Reads and writes contact records through SqlHelper and Security.ConnectString, mostly with
 * stored procedures and once with a parameterized text query. Writes report success as a bool and
 * turn any exception into false. Reads return a DataSet, an open SqlDataReader, or a CONTACTInfo
 * built from the first matching row. UpdContact updates the person row and then the contact row on
 * one connection and transaction, so both change or neither does.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;

namespace Rallato.OBROTIX.BLL
{
    public class Contact
    {
        /// <summary>
        /// Any non-null scalar counts as an existing person and only a null result gives false; SQL
        /// errors are not caught here.
        /// </summary>
        public static bool IsPersonExist(string personID)
        {
            SqlParameter[] param = new SqlParameter[]{
            	new SqlParameter("@PERSON_ID", personID)
			};
            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, "[up_Contact_HasPerson]", param);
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
        /// Sends all eight CONTACTInfo fields to the add procedure; any exception is swallowed and
        /// reported as false, so callers cannot tell one failure from another.
        /// </summary>
        public bool AddPerson(CONTACTInfo c)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@COMPANY_ID", c.COMPANY_ID),
					new SqlParameter("@SUB_ID", c.SUB_ID),
					new SqlParameter("@PERSON_ID",c.PERSON_ID),
					new SqlParameter("@CONTACT_TYPE",c.CONTACT_TYPE),
					new SqlParameter("@START_DATE",c.START_DATE),
					new SqlParameter("@END_DATE",c.END_DATE),
					new SqlParameter("@USER_ID",c.USER_ID),
					new SqlParameter("@COMMENT",c.COMMENT)
				};
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CONTACT_Add]", param);
                return true;
            }
            catch
            {
                return false;
            }
        }



        public DataSet GetAllPerson()
        {
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_CONTACT_Select]");
        }

        /// <summary>
        /// Returns true whenever the procedure runs without throwing, whether or not a row matched,
        /// because the affected count is ignored.
        /// </summary>
        public bool DelPerson(string personID)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@PERSON_ID", personID)
				};
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CONTACT_Del]", param);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// The reader comes back open; the caller must read and dispose it.
        /// </summary>
        public SqlDataReader GetUserByPersonID(string personID)
        {
            SqlParameter[] pars = new SqlParameter[]{
					new SqlParameter("@PERSON_ID",personID)
			};
            return SqlHelper.ExecuteReader(Security.ConnectString, "[up_Contact_GetByPersonID]", pars);
        }

        public bool UpdContact(PERSONInfo person, CONTACTInfo u)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                // The transaction is begun before either update so the two procedures below commit
                // or roll back as one unit.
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
                // The person row is written first; if this throws, the contact update never runs
                // and the catch rolls back.
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_PERSON_Upd]", param1);

                SqlParameter[] param2 = new SqlParameter[]{
					new SqlParameter("@COMPANY_ID", u.COMPANY_ID),
					new SqlParameter("@SUB_ID", u.SUB_ID),
					new SqlParameter("@CONTACT_TYPE",u.CONTACT_TYPE),
					new SqlParameter("@PERSON_ID",u.PERSON_ID),
					new SqlParameter("@START_DATE",u.START_DATE),
					new SqlParameter("@END_DATE",u.END_DATE),
					new SqlParameter("@USER_ID",u.USER_ID),
					new SqlParameter("@COMMENT",u.COMMENT)
				};
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_CONTACT_Update]", param2);
                trans.Commit();
                return true;
            }
            catch
            {
                // trans is still null when opening the connection or beginning the transaction
                // failed, so there is nothing to roll back; false is returned either way.
                if (trans != null) { trans.Rollback(); }
                return false;
            }
            finally
            {

                // Runs on success and failure alike, so the connection is released even after a
                // rollback.
                if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
                if (conn != null) { conn.Dispose(); }
            }
        }

        /// <summary>
        /// Returns the first row matching company, sub ID and contact type, or null when none
        /// matches; null string arguments are sent as empty strings.
        /// </summary>
        public CONTACTInfo GetAContactPerson(string CompanyID, int subID, string Type)
        {

            CONTACTInfo contact = null;
            string sql = "select * from CONTACT Where COMPANY_ID =@COMPANY_ID and SUB_ID=@SUB_ID and CONTACT_TYPE=@CONTACT_TYPE";
            SqlParameter[] pars = new SqlParameter[]{
					new SqlParameter("@COMPANY_ID", CompanyID ?? string.Empty),
					new SqlParameter("@SUB_ID", subID),
					new SqlParameter("@CONTACT_TYPE", Type ?? string.Empty)
			};
            using (SqlDataReader r = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, sql, pars))
            {
                if (r.Read())
                {
                    contact = new CONTACTInfo();
                    contact.COMMENT = r["COMMENT"].ToString();
                    contact.COMPANY_ID = r["COMPANY_ID"].ToString();
                    contact.CONTACT_TYPE = r["CONTACT_TYPE"].ToString();
                    // A database NULL turns into an empty string, so END_DATE is set only when the
                    // column holds a value and otherwise keeps the CONTACTInfo default.
                    if (!string.IsNullOrEmpty(r["END_DATE"].ToString().Trim()))
                        contact.END_DATE = Convert.ToDateTime(r["END_DATE"]);
                    contact.PERSON_ID = r["PERSON_ID"].ToString();
                    // START_DATE and SUB_ID are converted without that check, so a NULL in either
                    // column throws; the using block still disposes the reader.
                    contact.START_DATE = Convert.ToDateTime(r["START_DATE"]);
                    contact.SUB_ID = Convert.ToInt32(r["SUB_ID"]);
                    if (!string.IsNullOrEmpty(r["UPDATE_DATE"].ToString().Trim()))
                        contact.UPDATE_DATE = Convert.ToDateTime(r["UPDATE_DATE"]);
                    contact.USER_ID = r["USER_ID"].ToString();
                }
            }

            return contact;
        }

    }
}
