/*
 * Manages application users. AddUser runs the create-login and grant-login procedures and then the
 * users add procedure in one transaction. DelUser runs four procedures in one transaction: the
 * user-line delete, the users delete, then the login revoke and drop. UpdUser updates the person
 * and users rows together. AddUserToRole is a separate call. UpdPassword changes a password
 * through a procedure and, for non-admin calls, also passes the new credentials to
 * Security.SetConnectionString.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;

namespace Rallato.OBROTIX.BLL
{
    public class Users
    {
        /// <summary>
        /// True for any non-null scalar; errors are not caught.
        /// </summary>
        public static bool IsUserExist(string userName)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@USER_ID", userName)
			};
            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, "up_Users_HasUser", param);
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
        /// The password goes only to the login procedure, and the users row gets the ID, dates and
        /// comment. A failure at any of the three steps rolls back the transaction and returns
        /// false.
        /// </summary>
        public bool AddUser(USERSInfo u, string password)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                trans = conn.BeginTransaction();

                SqlParameter[] param1 = new SqlParameter[]{
				new SqlParameter("@USER_ID", u.USER_ID),
					new SqlParameter("@Password", password)
					};
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "up_OBROTIX_CreatDBLogin", param1);
                SqlParameter[] param3 = new SqlParameter[]{
				new SqlParameter("@USER_ID", u.USER_ID)
					};
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "up_OBROTIX_GrantDBLogin", param3);

                SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@USER_ID",u.USER_ID),
					new SqlParameter("@START_DATE",u.START_DATE),
					new SqlParameter("@END_DATE",u.END_DATE),
					new SqlParameter("@COMMENT",u.COMMENT)
				};
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "up_USERS_Add", param);

                trans.Commit();
                return true;
            }
            catch (Exception er)
            {
                if (trans != null) { trans.Rollback(); }
                // Writes the HTML-encoded error text to the current HTTP response, so this needs
                // HttpContext.Current to be set; outside a request this line itself throws from
                // the catch, after which the finally block still closes the connection.
                HttpContext.Current.Response.Write(HttpUtility.HtmlEncode(er.Message));
                return false;
            }
            finally
            {
                if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
                if (conn != null) { conn.Dispose(); }
            }
        }

        /// <summary>
        /// Runs on its own connection outside any transaction, and AddUser does not call it; any
        /// exception gives false.
        /// </summary>
        public bool AddUserToRole(string userID)
        {
            SqlParameter[] param1 = new SqlParameter[]{
				new SqlParameter("@USER_ID", userID)
					};
            try
            {
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "up_OBROTIX_GrantDBRole", param1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool DelUser(string userID)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                trans = conn.BeginTransaction();

                SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@USER_ID", userID)
				};
                // All four procedures get the same parameter array and run in this order on one
                // transaction, so a failure at any step rolls back the earlier ones and returns
                // false.
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "up_USER_LINE_DelByUSER_ID", param);
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "up_USERS_Del", param);
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "up_OBROTIX_RevokeDBLogin", param);
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "up_OBROTIX_DropDBLogin", param);
                trans.Commit();
                return true;
            }
            catch
            {
                if (trans != null) { trans.Rollback(); }
                return false;
            }
            finally
            {
                if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
                if (conn != null) { conn.Dispose(); }
            }
        }

        /// <summary>
        /// Updates the person row and then the users row as one transaction; any exception rolls
        /// both back and gives false.
        /// </summary>
        public bool UpdUser(PERSONInfo person, USERSInfo u)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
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
					new SqlParameter("@USER_ID",u.USER_ID),
					new SqlParameter("@START_DATE",u.START_DATE),
					new SqlParameter("@END_DATE",u.END_DATE),
					new SqlParameter("@COMMENT",u.COMMENT)
				};
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "up_USERS_Update", param2);
                trans.Commit();
                return true;
            }
            catch
            {
                if (trans != null) { trans.Rollback(); }
                return false;
            }
            finally
            {

                if (conn != null && conn.State == ConnectionState.Open) { conn.Close(); }
                if (conn != null) { conn.Dispose(); }
            }
        }

        public bool UpdPassword(string userID, string newPass, bool isAdmin)
        {
            // The procedure takes the user as @userID and the new password as @new.
            SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@userID", userID),
					new SqlParameter("@new", newPass)
				};
            try
            {
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_USERS_UpdPwd]", param);
                // Only non-admin calls pass the user ID and new password to
                // Security.SetConnectionString. This runs only after the update succeeded, so if
                // it throws, the method returns false even though the password was already
                // changed.
                if (!isAdmin)
                {
                    Security.SetConnectionString(userID, newPass);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same as passing isAdmin false, so the connection credentials are updated too.
        /// </summary>
        public bool UpdPassword(string userID,  string newPass)
        {
            return UpdPassword(userID, newPass, false);
        }


        public DataSet GetAllUser()
        {
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_USERS_Select]");
        }


        /// <summary>
        /// The caller owns the returned open reader and must dispose it.
        /// </summary>
        public SqlDataReader GetUserByUserID(string userID)
        {
            SqlParameter[] pars = new SqlParameter[]{
					new SqlParameter("@USER_ID",userID)
			};
            return SqlHelper.ExecuteReader(Security.ConnectString, "up_Users_GetByUserID", pars);
        }
    }
}
