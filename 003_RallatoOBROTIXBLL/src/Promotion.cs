/*
 * Reads and writes PROMOTION records, keyed by the promotion name, mostly through stored
 * procedures plus one ad hoc search query. The public promotion field is the working record.
 * GetAPromotion fills it or sets it to null, and AddPromotion and UpdateAPromotion read their
 * values from it, so it must hold a record before either is called.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;

namespace Rallato.OBROTIX.BLL
{
    public class Promotion
    {

        #region
        /// <summary>
        /// Store the promotion info instance
        /// </summary>
        public PROMOTIONInfo promotion;
        #endregion


        /// <summary>
        /// Add a promotion
        /// </summary>
        public int AddPromotion()
        {
            // Returns whatever ExecuteNonQuery reports for the procedure. A null promotion field
            // throws NullReferenceException before the call is made.
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTION_Add]"
                , new SqlParameter("@PROMOTION",promotion.PROMOTION ),
                 new SqlParameter("@APPROVED_BY", promotion.APPROVED_BY ),
                 new SqlParameter("@START_DATE", promotion.START_DATE),
                 new SqlParameter("@END_DATE", promotion.END_DATE),
                 new SqlParameter("@UPDATE_DATE", promotion.UPDATE_DATE ),
                 new SqlParameter("@USER_ID", promotion.USER_ID),
                 new SqlParameter("@COMMENT", promotion.COMMENT));
        }

        /// <summary>
        /// Get the promotions matching the date and name from the database.
        /// </summary>
        public DataSet GetPromotions(string date,string promotionName)
        {
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text,GenSearchSql(date,promotionName));
        }

        #region
        /// <summary>
        /// Generate search sql
        /// </summary>
        private string GenSearchSql(string date, string promotionName)
        {
            // "WHERE 1=1" lets each optional filter start with "and". With both arguments empty
            // every promotion is returned, and a name of Spring adds "and PROMOTION like
            // '%Spring%'", so any name containing it matches.
            string result = "SELECT * FROM [PROMOTION] WHERE 1=1 ";
            if (!string.IsNullOrEmpty(date))
            {
                // The date string is passed as a quoted literal, so the database converts it and
                // decides whether it falls inside the range.
                result=result+"and '"+date.Replace("'", "''")+"' between [START_DATE] and [END_DATE]";
            }
            if (!string.IsNullOrEmpty(promotionName))
            {
                result = result + "and PROMOTION like '%" + promotionName.Replace("'", "''") + "%'";
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Get a promotion object
        /// </summary>
        public void GetAPromotion(string promotion)
        {
            // Only the first row is read, and a missing row leaves promotion null. A NULL date
            // column becomes an empty string, which Convert.ToDateTime rejects with a
            // FormatException.
            using (SqlDataReader reader = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTION_GetOne]"
                ,new SqlParameter("@PROMOTION",promotion )))
            {
                if (reader.Read())
                {
                    this.promotion = new PROMOTIONInfo();
                    this.promotion.PROMOTION = reader["PROMOTION"].ToString().Trim();
                    this.promotion.APPROVED_BY = reader["APPROVED_BY"].ToString().Trim();
                    this.promotion.START_DATE = Convert.ToDateTime(reader["START_DATE"].ToString().Trim());
                    this.promotion.END_DATE = Convert.ToDateTime(reader["END_DATE"].ToString().Trim());
                    this.promotion.UPDATE_DATE = Convert.ToDateTime(reader["UPDATE_DATE"].ToString().Trim());
                    this.promotion.USER_ID = reader["USER_ID"].ToString().Trim();
                    this.promotion.COMMENT = reader["COMMENT"].ToString().Trim();

                }
                else
                {
                    this.promotion = null;
                }
            }
            
        }

        /// <summary>
        /// Update a promotion object
        /// </summary>
        public int UpdateAPromotion(string promotion)
        {
            // The key comes from the argument and the other values from the promotion field.
            // APPROVED_BY is not among the parameters sent.
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTION_Update]"
                , new SqlParameter("@PROMOTION", promotion ),
               new SqlParameter("@START_DATE", this.promotion.START_DATE),
                 new SqlParameter("@END_DATE", this.promotion.END_DATE),
                 new SqlParameter("@UPDATE_DATE", this.promotion.UPDATE_DATE),
                 new SqlParameter("@USER_ID", this.promotion.USER_ID),
                 new SqlParameter("@COMMENT", this.promotion.COMMENT));
        }

        /// <summary>
        /// Delete a promotion object by its PROMOTION field which is the PK.
        /// </summary>
        public int DelAPromotion(string promotion)
        {
            // Only the key is passed, so the procedure decides which rows the delete reaches.
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTION_Del]"
                ,new SqlParameter("@PROMOTION",promotion ));
        }
    }
}
