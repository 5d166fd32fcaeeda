/*
 * Reads and writes rows of the PREFER_CARRIER table, which are keyed by owner ID, sub ID and
 * carrier name. The two lookup methods run a parameterized query through
 * DB.SqlHelper.ExecuteReader on Security.ConnectString. They copy at most the first row into a
 * PREFER_CARRIERInfo through SetPara, and return null when nothing matches. The add and update
 * methods pass model fields to stored procedures and return what ExecuteNonQuery reports. No state
 * is kept between calls.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using DB = Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// 优选承运商设置的接口
    /// </summary>
    public class Carrier
    {
        #region 根据优选承运商的名称获得数据表
         /// <summary>
        ///根据优选承运商的名称获得数据表
        /// </summary>
        /// <param name="Carrier">优选承运商名称</param>

        public PREFER_CARRIERInfo GetACarrier(string CompanyID, int subID, string Carrier)
        {
            PREFER_CARRIERInfo result = null;
            string commandText = "select * from PREFER_CARRIER where OWNER_ID =@OWNER_ID and SUB_ID=@SUB_ID  and CARRIER   =@CARRIER";
            // A null company ID or carrier name is replaced by an empty string before it is sent,
            // so these parameters always carry a string value.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@OWNER_ID", CompanyID ?? string.Empty),
                new SqlParameter("@SUB_ID", subID),
                new SqlParameter("@CARRIER", Carrier ?? string.Empty)
            };
            SqlDataReader dr = DB.SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, commandText, parameters);
            try
            {
                // Only the first matching row is read. If the key matches more than one row, the
                // rest are ignored, and with no ORDER BY the row picked is not fixed.
                if (dr.Read())
                {
                    result = new PREFER_CARRIERInfo();
                    SetPara(result, dr);
                }
            }
            finally
            {
                // Disposing in finally closes the reader even when SetPara throws, for example on
                // a missing column.
                if (dr != null)
                dr.Dispose();
            }
            // The result is null when no row matched, so callers must check for it.
            return result;
        }
        
        #endregion
                  
        #region 内部函数(获得优选承运商信息)
        /// <summary>
        /// Fills every field from the current reader row, so the reader must already be positioned
        /// by Read. ToString turns a DBNull column into an empty string, but Convert.ToInt32 cannot
        /// convert a DBNull SUB_ID and will throw.
        /// </summary>
        private void SetPara(PREFER_CARRIERInfo result, SqlDataReader dr)
        {
            result.ACCOUNT = dr["ACCOUNT"].ToString();
            result.CARRIER = dr["CARRIER"].ToString();
            result.EMAIL = dr["EMAIL"].ToString();
            result.NOTICE_METHOD = dr["NOTICE_METHOD"].ToString();
            result.OWNER_ID = dr["OWNER_ID"].ToString();
            result.PAYMENT_METHOD = dr["PAYMENT_METHOD"].ToString();
            result.PREFERRED = dr["PREFERRED"].ToString();
            result.SUB_ID = Convert.ToInt32(dr["SUB_ID"]);
        }
        #endregion
        #region 默认的承运商
        /// <summary>
        ///得到默认的承运商的信息
        /// </summary>
        /// <param name="CompanyID">公司代码</param>
        /// <param name="subID">子公司代码</param>
       public PREFER_CARRIERInfo GetPrefferedCarrier(string CompanyID,int subID)
        {
            PREFER_CARRIERInfo result = null;
            // The default carrier is the row flagged 'Y' for this owner and sub ID. If several
            // rows are flagged, the first one read is returned.
            string commandText = "select * from PREFER_CARRIER where PREFERRED='Y'  and  OWNER_ID =@OWNER_ID and SUB_ID=@SUB_ID";
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@OWNER_ID", CompanyID ?? string.Empty),
                new SqlParameter("@SUB_ID", subID)
            };
            SqlDataReader dr = DB.SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, commandText, parameters);
            try
            {
                if (dr.Read())
                {
                    result = new PREFER_CARRIERInfo();
                    SetPara(result, dr);
                }
            }
            finally
            {
                if (dr != null)
                dr.Dispose();
            }
            return result;
        }
        #region  增加优选承运商
        /// <summary>
        ///增加优选承运商
        /// </summary>
        /// <param name="carrier">优选承运商信息</param>

        public int AddCarrier(PREFER_CARRIERInfo carrier)
        {
            // Parameter names must match those of up_PREFER_CARRIER_Add. Values come straight from
            // the model without null replacement, and carrier itself must not be null.
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@PREFERRED",carrier.PREFERRED),  //内靠:是否是
                new SqlParameter("@OWNER_ID",carrier.OWNER_ID),//公司代码
                new SqlParameter("@SUB_ID",carrier.SUB_ID),//子公司代码
                new SqlParameter("@CARRIER",carrier.CARRIER),//优选承运商名称
                new SqlParameter("@ACCOUNT",carrier.ACCOUNT), //承运商帐号
                new SqlParameter("@PAYMENT_METHOD",carrier.PAYMENT_METHOD),//付款方式
                new SqlParameter("@NOTICE_METHOD",carrier.NOTICE_METHOD),  //通知方式
                new SqlParameter("@EMAIL",carrier.EMAIL)  //通知方式为邮件时，保存邮件地址
             }; 

            // The count returned depends on the procedure, and it is -1 when the procedure turns
            // row counting off.
            return DB.SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PREFER_CARRIER_Add]", parameters);
        }
        #endregion
        #endregion

        #region 更新优选承运商
           /// <summary>
        ///更新优选承运商的信息
        /// </summary>
        /// <param name="carrier">优选承运商的信息</param>
        public int UpdateCarrier(PREFER_CARRIERInfo carrier,string companyID,int subID,string Carrier)
        {
            // The row is located by the separate companyID, subID and Carrier arguments, which are
            // sent as the F_ parameters. The OWNER_ID, SUB_ID and CARRIER values of the passed
            // model are not sent at all.
            SqlParameter[] parameters = new SqlParameter[]{                
                new SqlParameter("@PREFERRED",carrier.PREFERRED),  //内靠:是否是
                new SqlParameter("@F_OWNER_ID",companyID),//公司代码
                new SqlParameter("@F_SUB_ID",subID),//子公司代码
                new SqlParameter("@F_CARRIER",Carrier),//优选承运商名称
                new SqlParameter("@ACCOUNT",carrier.ACCOUNT), //承运商帐号
                new SqlParameter("@PAYMENT_METHOD",carrier.PAYMENT_METHOD),//付款方式
                new SqlParameter("@NOTICE_METHOD",carrier.NOTICE_METHOD),  //通知方式
                new SqlParameter("@EMAIL",carrier.EMAIL)  //通知方式为邮件时，保存邮件地址
             }; 

            return DB.SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PREFER_CARRIER_Update]", parameters);
        }
        #endregion
    }
    
}
