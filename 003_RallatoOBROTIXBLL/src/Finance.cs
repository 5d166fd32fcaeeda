/*
 * Reads and writes accounts-receivable (AR) records, invoice searches, expo records and drop-ship
 * addresses in a SQL Server database, always through SqlHelper with Security.ConnectString.
 * Finance builds an AR record from an invoice in GetAnARFromInvoie; Add then stores it and marks
 * the invoice, both in one transaction. Its search methods each pair an entry point with a string
 * builder that adds a WHERE clause only for non-empty arguments. A date equal to
 * SecurityHelper.DefaultDate stands for "no date": it is written as a null parameter and read back
 * from an empty column. Expo keeps one current record in its public field expo, which GetAnExpo
 * fills and which AddExpo and updateExpo read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using SecurityHelper = RalroVo.Utility.SecurityHelper;
using GenerateID = Rallato.OBROTIX.Utility.GenerateID;

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// Stateless service for AR_MASTER rows and the INVOICE rows they belong to; every method opens
    /// its own connection through SqlHelper, except Add, which manages one explicitly for its
    /// transaction.
    /// </summary>
    public class Finance
    {
        /// <summary>
        /// Returns true only when both the AR insert and the invoice update commit; any exception
        /// rolls back what was done and yields false, so callers never see the exception itself.
        /// </summary>
        public bool Add(AR_MASTERInfo arInfo)
        {
            SqlConnection conn = null;
            SqlTransaction sqltran = null;
            try
            {

                // The connection is opened here rather than inside SqlHelper so both statements
                // below can share one transaction.
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                sqltran = conn.BeginTransaction();
                // The order and count of these fourteen names must match what up_AR_MASTER_Add
                // expects; Edit builds the same list with F_AR_ID in the first slot.
                SqlParameter[] param = new SqlParameter[14];
                param[0] = new SqlParameter("AR_ID", arInfo.AR_ID);
                param[1] = new SqlParameter("INVOICE_ID", arInfo.INVOICE_ID);
                param[2] = new SqlParameter("ACCOUNTING_PERIOD", arInfo.ACCOUNTING_PERIOD);
                param[3] = new SqlParameter("COMPANY_ID", arInfo.COMPANY_ID);
                param[4] = new SqlParameter("SUB_ID", arInfo.SUB_ID);
                param[5] = new SqlParameter("AR_DATE", arInfo.AR_DATE);

                // Only these three dates are checked against DefaultDate; AR_DATE and UPDATE_DATE
                // are always sent as they are. The check compares short-date strings, so it
                // matches only when DefaultDate is written in the current culture's short-date
                // format.
                if (arInfo.LAST_ACTIVE_DATE.ToShortDateString() != SecurityHelper.DefaultDate)
                    param[6] = new SqlParameter("LAST_ACTIVE_DATE", arInfo.LAST_ACTIVE_DATE);
                else
                    param[6] = new SqlParameter("LAST_ACTIVE_DATE", null);
                if (arInfo.CLOSE_DATE.ToShortDateString() != SecurityHelper.DefaultDate)
                    param[7] = new SqlParameter("CLOSE_DATE", arInfo.CLOSE_DATE);
                else
                    param[7] = new SqlParameter("CLOSE_DATE", null);
                if (arInfo.DUE_DATE.ToShortDateString() != SecurityHelper.DefaultDate)
                    param[8] = new SqlParameter("DUE_DATE", arInfo.DUE_DATE);
                else
                    param[8] = new SqlParameter("DUE_DATE", null);
                param[9] = new SqlParameter("ORIGINAL_AMOUNT", arInfo.ORIGINAL_AMOUNT);
                param[10] = new SqlParameter("BALANCE", arInfo.BALANCE);
                param[11] = new SqlParameter("AR_TYPE", arInfo.AR_TYPE);
                param[12] = new SqlParameter("UPDATE_DATE", arInfo.UPDATE_DATE);
                param[13] = new SqlParameter("COMMENT", arInfo.COMMENT);
                // The insert runs first, so the invoice is never flagged AR='Y' without its AR row
                // existing in the same commit.
                SqlHelper.ExecuteNonQuery(sqltran, CommandType.StoredProcedure, "[up_AR_MASTER_Add]", param);

                // INVOICE_ID is an int on the model, so the number is appended directly; for
                // example, invoice 42 gives "... WHERE INVOICE_ID=42".
                string updateInvoice = "UPDATE INVOICE 	SET  AR='Y'		WHERE INVOICE_ID=" + arInfo.INVOICE_ID;
                SqlHelper.ExecuteNonQuery(sqltran, CommandType.Text, updateInvoice);
                sqltran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                // sqltran is null when the failure came from the constructor, Open or
                // BeginTransaction, so Rollback is attempted only after a transaction exists.
                if (sqltran != null)
                    sqltran.Rollback();
                return false;
            }
            finally
            {
                // Close is called only on an open connection, and Dispose runs whenever the object
                // was created, even if Open failed.
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                if (null != conn)
                {
                    conn.Dispose();
                }
            }
        }

		/// <summary>
		/// Returns the trimmed AR_ID of the first row the stored procedure yields for the invoice,
		/// or an empty string when there is none; callers test for emptiness to learn whether an AR
		/// exists.
		/// </summary>
		public static string HasARByInvoiceID( int invoiceID)
		{
			string AR_ID=string.Empty;
			SqlParameter[] param = new SqlParameter[1];
			param[0]=new SqlParameter("@INVOICE_ID",invoiceID);

			using (SqlDataReader rdr=SqlHelper.ExecuteReader(Security.ConnectString,CommandType.StoredProcedure,"[up_AR_MASTER_GetArByInvoiceID]",param))
			{
				if(rdr.Read())
				{
				 AR_ID=rdr["AR_ID"].ToString().Trim();
				}
			}
			return AR_ID;
		}

        /// <summary>
        /// Returns null when no row has this AR_ID. INVOICE_ID, ACCOUNTING_PERIOD, SUB_ID,
        /// ORIGINAL_AMOUNT and BALANCE must be non-null in the row, because an empty string from a
        /// DBNull makes int.Parse or double.Parse throw.
        /// </summary>
        public AR_MASTERInfo GetAnAR(int ARID)
		{
			AR_MASTERInfo arInfo=null;
			string strGetArSql="SELECT * FROM AR_MASTER WHERE AR_ID="+ARID;
			using (SqlDataReader rdr = SqlHelper.ExecuteReader(Security.ConnectString,CommandType.Text,strGetArSql))
			{
				if(rdr.Read())
				{
                    arInfo = new AR_MASTERInfo();
					arInfo.AR_ID=int.Parse(rdr["AR_ID"].ToString().Trim());

					arInfo.INVOICE_ID=int.Parse(rdr["INVOICE_ID"].ToString().Trim());
					arInfo.ACCOUNTING_PERIOD=int.Parse(rdr["ACCOUNTING_PERIOD"].ToString().Trim());
					arInfo.COMPANY_ID=rdr["COMPANY_ID"].ToString().Trim();
					arInfo.SUB_ID=int.Parse(rdr["SUB_ID"].ToString().Trim());
					// Each nullable date column reads back as DefaultDate when empty, mirroring
					// the null written by Add and Edit, so a round trip keeps "no date" as
					// DefaultDate.
					if(! string.IsNullOrEmpty(rdr["AR_DATE"].ToString().Trim()))
					{
					    arInfo.AR_DATE=DateTime.Parse(rdr["AR_DATE"].ToString().Trim());
					}
					else
					{
					    arInfo.AR_DATE=DateTime.Parse(SecurityHelper.DefaultDate);
					}
					if(! string.IsNullOrEmpty (rdr["LAST_ACTIVE_DATE"].ToString().Trim()))
					arInfo.LAST_ACTIVE_DATE=DateTime.Parse(rdr["LAST_ACTIVE_DATE"].ToString().Trim());
					else
					arInfo.LAST_ACTIVE_DATE=DateTime.Parse(SecurityHelper.DefaultDate);
					if(!string.IsNullOrEmpty(rdr["CLOSE_DATE"].ToString().Trim()))
					arInfo.CLOSE_DATE=DateTime.Parse(rdr["CLOSE_DATE"].ToString().Trim());
					else
					arInfo.CLOSE_DATE=DateTime.Parse(SecurityHelper.DefaultDate);
					if(!string.IsNullOrEmpty(rdr["DUE_DATE"].ToString().Trim()))
					arInfo.DUE_DATE=DateTime.Parse(rdr["DUE_DATE"].ToString().Trim());
					else
					arInfo.DUE_DATE=DateTime.Parse(SecurityHelper.DefaultDate);
					arInfo.ORIGINAL_AMOUNT=double.Parse(rdr["ORIGINAL_AMOUNT"].ToString().Trim());
					arInfo.BALANCE=double.Parse(rdr["BALANCE"].ToString().Trim());
					arInfo.AR_TYPE=rdr["AR_TYPE"].ToString().Trim();

					// Unlike the other dates, an empty UPDATE_DATE leaves the property at whatever
					// value a new AR_MASTERInfo holds.
					if(!string.IsNullOrEmpty(rdr["UPDATE_DATE"].ToString().Trim()))
					{
						arInfo.UPDATE_DATE=DateTime.Parse(rdr["UPDATE_DATE"].ToString().Trim());
					}

					arInfo.COMMENT=rdr["COMMENT"].ToString().Trim();
				}
			}


			return arInfo;

		}


        /// <summary>
        /// The key passed as F_AR_ID comes from the ARID argument, not arInfo.AR_ID, so a caller
        /// can target a row other than the one the model names. Returns the value of
        /// SqlHelper.ExecuteNonQuery.
        /// </summary>
        public int Edit(AR_MASTERInfo arInfo, int ARID)
        {
            SqlParameter[] param = new SqlParameter[14];
            param[0] = new SqlParameter("F_AR_ID", ARID);
            param[1] = new SqlParameter("INVOICE_ID", arInfo.INVOICE_ID);
            param[2] = new SqlParameter("ACCOUNTING_PERIOD", arInfo.ACCOUNTING_PERIOD);
            param[3] = new SqlParameter("COMPANY_ID", arInfo.COMPANY_ID);
            param[4] = new SqlParameter("SUB_ID", arInfo.SUB_ID);
            param[5] = new SqlParameter("AR_DATE", arInfo.AR_DATE);

            if (arInfo.LAST_ACTIVE_DATE.ToShortDateString() != SecurityHelper.DefaultDate)
                param[6] = new SqlParameter("LAST_ACTIVE_DATE", arInfo.LAST_ACTIVE_DATE);
            else
                param[6] = new SqlParameter("LAST_ACTIVE_DATE", null);
            if (arInfo.CLOSE_DATE.ToShortDateString() != SecurityHelper.DefaultDate)
                param[7] = new SqlParameter("CLOSE_DATE", arInfo.CLOSE_DATE);
            else
                param[7] = new SqlParameter("CLOSE_DATE", null);
            if (arInfo.DUE_DATE.ToShortDateString() != SecurityHelper.DefaultDate)
                param[8] = new SqlParameter("DUE_DATE", arInfo.DUE_DATE);
            else
                param[8] = new SqlParameter("DUE_DATE", null);
            param[9] = new SqlParameter("ORIGINAL_AMOUNT", arInfo.ORIGINAL_AMOUNT);
            param[10] = new SqlParameter("BALANCE", arInfo.BALANCE);
            param[11] = new SqlParameter("AR_TYPE", arInfo.AR_TYPE);
            param[12] = new SqlParameter("UPDATE_DATE", arInfo.UPDATE_DATE);
            param[13] = new SqlParameter("COMMENT", arInfo.COMMENT);
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_AR_MASTER_Update]", param);
        }
		/// <summary>
		/// Deletes by AR_ID only. The INVOICE row keeps AR='Y'.
		/// </summary>
		public int DeleteAR(int AR_ID)
		{
           string deleteAR = "delete from AR_MASTER WHERE AR_ID=" + AR_ID;
           return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, deleteAR);
		}
        /// <summary>
        /// Lists invoices that still have no AR record, meaning rows with AR='N' that are also
        /// absent from AR_MASTER; each non-empty argument narrows the result further.
        /// </summary>
        public DataSet GetInvoiceByCondition(string period, string invStart, string invEnd, string invID, string totalAmount)
		{
			string strQuerySql=GenSql(period,invStart,invEnd,invID,totalAmount);
			return(SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.Text,strQuerySql));
		}

        /// <summary>
        /// The invoice id is bound as a string parameter, and the server converts it for the
        /// comparison with INVOICE_ID.
        /// </summary>
        public DataSet GetArByInvoice(string invoiceID)
        {
            string getArSqlStr = "SELECT * FROM AR_MASTER WHERE INVOICE_ID=@INVOICE_ID";
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@INVOICE_ID", invoiceID);
            return (SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, getArSqlStr, param));
        }
       

        /// <summary>
        /// Builds, but does not save, a new AR record for an invoice. Balance and original amount
        /// both start at the invoice total, the period comes from SecurityHelper.GetPeriod, the id
        /// from GenerateID.GenARID, and the AR type from the type of the invoice's order.
        /// </summary>
        public AR_MASTERInfo GetAnARFromInvoie(INVOICEInfo iInfo)
        {
            AR_MASTERInfo arInfo = new AR_MASTERInfo();

            arInfo.ACCOUNTING_PERIOD = Int32.Parse(SecurityHelper.GetPeriod());
            arInfo.AR_DATE = DateTime.Now;

			arInfo.AR_ID = Convert.ToInt32( GenerateID.GenARID());

            Order odrBll = new Order();
            int orderid = iInfo.ORDER_ID;
            // Throws if GetAnOrder returns null for the invoice's ORDER_ID, since ORDER_TYPE is
            // read straight from the result.
            ORDERSInfo orderInfo = odrBll.GetAnOrder(orderid);
            arInfo.AR_TYPE = orderInfo.ORDER_TYPE;
            odrBll = null;
            arInfo.BALANCE = iInfo.TOTAL_AMOUNT;
            // CLOSE_DATE is set to DefaultDate so that Add writes it as null, which leaves a new
            // AR open.
            arInfo.CLOSE_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            arInfo.COMMENT = "";
            arInfo.COMPANY_ID = iInfo.COMPANY_ID;
            arInfo.DUE_DATE = iInfo.DUE_DATE;
            arInfo.INVOICE_ID = iInfo.INVOICE_ID;
            arInfo.LAST_ACTIVE_DATE = DateTime.Now;
            arInfo.ORIGINAL_AMOUNT = iInfo.TOTAL_AMOUNT;
            arInfo.SUB_ID = iInfo.SUB_ID;

            arInfo.UPDATE_DATE = DateTime.Now;
            return arInfo;
        }

       

        /// <summary>
        /// Returns invoices joined to their AR rows whose AR balance is still above zero, with that
        /// balance exposed as AR_BALANCE. All three arguments must be non-null because each is
        /// trimmed; an empty or blank one adds no filter.
        /// </summary>
        public DataSet GetNeededAppledByDCInvoice(string InvoieID, string CompanyId, string SubID)
        {
            string strSql =
              "select INvoice.*,AR_MASTER.AR_ID,AR_MASTER.BALANCE as AR_BALANCE from INVOICE \r\n"
            + "inner join AR_MASTER on AR_MASTER.INVOICE_ID=INVOICE.INVOICE_ID\r\n"
            + "where  AR_MASTER.BALANCE>0"

            ;
            List<SqlParameter> param = new List<SqlParameter>();
            // Each filter is bound as a parameter, so the SQL text grows while the parameter list
            // stays in step with it.
            if (InvoieID.Trim() != "")
            {
                strSql += " and INVOICE.INVOICE_ID=@INVOICE_ID";
                param.Add(new SqlParameter("@INVOICE_ID", InvoieID));
            }
            if (CompanyId.Trim() != "")
            {
                strSql += " and INVOICE.COMPANY_ID=@COMPANY_ID";
                param.Add(new SqlParameter("@COMPANY_ID", CompanyId));
            }
            if (SubID.Trim() != "")
            {
                strSql += " and INVOICE.SUB_ID=@SUB_ID";
                param.Add(new SqlParameter("@SUB_ID", SubID));
            }

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql, param.ToArray());
        }

        /// <summary>
        /// Trims every argument before GenSql2, so a null argument throws here, and whitespace-only
        /// input counts as no filter.
        /// </summary>
        public DataSet GetARByCondition( string invSart, string invEnd,  string DateStart,  string DateEnd, string CompanyID, string subID)
            {
                string strQuerySql = GenSql2(invSart.Trim(), invEnd.Trim(), DateStart.Trim(), DateEnd.Trim(), CompanyID.Trim(), subID.Trim());
			    return(SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.Text,strQuerySql));
		    }
            public DataSet GetARByConditionHasBalance(string invSart, string invEnd, string DateStart, string DateEnd, string CompanyID, string subID)
            {
                string strQuerySql = GenSql2(invSart.Trim(), invEnd.Trim(), DateStart.Trim(), DateEnd.Trim(), CompanyID.Trim(), subID.Trim());
                // Works only because GenSql2 always ends with a WHERE clause; for example, with no
                // filters the final text ends in " where 1=1  AND BALANCE>0".
                strQuerySql = strQuerySql + " AND BALANCE>0";
                return (SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strQuerySql));
            }
            /// <summary>
            /// Selects AR rows by accounting period and a due-date range, with each bound optional.
            /// </summary>
            public DataSet GetARCashFlow(string AcctPeriod, string StartDueDate, string EndDueDate)
            {
                string strQuerySql = GenSql3(AcctPeriod,  StartDueDate, EndDueDate);
                return (SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strQuerySql));
            }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; "a'b" becomes
        /// "a''b". A null value throws, which is why the builders test IsNullOrEmpty first.
        /// </summary>
        private static string SqlText(string value)
        {
            return value.Replace("'", "''");
        }

		/// <summary>
		/// Example: with only invID "42", the result is "select * from INVOICE p  where AR='N'  and
		/// p.INVOICE_ID='42' AND p.INVOICE_ID not in (select INVOICE_ID from AR_MASTER )".
		/// </summary>
		private string GenSql(string period,string invStart,string invEnd,string invID,string totalAmount)
		{
			string strSel="select * from INVOICE p ";
            string strWhere = " where AR='N' ";
			string s="'";

			if(!string.IsNullOrEmpty(period))
			{
				strWhere=strWhere+" and p.ACCOUNTING_PERIOD='"+SqlText(period)+s;
			}

			if(!string.IsNullOrEmpty(invStart))
			{
				strWhere=strWhere+" and p.INVOICE_DATE>='"+SqlText(invStart)+s;
			}

			if(!string.IsNullOrEmpty(invEnd))
			{
				strWhere=strWhere+" and p.INVOICE_DATE<='"+SqlText(invEnd)+s;
			}
			if(!string.IsNullOrEmpty(invID))
			{
				strWhere=strWhere+" and p.INVOICE_ID='"+SqlText(invID)+s;
			}
			if(!string.IsNullOrEmpty(totalAmount))
			{
				strWhere=strWhere+" and p.TOTAL_AMOUNT='"+SqlText(totalAmount)+s;
			}


            // This subquery excludes invoices that already have an AR row even when their AR flag
            // is still 'N'.
            strWhere += " AND p.INVOICE_ID not in (select INVOICE_ID from AR_MASTER )";
			return strSel+strWhere;
		}

        /// <summary>
        /// Every filter value is compared as a quoted string, so the INVOICE_ID range leaves the
        /// conversion to SQL Server. With only CompanyID "C1", the clause is " where 1=1  and
        /// p.COMPANY_ID  ='C1'".
        /// </summary>
        private string GenSql2(string invSart, string invEnd,  string DateStart,  string DateEnd, string CompanyID, string subID	)
        {
            string strSel = "select * from AR_MASTER p ";
            string strWhere = " where 1=1 "; //1=1的好处是保证where后至少有一个条件语句。
            string s = "'";


            if (!string.IsNullOrEmpty(invSart))
            {
                strWhere = strWhere + " and p.INVOICE_ID>='" + SqlText(invSart) + s;
            }

            if (!string.IsNullOrEmpty(invEnd))
            {
                strWhere = strWhere + " and p.INVOICE_ID<='" + SqlText(invEnd) + s;
            }
            if (!string.IsNullOrEmpty(DateStart))
            {
                strWhere = strWhere + " and p.AR_DATE >='" + SqlText(DateStart) + s;
            }
            if (!string.IsNullOrEmpty(DateEnd))
            {
                strWhere = strWhere + " and p.AR_DATE <='" + SqlText(DateEnd) + s;
            }

            if (!string.IsNullOrEmpty(CompanyID))
            {
                strWhere = strWhere + " and p.COMPANY_ID  ='" + SqlText(CompanyID) + s;
            }
            if (!string.IsNullOrEmpty(subID))
            {
                strWhere = strWhere + " and p.SUB_ID   ='" + SqlText(subID) + s;
            }


            return strSel + strWhere;
        }

        private string GenSql3(string AcctPeriod, string StartDueDate, string EndDueDate)
        {

            string strSel = "select * from AR_MASTER p ";
            string strWhere = " where 1=1 "; //1=1的好处是保证where后至少有一个条件语句。
            string s = "'";

            // Emptiness is judged on the trimmed value, but the untrimmed value goes into the
            // literal, so " 5" still filters on " 5". A null argument throws at Trim.
            if (!string.IsNullOrEmpty(AcctPeriod.Trim()))
            {
                strWhere = strWhere + " and p.ACCOUNTING_PERIOD ='" + SqlText(AcctPeriod) + s;
            }
            if (!string.IsNullOrEmpty(StartDueDate.Trim()))
            {
                strWhere = strWhere + " and p.DUE_DATE>='" + SqlText(StartDueDate) + s;
            }

            if (!string.IsNullOrEmpty(EndDueDate.Trim()))
            {
                strWhere = strWhere + " and p.DUE_DATE <='" + SqlText(EndDueDate) + s;
            }

            return strSel + strWhere;
        }

		
		// /月结
        public DataSet GetARMasterMonthEnd(string period)
		{
			string strQuerySql=GenSqlForGetARMaster(period);
			return(SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.Text,strQuerySql));
		}

		public string GenSqlForGetARMaster(string period)
		{
            // CONVERT style 101 turns each date column into text in mm/dd/yyyy form, so the
            // DataSet holds strings in those columns, not dates.
            string strSel = "select AR_ID,AR_TYPE,INVOICE_ID,ACCOUNTING_PERIOD,COMPANY_ID,SUB_ID,CONVERT(VARCHAR(30),AR_DATE,101) AS AR_DATE,CONVERT(VARCHAR(30),LAST_ACTIVE_DATE,101) AS LAST_ACTIVE_DATE,CONVERT(VARCHAR(30),CLOSE_DATE,101) AS CLOSE_DATE,CONVERT(VARCHAR(30),DUE_DATE,101) AS DUE_DATE,ORIGINAL_AMOUNT,BALANCE,COMMENT from AR_MASTER p ";
			string strWhere=" where 1=1 ";  //1=1的好处是保证where后至少有一个条件语句。
			string s="'";

			if(!string.IsNullOrEmpty(period))
			{
				strWhere=strWhere+" and p.ACCOUNTING_PERIOD='"+SqlText(period)+s;
			}

			return strSel+strWhere;
		}


        /// <summary>
        /// Each of the four arguments is optional; null or empty adds no filter, so all empty
        /// returns every AR row in the same column layout as the month-end query.
        /// </summary>
        public DataSet GetARMasterReport(string company, string subID, string type, string period)
		{
			string strQuerySql=GenSqlForARMasterReport(company,subID,type,period);
			return(SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.Text,strQuerySql));
		}

        public string GenSqlForARMasterReport(string company, string subID, string type, string period)
		{
            string strSel = "select AR_ID,AR_TYPE,INVOICE_ID,ACCOUNTING_PERIOD,COMPANY_ID,SUB_ID,CONVERT(VARCHAR(30),AR_DATE,101) AS AR_DATE,CONVERT(VARCHAR(30),LAST_ACTIVE_DATE,101) AS LAST_ACTIVE_DATE,CONVERT(VARCHAR(30),CLOSE_DATE,101) AS CLOSE_DATE,CONVERT(VARCHAR(30),DUE_DATE,101) AS DUE_DATE,ORIGINAL_AMOUNT,BALANCE,COMMENT from AR_MASTER p ";
			string strWhere=" where 1=1 "; //1=1的好处是保证where后至少有一个条件语句。
			string s="'";

			if(!string.IsNullOrEmpty(type))
			{
				strWhere=strWhere+" and p.AR_TYPE='"+SqlText(type)+s;
			}

			if(!string.IsNullOrEmpty(period))
			{
				strWhere=strWhere+" and p.ACCOUNTING_PERIOD='"+SqlText(period)+s;
			}

			if(!string.IsNullOrEmpty(company))
			{
				strWhere=strWhere+" and p.COMPANY_ID='"+SqlText(company)+s;
			}

			if(!string.IsNullOrEmpty(subID))
			{
				strWhere=strWhere+" and p.SUB_ID='"+SqlText(subID)+s;
			}
			return strSel+strWhere;
		}



        public DataSet GetARInvoiceSummaryByBody(string primary, string second)
        {
            string strQuerySql = GenSqlForGetARInvoiceSummaryByBody( primary,  second);
            return (SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strQuerySql));
        }

        /// <summary>
        /// Lists invoices that have an AR row, optionally limited by primary and/or secondary
        /// salesperson; the inner join drops invoices with no AR.
        /// </summary>
        public string GenSqlForGetARInvoiceSummaryByBody(string primary, string second)
        {
            string strSel = "select a.AR_ID,a.AR_TYPE,a.INVOICE_ID,p.COMPANY_ID,p.SUB_ID,p.ORDER_ID,p.PO,p.PRIMARY_SALES,p.SECOND_SALES,p.CARRIER,CONVERT(VARCHAR(30),p.SHIP_DATE,101) AS SHIP_DATE,CONVERT(VARCHAR(30),p.INVOICE_DATE,101) AS INVOICE_DATE,CONVERT(VARCHAR(30),p.DUE_DATE,101) AS DUE_DATE,AMOUNT,p.FREIGHT,p.TAX,p.HANDLING_FEE,p.PAID_AMOUNT,p.DISCOUNT,p.TOTAL_AMOUNT,p.PRINTED,p.COMPLETE,p.DROPSHIP,p.BOXES,CONVERT(VARCHAR(30),p.COMPLETE_DATE,101) AS COMPLETE_DATE from INVOICE p";
            string strWhere = " where 1=1 "; //1=1的好处是保证where后至少有一个条件语句。
            string s = "'";
            strSel += " inner join AR_MASTER a on a.INVOICE_ID=p.INVOICE_ID ";

            if (!string.IsNullOrEmpty(primary))
            {
                strWhere = strWhere + " and p.PRIMARY_SALES='" + SqlText(primary) + s;
            }

            if (!string.IsNullOrEmpty(second))
            {
                strWhere = strWhere + " and p.SECOND_SALES='" + SqlText(second) + s;
            }
            
            
            return strSel + strWhere;
        }


    }

    /// <summary>
    /// Expo data access. GetAnExpo loads one expo into the expo field, and AddExpo and updateExpo
    /// send whatever that field holds, so it must be set first by GetAnExpo or by assignment.
    /// </summary>
    public class Expo
    {
        /// <summary>
        /// Shared state between the load and save methods; it becomes null after GetAnExpo finds no
        /// matching row.
        /// </summary>
        public EXPOInfo expo;

        /// <summary>
        /// Reads from view_EXPO_ORDER. The two count arguments act as strict lower bounds; for
        /// example, OrdersCount "3" keeps only expos with more than 3 orders. All three arguments
        /// must be non-null because each is trimmed.
        /// </summary>
        public DataSet GetExpos(string expoID,string OrdersCount,string ProductQuatity)
        {
            string strSql =
                "select * from view_EXPO_ORDER WHERE 1=1";
            List<SqlParameter> param = new List<SqlParameter>();
            if (expoID.Trim() != "")
            {
                strSql += " and EXPO_ID=@EXPO_ID";
                param.Add(new SqlParameter("@EXPO_ID", expoID));
            }
            if (OrdersCount.Trim() != "")
            {
                strSql += " and EXPO_ORDER>@EXPO_ORDER";
                param.Add(new SqlParameter("@EXPO_ORDER", OrdersCount));
            }
            if (ProductQuatity.Trim() != "")
            {
                strSql += " and EXPO_QUATITY>@EXPO_QUATITY";
                param.Add(new SqlParameter("@EXPO_QUATITY", ProductQuatity));
            }

           return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql, param.ToArray());
        }
        public DataSet GetExpos(string expoID)  
        {
            string strSql =
                "select * from view_EXPO_ORDER WHERE EXPO_ID=@EXPO_ID";
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@EXPO_ID", expoID);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql, param);
        }

        /// <summary>
        /// Replaces expo with a fresh object before reading, so a previous record is discarded even
        /// when no row is found. START_DATE, END_DATE, LAST_ATTENDED_DATE and FEE must be
        /// non-empty, or Parse throws and expo is left partly filled.
        /// </summary>
        public void GetAnExpo(string expoID)
        {
            expo = new EXPOInfo();
            string strSql =
                "select * from view_EXPO_ORDER WHERE EXPO_ID=@EXPO_ID";
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@EXPO_ID", expoID);
            using (SqlDataReader rdr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, strSql, param))
           {
               if(rdr.Read())
               {
                   expo.CITY = rdr["CITY"].ToString();
                   expo.COMMENT = rdr["COMMENT"].ToString();
                   expo.CITY = rdr["CITY"].ToString();
                   expo.COUNTRY = rdr["COUNTRY"].ToString();
                   expo.START_DATE = DateTime.Parse(rdr["START_DATE"].ToString().Trim());
                   expo.END_DATE = DateTime.Parse(rdr["END_DATE"].ToString().Trim());
                   expo.LAST_ATTENDED_DATE = DateTime.Parse(rdr["LAST_ATTENDED_DATE"].ToString().Trim());
                   expo.COMMENT = rdr["COMMENT"].ToString();
                   expo.EXPO_ID = rdr["EXPO_ID"].ToString();
                   expo.FEE = Double.Parse(rdr["FEE"].ToString().Trim());
                   expo.NAME = rdr["NAME"].ToString();
                   expo.STATE = rdr["STATE"].ToString();
               }
               else
                   expo = null;
           }

        }
        /// <summary>
        /// Deletes from the EXPO table, while reads come from view_EXPO_ORDER.
        /// </summary>
        public int DelExpo(string expoID)
        {
            string strSql =
                "DELETE from EXPO WHERE EXPO_ID=@EXPO_ID";
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@EXPO_ID", expoID);
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, strSql, param);

        }
        /// <summary>
        /// Inserts a row carrying only EXPO_ID; every other column is left to the table's defaults.
        /// </summary>
        public int AddExpoInOrder(string expoID)
        { 
        	string strSql="INSERT INTO EXPO(EXPO_ID) VALUES (@EXPO_ID)";
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@EXPO_ID", expoID);
			return SqlHelper.ExecuteNonQuery(Security.ConnectString,CommandType.Text,strSql,param);
                    
        }

        /// <summary>
        /// Throws NullReferenceException if expo is null, for example after GetAnExpo found
        /// nothing.
        /// </summary>
        public int AddExpo()
        {
			SqlParameter[] para=new SqlParameter [10];
			para[0] = new SqlParameter("@EXPO_ID",expo.EXPO_ID);
			para[1] = new SqlParameter("@FEE",expo.FEE);
			para[2] = new SqlParameter("@CITY",expo.CITY);
			para[3] = new SqlParameter("@STATE",expo.STATE);
			para[4] = new SqlParameter("@COUNTRY",expo.COUNTRY);
			para[5] = new SqlParameter("@NAME",expo.NAME);
			para[6] = new SqlParameter("@START_DATE",expo.START_DATE);
			para[7] = new SqlParameter("@END_DATE",expo.END_DATE);
			para[8] = new SqlParameter("@LAST_ATTENDED_DATE",expo.LAST_ATTENDED_DATE);
            para[9] = new SqlParameter("@COMMENT", expo.COMMENT);
			return SqlHelper.ExecuteNonQuery(Security.ConnectString,CommandType.StoredProcedure,"[up_EXPO_Add]",para);
        }
        /// <summary>
        /// The key comes from expoID, not expo.EXPO_ID, so an expo loaded under one id can be
        /// written over another.
        /// </summary>
        public int updateExpo(string expoID)
        {
            SqlParameter[] para = new SqlParameter[10];
            para[0] = new SqlParameter("@F_EXPO_ID",expoID);
            para[1] = new SqlParameter("@FEE", expo.FEE);
            para[2] = new SqlParameter("@CITY", expo.CITY);
            para[3] = new SqlParameter("@STATE", expo.STATE);
            para[4] = new SqlParameter("@COUNTRY", expo.COUNTRY);
            para[5] = new SqlParameter("@NAME", expo.NAME);
            para[6] = new SqlParameter("@START_DATE", expo.START_DATE);
            para[7] = new SqlParameter("@END_DATE", expo.END_DATE);
            para[8] = new SqlParameter("@LAST_ATTENDED_DATE", expo.LAST_ATTENDED_DATE);
            para[9] = new SqlParameter("@COMMENT", expo.COMMENT);
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_EXPO_Update]",para);
        }
    }
    public class DropShipAddress
    {

        /// <summary>
        /// Returns the first address row for the order, or null when the stored procedure returns
        /// none; ORDER_ID must be numeric text, or Convert.ToInt32 throws.
        /// </summary>
        public DROP_SHIP_ADDRESSInfo GetByOrderID(int orderID)
        {
            DROP_SHIP_ADDRESSInfo drSpInfo = null;
            SqlParameter[] param = new SqlParameter[1];
            param[0] = new SqlParameter("@ORDER_ID", orderID);
            using (SqlDataReader rdr = SqlHelper.ExecuteReader(Security.ConnectString,CommandType.StoredProcedure,"[up_DROP_SHIP_ADDRESS_GetOne]",param))
            {
                if (rdr.Read())
                {
                    drSpInfo = new DROP_SHIP_ADDRESSInfo();
                    drSpInfo.ADDRESS_1 = rdr["ADDRESS_1"].ToString();
                    drSpInfo.ADDRESS_2 = rdr["ADDRESS_2"].ToString();
                    drSpInfo.CITY = rdr["CITY"].ToString();
                    drSpInfo.COUNTRY = rdr["COUNTRY"].ToString();
                    drSpInfo.NAME = rdr["NAME"].ToString();
                    drSpInfo.ORDER_ID = Convert.ToInt32(rdr["ORDER_ID"].ToString().Trim());
                    drSpInfo.PROVINCE = rdr["PROVINCE"].ToString();
                    drSpInfo.STATE = rdr["STATE"].ToString();
                    drSpInfo.ZIP = rdr["ZIP"].ToString();
                }
            }
            return drSpInfo;
        }
    }
}
