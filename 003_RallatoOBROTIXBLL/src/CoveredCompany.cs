/*
 * Runs the stored procedures for covered-company records. Each method packs its arguments into
 * SqlParameters and runs one procedure through SqlHelper against Security.ConnectString. Add, Del
 * and Upd catch every exception and report only true or false. GetByID maps one row onto a
 * COVERED_COMPANYInfo, and HasSet checks whether a company, sub-ID and commission type combination
 * is already recorded. GetPrimary and GetSecond share one private query that differs only in the
 * commission type string, and return open readers that the caller must dispose. No state is kept
 * between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;

namespace Rallato.OBROTIX.BLL
{
    public class CoveredCompany
    {
        public DataSet GetAll()
        {
            // Returns every row the select procedure yields, with no filter; nothing is caught, so
            // database errors reach the caller.
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_COVERED_COMPANY_Select]");
        }

        public bool Add(COVERED_COMPANYInfo ci)
        {
            // Any exception, whether a connection failure, a procedure error or a rejected
            // parameter, is caught and turned into false, so the cause is not reported.
            try
            {
                // Add and Upd send the same nine parameters, including @ID, and the names must
                // match the procedure's parameters. A property left null leaves its parameter
                // unsupplied, which raises an exception and so returns false.
                SqlParameter[] paras = {
                        new SqlParameter("@ID",ci.ID),
                        new SqlParameter("@COMPANY_ID",ci.COMPANY_ID),
                        new SqlParameter("@SUB_ID",ci.SUB_ID),
                        new SqlParameter("@PERSON_ID",ci.PERSON_ID),
                        new SqlParameter("@START_DATE",ci.START_DATE),
                        new SqlParameter("@END_DATE",ci.END_DATE),
                        new SqlParameter("@COMMISSION_TYPE",ci.COMMISSION_TYPE),
                        new SqlParameter("@COMMENT",ci.COMMENT),
                        new SqlParameter("@USER_ID",ci.USER_ID)
                    };

                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_COVERED_COMPANY_Add]", paras);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Del(string id)
        {
            try
            {
                SqlParameter[] paras = { new SqlParameter("@ID", id) };

                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_COVERED_COMPANY_Del]", paras);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Upd(COVERED_COMPANYInfo ci)
        {
            try
            {
                SqlParameter[] paras = {
                        new SqlParameter("@ID",ci.ID),
                        new SqlParameter("@COMPANY_ID",ci.COMPANY_ID),
                        new SqlParameter("@SUB_ID",ci.SUB_ID),
                        new SqlParameter("@PERSON_ID",ci.PERSON_ID),
                        new SqlParameter("@START_DATE",ci.START_DATE),
                        new SqlParameter("@END_DATE",ci.END_DATE),
                        new SqlParameter("@COMMISSION_TYPE",ci.COMMISSION_TYPE),
                        new SqlParameter("@COMMENT",ci.COMMENT),
                        new SqlParameter("@USER_ID",ci.USER_ID)
                    };

                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_COVERED_COMPANY_Update]", paras);

                return true;
            }
            catch
            {
                return false;
            }
        }

        public COVERED_COMPANYInfo GetByID(string id)
        {
            try
            {
                // The object is created before the query, so when no row matches it comes back
                // with the same default-constructed shape the catch returns on failure. Callers
                // cannot tell "not found" from "error" by the result.
                COVERED_COMPANYInfo ci = new COVERED_COMPANYInfo();
                SqlParameter[] paras = { new SqlParameter("@ID", id) };

                using (SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_COVERED_COMPANY_GetByID]", paras))
                {
                    if (dr.Read())
                    {
                        // Each value goes through ToString and Trim before conversion. A NULL
                        // column becomes an empty string, which Convert.ToInt32 and
                        // Convert.ToDateTime reject with FormatException, sending the whole call
                        // to the catch. Dates round-trip through the current culture's string
                        // form.
                        ci.ID = Convert.ToInt32(dr["ID"].ToString().Trim());
                        ci.COMPANY_ID = dr["COMPANY_ID"].ToString();
                        ci.SUB_ID = Convert.ToInt32(dr["SUB_ID"].ToString().Trim());
                        ci.COMMISSION_TYPE = dr["COMMISSION_TYPE"].ToString();
                        ci.PERSON_ID = dr["PERSON_ID"].ToString();
                        ci.START_DATE = Convert.ToDateTime(dr["START_DATE"].ToString().Trim());
                        ci.END_DATE = Convert.ToDateTime(dr["END_DATE"].ToString().Trim());
                        ci.USER_ID = dr["USER_ID"].ToString();
                        ci.COMMENT = dr["COMMENT"].ToString();
                        // UPDATE_DATE is read here, but neither Add nor Upd sends it.
                        ci.UPDATE_DATE = Convert.ToDateTime(dr["UPDATE_DATE"].ToString().Trim());
                    }
                }

                return ci;
            }
            catch
            {
                return new COVERED_COMPANYInfo();
            }
        }

        public static bool HasSet(string companyID, int subID,string type)
        {
            SqlParameter[] paras = { 
                   new SqlParameter("@COMPANY_ID",companyID), 
                   new SqlParameter("@SUB_ID",subID) ,
                   new SqlParameter("@COMMISSION_TYPE",type)
            };
         
            // Any non-null scalar, including DBNull.Value, counts as already set; only a null
            // result gives false.
            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, "[up_COVERED_COMPANY_HasSet]", paras);
            if (obj != null)
            {
                return true;
            }
            else
                return false;
        }

        public DataSet GetByCompany(string companyID, int subID)
        {
            SqlParameter[] paras = { new SqlParameter("@COMPANY_ID", companyID), new SqlParameter("@SUB_ID", subID) };

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_COVERED_COMPANY_GetByCompany]", paras);
        }

        /// <summary>
        /// The caller owns the returned open reader and must dispose it.
        /// </summary>
        public SqlDataReader GetPrimary(string comID, int subID)
        {
            return GetByCompanyType(comID, subID, "PRIMARY");
        }

        public SqlDataReader GetSecond(string comID, int subID)
        {
            return GetByCompanyType(comID, subID, "SECOND");
        }

        private SqlDataReader GetByCompanyType(string comID,int subID,string type)
        {
            SqlParameter[] paras = {
                                       new SqlParameter("@COMPANY_ID",comID),
                                       new SqlParameter("@SUB_ID",subID),
                                       new SqlParameter("@COMMISSION_TYPE",type)
                                   };

            return SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_COVERED_COMPANY_GetByCompanyType]", paras);
        }

    }
}
