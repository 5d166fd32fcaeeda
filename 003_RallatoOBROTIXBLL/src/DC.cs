/*
 * Reads, writes and settles DC_MEMO rows, and ties them to AR_MASTER balances through DC_TRANS
 * rows, all through SqlHelper against Security.ConnectString. GetADC_Memo turns an empty DC_DATE
 * or COMPLETE_DATE into SecurityHelper.DefaultDate, and Add, Add2 and Edit turn that default back
 * into a COMPLETE_DATE parameter with a null value, so a memo can be read and saved again without
 * gaining a completion date. Add, CounteractDCAR and DCPostAr each open their own connection and
 * transaction, so their memo, AR and DC_TRANS changes commit or roll back together. DCPostAR runs
 * DCPostAr once per memo against a single AR, and the AR's in-memory BALANCE, lowered after each
 * commit, limits what the next memo may settle. The search methods build SELECT text from
 * whichever optional filters are non-blank.
 */
using RalroVo.Utility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;

namespace Rallato.OBROTIX.BLL
{
	/// <summary>
	/// DC 的摘要说明。
	/// </summary>
	public class DC
	{
		/// <summary>
		/// 借贷条
		/// </summary>
		public DC_MEMOInfo GetADC_Memo(string DC_ID)
		{
			// Stays null when no row has this DC_ID, so callers must check for null.
			DC_MEMOInfo model = null;
			string strSql = "SELECT * FROM DC_MEMO WHERE DC_ID=@DC_ID";
			SqlParameter[] parms = new SqlParameter[]{
														 new SqlParameter("@DC_ID",DC_ID)};
			using (SqlDataReader dr= SqlHelper.ExecuteReader(Security.ConnectString,CommandType.Text, strSql, parms))
			{
				// Only the first row is mapped; any further rows with the same DC_ID are ignored.
				if (dr.Read())
				{
					model = new DC_MEMOInfo();
					model.DC_ID = int.Parse(dr["DC_ID"].ToString().Trim());
					model.COMPANY_ID=dr["COMPANY_ID"].ToString().Trim();
					model.SUB_ID=int.Parse(dr["SUB_ID"].ToString().Trim());
					// A NULL column reads back as an empty string, so a missing date becomes
					// SecurityHelper.DefaultDate; the write methods compare against the same value
					// to store null again.
					if( string.IsNullOrEmpty(dr["DC_DATE"].ToString().Trim()))
						model.DC_DATE=System.Convert.ToDateTime(SecurityHelper.DefaultDate);
					else
						model.DC_DATE=DateTime.Parse(dr["DC_DATE"].ToString().Trim());
					// INVOICE_ID, AMOUNT, BALANCE and UPDATE_DATE have no empty-value branch, so a
					// NULL in any of them makes Parse throw out of this method.
					model.INVOICE_ID=int.Parse(dr["INVOICE_ID"].ToString().Trim());
					model.DC=dr["DC"].ToString().Trim();
					model.DC_TYPE=dr["DC_TYPE"].ToString().Trim();
					model.DC_NUMBER=dr["DC_NUMBER"].ToString().Trim();
					model.AMOUNT=double.Parse(dr["AMOUNT"].ToString().Trim());
					model.BALANCE=double.Parse(dr["BALANCE"].ToString().Trim());
					model.APPROVED_BY=dr["APPROVED_BY"].ToString().Trim();
					model.ENTERED_BY=dr["ENTERED_BY"].ToString().Trim();
					if( string.IsNullOrEmpty(dr["COMPLETE_DATE"].ToString().Trim()))
						model.COMPLETE_DATE=System.Convert.ToDateTime(SecurityHelper.DefaultDate);
					else
						model.COMPLETE_DATE=DateTime.Parse(dr["COMPLETE_DATE"].ToString().Trim());
					model.UPDATE_DATE=DateTime.Parse(dr["UPDATE_DATE"].ToString().Trim());
					model.COMMENT=dr["COMMENT"].ToString().Trim();
				}
			}
			return model;
		}

