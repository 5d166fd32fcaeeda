/*
 * Creates, reads, updates and deletes special product commission rows through stored procedures,
 * each row identified by SKU, company ID, sub ID and commission type. Every call connects with the
 * connection string that Security keeps in the session for the logged-in user, so a login must
 * come first. Add, Del and Upd swallow exceptions and report failure as false, while HasSet,
 * GetAll and GetOne let exceptions reach the caller. HasSet and GetOne run the same lookup
 * procedure.
 */
using System;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using System.Data;
using System.Data.SqlClient;

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// 特殊佣金信息管理
    /// </summary>
    public class SpecialCommission
    {
        /// <summary>
        /// 判断是否已设置
        /// </summary>
        /// <param name="sku"></param>
        /// <param name="comID"></param>
        /// <param name="subID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool HasSet(string sku, string comID, int subID, string type)
        {
            // HasSet, Del and GetOne all build the same four key parameters in this order.
            SqlParameter[] pars = new SqlParameter[4];
            pars[0] = new SqlParameter("@SKU", sku);
            pars[1] = new SqlParameter("@COMPANY_ID", comID);
            pars[2] = new SqlParameter("@SUB_ID", subID);
            pars[3] = new SqlParameter("@COMMISSION_TYPE", type);

            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.StoredProcedure, "[up_SPECIAL_PRODUCT_COMMISSION_GetOne]", pars);
            // Any non-null scalar counts as set, whatever its value, and a DBNull.Value result is
            // not null, so it counts too. If the lookup yields no value, obj is null and the
            // method returns false.
            if (obj != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public bool Add(SPECIAL_PRODUCT_COMMISSIONInfo c)
        {
            try
            {
                // Add passes the caller's UPDATE_DATE unchanged, unlike Upd, which stamps the
                // current time.
                SqlParameter[] pars = new SqlParameter[10];
                pars[0] = new SqlParameter("@SKU", c.SKU);
                pars[1] = new SqlParameter("@COMPANY_ID", c.COMPANY_ID);
                pars[2] = new SqlParameter("@SUB_ID", c.SUB_ID);
                pars[3] = new SqlParameter("@COMMISSION_TYPE", c.COMMISSION_TYPE);
                pars[4] = new SqlParameter("@PERCENTAGE", c.PERCENTAGE);
                pars[5] = new SqlParameter("@START_DATE", c.START_DATE);
                pars[6] = new SqlParameter("@END_DATE", c.END_DATE);
                pars[7] = new SqlParameter("@UPDATE_DATE", c.UPDATE_DATE);
                pars[8] = new SqlParameter("@USER_ID", c.USER_ID);
                pars[9] = new SqlParameter("@COMMENT", c.COMMENT);

                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_SPECIAL_PRODUCT_COMMISSION_Add]", pars);
                return true;
            }
            catch
            {
                // Any exception from building parameters or running the procedure becomes false,
                // so the caller cannot tell a database error from a bad argument.
                return false;
            }
        }

        /// <summary>
        /// 得到所有
        /// </summary>
        /// <returns></returns>
        public DataSet GetAll()
        {
            // Takes no parameters, so it returns every row the procedure selects, in whatever
            // tables it produces.
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_SPECIAL_PRODUCT_COMMISSION_Select]");
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sku"></param>
        /// <param name="comID"></param>
        /// <param name="subID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool Del(string sku, string comID, int subID, string type)
        {
            try
            {
                SqlParameter[] pars = new SqlParameter[4];
                pars[0] = new SqlParameter("@SKU", sku);
                pars[1] = new SqlParameter("@COMPANY_ID", comID);
                pars[2] = new SqlParameter("@SUB_ID", subID);
                pars[3] = new SqlParameter("@COMMISSION_TYPE", type);

                // Returns true once the procedure runs without error, even when no row matched the
                // key, because the affected-row count is not checked.
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_SPECIAL_PRODUCT_COMMISSION_Del]", pars);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public bool Upd(SPECIAL_PRODUCT_COMMISSIONInfo c)
        {
            try
            {
                SqlParameter[] pars = new SqlParameter[10];
                pars[0] = new SqlParameter("@SKU", c.SKU);
                pars[1] = new SqlParameter("@COMPANY_ID", c.COMPANY_ID);
                pars[2] = new SqlParameter("@SUB_ID", c.SUB_ID);
                pars[3] = new SqlParameter("@COMMISSION_TYPE", c.COMMISSION_TYPE);
                pars[4] = new SqlParameter("@PERCENTAGE", c.PERCENTAGE);
                pars[5] = new SqlParameter("@START_DATE", c.START_DATE);
                pars[6] = new SqlParameter("@END_DATE", c.END_DATE);
                // The caller's UPDATE_DATE is ignored here. The web server's local clock is used,
                // so rows edited through Upd record server time.
                pars[7] = new SqlParameter("@UPDATE_DATE", DateTime.Now);
                pars[8] = new SqlParameter("@USER_ID", c.USER_ID);
                pars[9] = new SqlParameter("@COMMENT", c.COMMENT);

                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_SPECIAL_PRODUCT_COMMISSION_Update]", pars);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 得到某一个
        /// </summary>
        /// <param name="sku"></param>
        /// <param name="comID"></param>
        /// <param name="subID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public SqlDataReader GetOne(string sku, string comID, int subID, string type)
        {
            SqlParameter[] pars = new SqlParameter[4];
            pars[0] = new SqlParameter("@SKU", sku);
            pars[1] = new SqlParameter("@COMPANY_ID", comID);
            pars[2] = new SqlParameter("@SUB_ID", subID);
            pars[3] = new SqlParameter("@COMMISSION_TYPE", type);

            // The open reader is handed to the caller, who must read and dispose it. The lookup is
            // the same one HasSet uses.
            return SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_SPECIAL_PRODUCT_COMMISSION_GetOne]", pars);
        }
    }
}
