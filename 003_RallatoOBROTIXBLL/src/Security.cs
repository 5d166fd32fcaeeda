/*
 * Keeps a web user's login state in the ASP.NET session under three keys: the user name
 * (OBROTIXUser), a SQL Server connection string built from that user's own credentials
 * (OBROTIXConStr), and a table of their permitted function IDs (OBROTIXUserLine). SetLogin fills
 * them in that order, because loading the functions queries the database through the connection
 * string just stored. Permission checks read the session table, or query afresh for a given user,
 * and match on FUNCTION_ID. The other methods write small script blocks into the response, or
 * replace a user's permission rows in one transaction.
 */
using System.Collections.Generic;
using System.Web;
using System.Configuration;
using System.Data;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;
using System.Data.SqlClient;


namespace Rallato.OBROTIX.BLL
{
    public class Security
    {
        public static string userName;
        public static string passaword;

        public static void SetLogin(string userName, string password)
        {
            // If SetUserLine ran first, GetFunctions would query with an empty ConnectString read
            // from the session.
            SetConnectionString(userName, password);
            SetUser(userName);
            SetUserLine(userName);
        }

        /// <summary>
        /// 是否超时
        /// </summary>
        public static bool EnableSessionLoginUser
        {
            get
            {
                // LoginUser returns empty for a missing or whitespace-only session value, so both
                // count as timed out. JumpToLogin then ends the response.
                if (LoginUser == string.Empty)
                {
                    JumpToLogin();
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 登录名字
        /// </summary>
        public static string LoginUser
        {
            get
            {
                // Values are trimmed, so a stored " admin " comes back as "admin" and "   " comes
                // back as empty.
                if (HttpContext.Current.Session["OBROTIXUser"] != null && HttpContext.Current.Session["OBROTIXUser"].ToString().Trim() != string.Empty)
                {
                    return HttpContext.Current.Session["OBROTIXUser"].ToString().Trim();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 是否有可用登录信息
        /// </summary>
        public static bool EnableSessionConnectString
        {
            get
            {
                if (ConnectString == string.Empty)
                {
                    JumpToLogin();
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// DB连接字符串
        /// </summary>
        public static string ConnectString
        {
            get
            {
                if (HttpContext.Current.Session["OBROTIXConStr"] != null && HttpContext.Current.Session["OBROTIXConStr"].ToString().Trim() != string.Empty)
                {
                    return HttpContext.Current.Session["OBROTIXConStr"].ToString().Trim();
                }
                return string.Empty;
            }
        }

        public static void JumpToLogin()
        {
            JumpToLogin("Login.aspx");
        }

        public static void JumpToLogin(string Url)
        {
            // Setting parent.location moves the enclosing page rather than only the frame this
            // response renders in. Response.End then stops anything else from being written after
            // the script.
            HttpContext.Current.Response.Write("<script>parent.location.href='" + HttpUtility.JavaScriptStringEncode(Url) + "'</script>");
            HttpContext.Current.Response.End();
        }

         public static void JumpToUrl(string url)
        {
            HttpContext.Current.Response.Redirect(url);
        }

        /// <summary>
        /// 保存用户权限
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="function"></param>
        /// <returns></returns>
        public static bool SetPrivilage(string userName, IList<USER_LINEInfo> function)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                // Opens its own connection with the session's ConnectString and runs the delete
                // and every insert in one transaction, so the user's rows are either fully
                // replaced or left as they were.
                conn = new SqlConnection(ConnectString);
                conn.Open();
                trans = conn.BeginTransaction();

                SqlParameter[] pars = new SqlParameter[1];
                pars[0] = new SqlParameter("@USER_ID", userName);
                // The delete uses the userName argument, while the inserts below take USER_ID from
                // each entry, so an entry with another USER_ID is added without that user's old
                // rows being removed. With an empty list this only clears the rows and still
                // returns true.
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_USER_LINE_DelByUSER_ID]", pars);

                foreach (USER_LINEInfo f in function)
                {
                    pars = new SqlParameter[5];
                    pars[0] = new SqlParameter("@USER_ID", f.USER_ID);
                    pars[1] = new SqlParameter("@FUNCTION_ID", f.FUNCTION_ID);
                    pars[2] = new SqlParameter("@START_DATE", f.START_DATE);
                    pars[3] = new SqlParameter("@END_DATE", f.END_DATE);
                    pars[4] = new SqlParameter("@COMMENT", f.COMMENT);

                    SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_USER_LINE_Add]", pars);
                }

                trans.Commit();
                return true;
            }
            catch
            {
                // Any exception lands here, including a null list in the foreach or a failing
                // procedure. The transaction is undone and false is returned, with the exception
                // itself discarded. trans is still null when the failure came before
                // BeginTransaction, for example on Open.
                if (trans != null)
                {
                    trans.Rollback();
                }
                return false;
            }
            finally
            {
                // Runs on success and on failure alike. A connection that never opened is still
                // disposed.
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// 保存连接字符串
        /// </summary>
        public static void SetConnectionString(string userName, string password)
        {
            string conStr = GenConnectionString(userName, password);
            HttpContext.Current.Session["OBROTIXConStr"] = conStr;
        }

        /// <summary>
        /// 保存用户菜单
        /// </summary>
        /// <param name="userName"></param>
        public static void SetUserLine(string userName)
        {
            HttpContext.Current.Session["OBROTIXUserLine"] = GetFunctions(userName);
        }

        /// <summary>
        /// 根据用户名，密码得到一连接字符串
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string GenConnectionString(string userName, string password)
        {
            // A missing server or database entry in appSettings throws NullReferenceException at
            // Trim.
            string Server = ConfigurationManager.AppSettings["server"].Trim();
            string Database = ConfigurationManager.AppSettings["database"].Trim();

            // The builder quotes values where needed, so a password containing ';' stays one value
            // instead of adding a keyword. Null credentials become empty strings.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = Server;
            builder.InitialCatalog = Database;
            builder.UserID = userName ?? string.Empty;
            builder.Password = password ?? string.Empty;
            return builder.ConnectionString;
        }

        /// <summary>
        /// 保存用户
        /// </summary>
        /// <param name="userName"></param>
        private static void SetUser(string userName)
        {
            HttpContext.Current.Session["OBROTIXUser"] = userName;
        }

        /// <summary>
        /// 消息提示
        /// </summary>
        /// <param name="message"></param>
        public static void ShowMessage(string message)
        {
            HttpContext.Current.Response.Write("<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(message) + "')</script>");
        }

        /// <summary>
        /// 弹出窗口
        /// </summary>
        /// <param name="url"></param>
        /// <param name="name"></param>
        public static void PopUp(string url, string name)
        {
            // Opens a 300 by 420 window that can be resized and scrolled. The other overload lets
            // the caller set both sizes.
            HttpContext.Current.Response.Write("<script>window.open('" + HttpUtility.JavaScriptStringEncode(url) + "','" + HttpUtility.JavaScriptStringEncode(name) + "','width=300,height=420,resizable=1,scrollbars=1')</script>");
        }

        /// <summary>
        /// 弹出窗口
        /// </summary>
        /// <param name="url"></param>
        /// <param name="name"></param>
        public static void PopUp(string url, string name, string width, string height)
        {
            HttpContext.Current.Response.Write("<script>window.open('" + HttpUtility.JavaScriptStringEncode(url) + "','" + HttpUtility.JavaScriptStringEncode(name) + "','width=" + HttpUtility.JavaScriptStringEncode(width) + ",height=" + HttpUtility.JavaScriptStringEncode(height) + ",resizable=1,scrollbars=1')</script>");
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public static void Close()
        {
            HttpContext.Current.Response.Write("<script>window.close()</script>");
        }

        /// <summary>
        /// 确认提示
        /// </summary>
        /// <param name="message"></param>
        public static void ConfirmMessage(string message)
        {
            HttpContext.Current.Response.Write("<script language='javascript'>confirm('" + HttpUtility.JavaScriptStringEncode(message) + "')</script>");
        }

        /// <summary>
        /// 是否有此权限
        /// </summary>
        /// <param name="function"></param>
        /// <returns></returns>
        public static bool PrivilageEnable(string function)
        {
            string userID = LoginUser;
            return PrivilageEnable(function, userID);
        }

        public static bool PrivilageEnable(string function, string userID)
        {
            // userID is only tested for emptiness. The permissions come from the session table
            // loaded at login, not from a lookup for userID. The method needs SetUserLine to have
            // stored that table, since as turns a missing or non-table value into null.
            if (string.IsNullOrEmpty(userID))
            {
                return false;
            }
            DataTable dt = HttpContext.Current.Session["OBROTIXUserLine"] as DataTable;
            if (dt.Rows.Count <= 0)
            {
                return false;
            }
            return IsHasPrivilage(function, dt);
        }

        public static bool PrivilageEnable(string function, string userID,bool IsAdmin)
        {
            if (string.IsNullOrEmpty(userID))
            {
                return false;
            }

            // Queries the functions for userID on every call instead of using the session table,
            // so any user can be checked. Each check costs a database round trip through the
            // current ConnectString.
            DataTable dt = GetFunctions(userID);

            if (dt.Rows.Count <= 0)
            {
                return false;
            }

            return IsHasPrivilage(function, dt);
        }

        /// <summary>
        /// 是否有此权限
        /// </summary>
        /// <param name="function">功能</param>
        /// <param name="dt">权限</param>
        /// <returns></returns>
        private static bool IsHasPrivilage(string function, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                // Only the column value is trimmed, and the comparison is case-sensitive. A
                // FUNCTION_ID of " ORD01 " matches "ORD01" but not "ord01" or " ORD01".
                if (dr["FUNCTION_ID"].ToString().Trim() == function)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 得到菜单(权限)
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        private static DataTable GetFunctions(string userName)
        {
            SqlParameter[] pars = new SqlParameter[1];
            pars[0] = new SqlParameter("@userID", userName);

            DataSet ds = SqlHelper.ExecuteDataset(ConnectString, CommandType.StoredProcedure, "[up_USERS_Lies_GetFunctionsByUserID]", pars);
            // An empty DataTable means no permissions, so callers can test Rows.Count without a
            // null check.
            if (ds != null && ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            return new DataTable();
        }
    }
}