		public bool Add(DC_MEMOInfo dcInfo,IList<AR_MASTERInfo> Ars)
		{
			// Declared outside the try so that the catch can roll back and the finally can close
			// whatever was opened before a failure.
			SqlConnection con = null;
			SqlTransaction tran = null;
			try
			{
				con = new SqlConnection(Security.ConnectString);
				con.Open();
				tran = con.BeginTransaction();

				// The array keeps the procedure's parameter order: slots 0 to 11 and 13 to 14 are
				// filled here, and slot 12 is left null for COMPLETE_DATE, which is chosen below.
				SqlParameter[] parms = new SqlParameter[]{
															 new SqlParameter("DC_ID",dcInfo.DC_ID),
															 new SqlParameter("COMPANY_ID",dcInfo.COMPANY_ID),
															 new SqlParameter("SUB_ID",dcInfo.SUB_ID),
															 new SqlParameter("DC_DATE",dcInfo.DC_DATE),
															 new SqlParameter("INVOICE_ID",dcInfo.INVOICE_ID),
															 new SqlParameter("DC",dcInfo.DC),
															 new SqlParameter("DC_TYPE",dcInfo.DC_TYPE),
															 new SqlParameter("DC_NUMBER",dcInfo.DC_NUMBER),
															 new SqlParameter("AMOUNT",dcInfo.AMOUNT),
															 new SqlParameter("BALANCE",dcInfo.BALANCE),
															 new SqlParameter("APPROVED_BY",dcInfo.APPROVED_BY),
															 new SqlParameter("ENTERED_BY",dcInfo.ENTERED_BY),
															 
															 
															 
															 
															 null,
															 new SqlParameter("UPDATE_DATE",dcInfo.UPDATE_DATE),
															 new SqlParameter("COMMENT",dcInfo.COMMENT)
														 };


				// Example: a COMPLETE_DATE that came from the default date gives the same
				// short-date text as DefaultDate, so slot 12 gets a null value; any other date is
				// sent as it is. The match depends on ToShortDateString using the same format as
				// DefaultDate.
				if (dcInfo.COMPLETE_DATE.ToShortDateString() !=SecurityHelper.DefaultDate)
				{
					parms[12]= new SqlParameter("COMPLETE_DATE",dcInfo.COMPLETE_DATE);
				}
				else
				{
					parms[12]= new SqlParameter("COMPLETE_DATE",null);
				}


				// Runs on the transaction, so if any later step fails the inserted memo is rolled
				// back too.
				SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_DC_MEMO_Add]", parms);


				//设置为完成

				SqlParameter[] parmsC = new SqlParameter[]{ 
															  new SqlParameter("@DC_ID",dcInfo.DC_ID),
															  new SqlParameter("@BALANCE",dcInfo.BALANCE)
														  };
				// Called straight after the insert with the memo's own BALANCE, inside the same
				// transaction.
				SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_DC_MEMO_Update_SET_COMPLETE]", parmsC);
				// For each AR, writes one DC_TRANS row for ar.ThisTimePaid and then lowers that
				// AR's balance. With an empty list, only the memo insert, the completion call and
				// the invoice update run.
				foreach (AR_MASTERInfo ar in Ars)
				{
					// Each row gets a new ID from GenerateID and the current time as
					// DC_TRANS_DATE, while UPDATE_DATE and COMMENT are copied from the memo.
					SqlParameter[] parms1 = new SqlParameter[]{
																  new SqlParameter("DC_TRANS_ID",GetDCTransID()),
					                                              new SqlParameter("DC_ID",dcInfo.DC_ID),
					                                              new SqlParameter("DC_TRANS_DATE",DateTime.Now),
					                                              new SqlParameter("DC",dcInfo.DC),
					                                              new SqlParameter("AMOUNT",ar.ThisTimePaid),
					                                              new SqlParameter("AR_ID",ar.AR_ID),
					                                              new SqlParameter("ENTERED_BY",dcInfo.ENTERED_BY),
					                                              new SqlParameter("UPDATE_DATE",dcInfo.UPDATE_DATE),
					                                              new SqlParameter("COMMENT",dcInfo.COMMENT)
					                                              
				                                              };
					SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_DC_TRANS_Add]", parms1);
					SqlParameter[] parms4 = new SqlParameter[]{
																  new SqlParameter("@AR_ID",ar.AR_ID),
																  new SqlParameter("@BALANCE",ar.ThisTimePaid)
															  };
					// Takes this payment off the stored balance, which may have changed since ar was read.
					SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_AR_MASTER_UpdBalance]", parms4);
				}
				SqlParameter[] parms3 = new SqlParameter[]{ 
															  new SqlParameter("@INVOICE_ID",dcInfo.INVOICE_ID),
															  new SqlParameter("@ACCOUNTING_PERIOD",SecurityHelper.GetPeriod())
														  };
				// The invoice is stamped with SecurityHelper.GetPeriod() as the last step before
				// commit.
				SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_INVOICE_Update_PERIOD]", parms3);
				tran.Commit();
				return true;
			}
			catch (Exception E)
			{
				// The message stays in this local only; the caller learns of the failure just
				// through the false return.
				string ee=E.Message;
				if (tran != null)
				{
					tran.Rollback();
				}
				return false;
			}
			finally
			{
				// Runs on both success and failure, so the connection is closed and disposed
				// whether the transaction committed or rolled back.
				if (con != null && con.State == System.Data.ConnectionState.Open)
				{
					con.Close();
				}
				if (con != null)
				{
					con.Dispose();
				}

			}
		}

		/// <summary>
		/// Sends the same memo insert as Add, but without a transaction, completion call, DC_TRANS
		/// rows or invoice update; any exception becomes false.
		/// </summary>
		public bool Add2 ( DC_MEMOInfo dcInfo)
		{

			try
			{

				SqlParameter[] parms = new SqlParameter[]{
															 new SqlParameter("DC_ID",dcInfo.DC_ID),
															 new SqlParameter("COMPANY_ID",dcInfo.COMPANY_ID),
															 new SqlParameter("SUB_ID",dcInfo.SUB_ID),
															 new SqlParameter("DC_DATE",dcInfo.DC_DATE),
															 new SqlParameter("INVOICE_ID",dcInfo.INVOICE_ID),
															 new SqlParameter("DC",dcInfo.DC),
															 new SqlParameter("DC_TYPE",dcInfo.DC_TYPE),
															 new SqlParameter("DC_NUMBER",dcInfo.DC_NUMBER),
															 new SqlParameter("AMOUNT",dcInfo.AMOUNT),
															 new SqlParameter("BALANCE",dcInfo.BALANCE),
															 new SqlParameter("APPROVED_BY",dcInfo.APPROVED_BY),
															 new SqlParameter("ENTERED_BY",dcInfo.ENTERED_BY),



															 null,
															 new SqlParameter("UPDATE_DATE",dcInfo.UPDATE_DATE),
															 new SqlParameter("COMMENT",dcInfo.COMMENT)
														 };


				if (dcInfo.COMPLETE_DATE.ToShortDateString() !=SecurityHelper.DefaultDate)
				{
					parms[12]= new SqlParameter("COMPLETE_DATE",dcInfo.COMPLETE_DATE);
				}
				else
				{
					parms[12]= new SqlParameter("COMPLETE_DATE",null);
				}


				SqlHelper.ExecuteNonQuery(Security.ConnectString,CommandType.StoredProcedure, "[up_DC_MEMO_Add]", parms);


				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 更新一个借贷条
		/// </summary>
		public int Edit(DC_MEMOInfo dcInfo, int DCID)
		{
			// The row to update is keyed by the DCID argument in F_DC_ID, not by dcInfo.DC_ID,
			// which is not sent at all.
			SqlParameter[] parms = new SqlParameter[]{
														 new SqlParameter("F_DC_ID",DCID),
														 new SqlParameter("COMPANY_ID",dcInfo.COMPANY_ID),
														 new SqlParameter("SUB_ID",dcInfo.SUB_ID),
														 new SqlParameter("DC_DATE",dcInfo.DC_DATE),
														 new SqlParameter("INVOICE_ID",dcInfo.INVOICE_ID),
														 new SqlParameter("DC",dcInfo.DC),
														 new SqlParameter("DC_TYPE",dcInfo.DC_TYPE),
														 new SqlParameter("DC_NUMBER",dcInfo.DC_NUMBER),
														 new SqlParameter("AMOUNT",dcInfo.AMOUNT),
														 new SqlParameter("BALANCE",dcInfo.BALANCE),
														 new SqlParameter("APPROVED_BY",dcInfo.APPROVED_BY),
														 new SqlParameter("ENTERED_BY",dcInfo.ENTERED_BY),

														 null,
														 new SqlParameter("UPDATE_DATE",dcInfo.UPDATE_DATE),
														 new SqlParameter("COMMENT",dcInfo.COMMENT)
													 };

			if (dcInfo.COMPLETE_DATE.ToShortDateString()!=SecurityHelper.DefaultDate)
			{
				parms[12]= new SqlParameter("COMPLETE_DATE",dcInfo.COMPLETE_DATE);
			}
			else
			{
				parms[12]= new SqlParameter("COMPLETE_DATE",null);
			}

			// Returns whatever ExecuteNonQuery reports, and there is no try, so exceptions reach
			// the caller, unlike Add and Del.
			return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_DC_MEMO_Update]", parms);
		}

		/// <summary>
		/// 删除一个借贷条
		/// </summary>
		public bool Del(int dcID)
		{
			try
			{
				SqlParameter[] parms = new SqlParameter[]{
															 new SqlParameter("@DC_ID", dcID)};
				// The ExecuteNonQuery result is ignored, so true is returned even when no row had
				// this ID.
				SqlHelper.ExecuteNonQuery(Security.ConnectString,CommandType.StoredProcedure, "[up_DC_MEMO_Del]", parms);
				return true;
			}
			catch
			{
				return false;
			}

		}


		public string GetDC_ID()
		{
			return RandomHelper.GetRandomInt(9);

		}

		/// <summary>
		/// 通过INVOICE号取得DCMEMO列表
		/// </summary>
		public DataSet GetDCByInvoice( string InvoiceID,string CompanyID,string subID)
		{
			List<SqlParameter> parms = new List<SqlParameter>();
			// GenSql adds its parameters to parms, so the same list must go with the SQL text it
			// returns.
			string strSql=GenSql(InvoiceID, CompanyID, subID, parms);
			return SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.Text, strSql, parms.ToArray());
		}

		/// <summary>
		/// 通过INVOICE号取得DCMEMO里收款有余款的记录
		/// </summary>
		public DataSet GetDCByInvoiceHasBalance( string InvoiceID,string CompanyID,string subID)
		{
			List<SqlParameter> parms = new List<SqlParameter>();
			string strSql=GenSql(InvoiceID, CompanyID, subID, parms);
			// Appended after GenSql's filters, so it is ANDed with them; with every filter blank,
			// it returns all memos that still have a positive balance.
			strSql+=" AND BALANCE > 0";

			return SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.Text, strSql, parms.ToArray());
		}

		public DataSet GetDCByConditions(string CompanyID,string subID, string DCDateFrom,string DCDateTo, string InvoiceFrom,string InvoiceTo)
		{
			List<SqlParameter> parms = new List<SqlParameter>();
			// Same pattern as GetDCByInvoice, using the wider filter set of GenSql2.
			string strSql=GenSql2(CompanyID,subID, DCDateFrom, DCDateTo, InvoiceFrom, InvoiceTo, parms);

			return SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.Text, strSql, parms.ToArray());
		}
		private string GetDCTransID()
		{
			return GenerateID.GenDCTransID();
		}

		private string GenSql( string InvoiceID,string CompanyID,string subID, IList<SqlParameter> parms)
		{
			// WHERE 1=1 lets every optional filter begin with AND. An empty or whitespace argument
			// skips its filter, a null argument throws at Trim, and with all filters blank every
			// DC_MEMO row is returned.
			string strSql="SELECT * FROM DC_MEMO WHERE 1=1";
			if (!string.IsNullOrEmpty(InvoiceID.Trim()))
			{
				strSql += " AND INVOICE_ID=@INVOICE_ID";
				parms.Add(new SqlParameter("@INVOICE_ID", InvoiceID));
			}
			if (!string.IsNullOrEmpty(CompanyID.Trim()))
			{
				// Company is a substring match: "AB" matches "XABY". The value is still sent as a
				// parameter, not pasted into the text.
				strSql += " AND COMPANY_ID LIKE '%' + @COMPANY_ID + '%'";
				parms.Add(new SqlParameter("@COMPANY_ID", CompanyID));
			}
			if (!string.IsNullOrEmpty(subID.Trim()))
			{
				strSql += " AND SUB_ID=@SUB_ID";
				parms.Add(new SqlParameter("@SUB_ID", subID));
			}
			return strSql;
		}

		private string GenSql2( string CompanyID,string subID, string DCDateFrom,string DCDateTo, string InvoiceFrom,string InvoiceTo, IList<SqlParameter> parms)
		{
			string strSql="SELECT * FROM DC_MEMO WHERE 1=1";
			if (!string.IsNullOrEmpty( CompanyID.Trim()))
			{
				strSql += " AND COMPANY_ID LIKE '%' + @COMPANY_ID + '%'";
				parms.Add(new SqlParameter("@COMPANY_ID", CompanyID));
			}
			if (!string.IsNullOrEmpty(subID.Trim()))
			{
				strSql += " AND SUB_ID=@SUB_ID";
				parms.Add(new SqlParameter("@SUB_ID", subID));
			}
			// Both bounds are inclusive and are sent as strings, leaving SQL Server to convert
			// them against DC_DATE and INVOICE_ID.
			if (!string.IsNullOrEmpty( DCDateFrom.Trim()))
			{
				strSql += " AND DC_DATE >=@DC_DATE_FROM";
				parms.Add(new SqlParameter("@DC_DATE_FROM", DCDateFrom));
			}
			if (!string.IsNullOrEmpty(DCDateTo.Trim()))
			{
				strSql += " AND DC_DATE <=@DC_DATE_TO";
				parms.Add(new SqlParameter("@DC_DATE_TO", DCDateTo));
			}
			if (!string.IsNullOrEmpty(InvoiceFrom.Trim()))
			{
				strSql += " AND INVOICE_ID >=@INVOICE_FROM";
				parms.Add(new SqlParameter("@INVOICE_FROM", InvoiceFrom));
			}
			if (!string.IsNullOrEmpty(InvoiceTo.Trim()))
			{
				strSql += " AND INVOICE_ID <=@INVOICE_TO";
				parms.Add(new SqlParameter("@INVOICE_TO", InvoiceTo));
			}
			return strSql;
		}
		/// <summary>
		/// 抵消AR和DCMemo
		/// </summary>
		public bool CounteractDCAR(int AR_ID, int DC_ID, double AR_Balance,double DC_Balance,double Counteract)
		{
			// The caller works out both new balances and the counteracted amount; this method only
			// writes them together in one transaction.
			SqlConnection con = null;
			SqlTransaction tran = null;
			try
			{
				con = new SqlConnection(Security.ConnectString);
				con.Open();
				tran = con.BeginTransaction();
				
				
				SqlParameter[] parm1 = new SqlParameter[]{
															 new SqlParameter("@AR_ID",AR_ID),
															 new SqlParameter("@BALANCE",AR_Balance)
														 };
				
				SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_AR_MASTER_Update_Balance]", parm1);
				
				SqlParameter[] parm2 = new SqlParameter[]{
															 new SqlParameter("@DC_ID",DC_ID),
															 new SqlParameter("@BALANCE",DC_Balance)
														 };
				
				SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_DC_MEMO_Update_Balance]", parm2);
				
				// Records the offset as a DC_TRANS row of type "C" for the Counteract amount,
				// entered by Security.LoginUser, with an empty comment.
				SqlParameter[] parm3 = new SqlParameter[]{
				                                         	new SqlParameter("DC_TRANS_ID",GetDCTransID()),
				                                         	new SqlParameter("DC_ID",DC_ID),
				                                         	new SqlParameter("DC_TRANS_DATE",DateTime.Now),
				                                         	new SqlParameter("DC","C"),
				                                         	new SqlParameter("AMOUNT",Counteract),
				                                         	new SqlParameter("AR_ID",AR_ID),
				                                         	new SqlParameter("ENTERED_BY",Security.LoginUser),
				                                         	new SqlParameter("UPDATE_DATE",DateTime.Now),
				                                         	new SqlParameter("COMMENT","")
				                                         

				                                         };
				SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_DC_TRANS_Add]", parm3);

				tran.Commit();
				return true;
			}
			catch (Exception E)
			{
				string ee=E.Message;
				if (tran != null)
				{
					tran.Rollback();
				}
				return false;
			}
			finally
			{
				if (con != null && con.State == System.Data.ConnectionState.Open)
				{
					con.Close();
				}
				if (con != null)
				{
					con.Dispose();
				}

			}
		}

		/// <summary>
		/// 得到没有结款完成的借贷条
		/// </summary>
		public DataSet GetNotFinishCheckDC()
		{
			return SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.StoredProcedure,"[up_DC_MEMO_NotPostAll]");
		}

		/// <summary>
		/// 得到没有结款完成的借贷条依照invoice,company,子ID
		/// </summary>
		public DataSet GetNotFinishCheckDC(string InvoieID,string CompanyId, string SubID)
		{
			// Always limited to BALANCE > 0; unlike GenSql, company is matched exactly here, not
			// by substring.
			List<SqlParameter> parms = new List<SqlParameter>();
			string sql="	SELECT *" +
				"	FROM [DC_MEMO]" +
				"	WHERE [BALANCE] > 0 ";
			// Blank filters are skipped, and a null argument throws at Trim.
			if (InvoieID.Trim()!="")
			{
				sql+= " and INVOICE_ID=@INVOICE_ID";
				parms.Add(new SqlParameter("@INVOICE_ID", InvoieID));
			}
			if (CompanyId.Trim()!="")
			{
				sql+= " and COMPANY_ID=@COMPANY_ID";
				parms.Add(new SqlParameter("@COMPANY_ID", CompanyId));
			}
			if (SubID.Trim()!="")
			{
				sql+= " and SUB_ID=@SUB_ID";
				parms.Add(new SqlParameter("@SUB_ID", SubID));
			}
			
			return SqlHelper.ExecuteDataset(Security.ConnectString,CommandType.Text,sql,parms.ToArray());
		}


		
		/// <summary>
		/// 用借贷条的余额结清AR中与Balance相同的金额
		/// </summary>
		public bool DCPostAR(IList<Rallato.OBROTIX.Model.DC_MEMOInfo> dcs,AR_MASTERInfo ar)
		{
			
			
			bool posted = true;
			// The loop keeps going after a failure. Each memo is posted in its own transaction, so
			// memos posted earlier stay committed even when a later one fails.
			foreach (DC_MEMOInfo dc in dcs) {
				if (!DCPostAr(dc,ar))
					posted = false;
				
			}
			
			// False when any memo's posting rolled back.
			return posted;
		}
		
		private bool DCPostAr(DC_MEMOInfo dc,AR_MASTERInfo ar)
		{
			// The amount to post is the smaller of the two balances. Example: memo 300 and AR 500
			// gives 300, which leaves the memo at 0 and the AR at 200 for the next memo in
			// DCPostAR.
			double theBalance=0;
			if(dc.BALANCE>=ar.BALANCE) {
				theBalance=ar.BALANCE;
			} else {
				theBalance=dc.BALANCE;
			}
			SqlConnection con = null;
			SqlTransaction tran = null;
			try
			{
				con = new SqlConnection(Security.ConnectString);
				con.Open();
				tran = con.BeginTransaction();
				SqlParameter[] parms1 = new SqlParameter[]{
															  new SqlParameter("@DC_ID",dc.DC_ID),
															  new SqlParameter("@BALANCE",theBalance)
														  };
				
				// Both balance procedures get the same amount, so the memo and the AR go down
				// together.
				SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_DC_MEMO_UpdBalance]", parms1);
				SqlParameter[] parms2 = new SqlParameter[]{
															  new SqlParameter("@AR_ID",ar.AR_ID),
															  new SqlParameter("@BALANCE",theBalance)
														  };
				
				SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_AR_MASTER_UpdBalance]", parms2);
				// When the amount is 0, for example because an earlier memo already cleared the
				// AR, the balance procedures still run with 0, but no DC_TRANS row is written.
				if(theBalance>0)
				{
					SqlParameter[] parms3 = new SqlParameter[]{
																  new SqlParameter("@DC_TRANS_ID",GenerateID.GenDCTransID()),
																  new SqlParameter("@DC_ID",dc.DC_ID),
																  new SqlParameter("@DC_TRANS_DATE",DateTime.Now),
																  new SqlParameter("@DC","C"),
																  new SqlParameter("@AMOUNT",theBalance),
																  new SqlParameter("@AR_ID",ar.AR_ID),
																  new SqlParameter("@ENTERED_BY",Security.LoginUser),
																  new SqlParameter("@UPDATE_DATE",DateTime.Now),
																  new SqlParameter("@COMMENT","")
															  };
					
					SqlHelper.ExecuteNonQuery(tran,CommandType.StoredProcedure, "[up_DC_TRANS_Add]", parms3);
				}
				tran.Commit();
				// The in-memory balances change only once committed, so they keep matching the database.
				dc.BALANCE -=theBalance;
				ar.BALANCE-=theBalance;
				return true;
			}
			catch (Exception E)
			{
				// Failures roll back and are reported to DCPostAR as false.
				string ee=E.Message;
				if (tran != null)
				{
					tran.Rollback();
				}
				return false;
			}
			finally
			{
				if (con != null && con.State == System.Data.ConnectionState.Open)
				{
					con.Close();
				}
				if (con != null)
				{
					con.Dispose();
				}
				
			}
		}
		
	}
}
