/*
 * Reads, creates, edits and deletes invoices and their lines in SQL Server, mostly through stored
 * procedures run by SqlHelper with the connection string from Security. To create an invoice,
 * GetInvoiceByOrder prefills an unsaved header from an order. Helpers then derive boxes, quantity,
 * amount, drop-ship fee, freight and invoice lines from the chosen work-order lines, and
 * AddInvoice writes the order, work-order, line and header changes in one transaction. Search
 * methods build text SQL on a "where 1=1" base with quote-doubled values. Empty database dates
 * become SecurityHelper.DefaultDate on read and are turned back into null on write by comparing
 * short-date text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using RalroVo.Utility;
namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// Has no fields, so instances carry no state between calls; every method opens its own
    /// connection or builds its own helper objects such as Order, Price or WorkTickets.
    /// </summary>
    public class Invoice
    {
        /// <summary>
        /// Returns null when the procedure yields no row and otherwise maps only the first row.
        /// Every column is read as text and trimmed, and a DBNull column turns into "". Numeric
        /// columns with no emptiness check (AMOUNT, BOXES, INVOICE_ID and so on) therefore throw
        /// FormatException when null, and that exception leaves the method after the using block
        /// disposes the reader.
        /// </summary>
        public INVOICEInfo GetAnInvoice(int invoiceID)
        {
            INVOICEInfo models = null;
            SqlParameter[] parameters ={
										   new SqlParameter("@INVOICE_ID",invoiceID) };
            using (SqlDataReader reader = DBUtility.SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_INVOICE_GetOne]", parameters))
            {
                if (reader.Read())
                {
                    models = new INVOICEInfo();
                    // An empty period leaves ACCOUNTING_PERIOD at its default of 0. UpdateInvoice
                    // sends null when the value is 0, so an empty period goes back as empty.
                    if (!String.IsNullOrEmpty(reader["ACCOUNTING_PERIOD"].ToString().Trim()))
                        models.ACCOUNTING_PERIOD = Convert.ToInt32(reader["ACCOUNTING_PERIOD"].ToString().Trim());
                    models.AMOUNT = Convert.ToDouble(reader["AMOUNT"].ToString().Trim());
                    models.AR = reader["AR"].ToString().Trim();
                    models.BOXES = Convert.ToInt32(reader["BOXES"].ToString().Trim());
                    models.CARRIER = reader["CARRIER"].ToString().Trim();
                    models.COMPANY_ID = reader["COMPANY_ID"].ToString().Trim();
                    models.COMPLETE = reader["COMPLETE"].ToString().Trim();
                    // An empty date becomes the DefaultDate placeholder instead of
                    // DateTime.MinValue. AddInvoice and UpdateInvoice compare a date's
                    // ToShortDateString text with that same DefaultDate text to send null again.
                    // Both sides must use the same helper value and the same current culture for
                    // the round trip to work.
                    if (!String.IsNullOrEmpty(reader["COMPLETE_DATE"].ToString().Trim()))
                    {
                        models.COMPLETE_DATE = Convert.ToDateTime(reader["COMPLETE_DATE"].ToString().Trim());
                    }
                    else
                    {
                        models.COMPLETE_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                    }
                    models.DISCOUNT = Convert.ToDouble(reader["DISCOUNT"].ToString().Trim());
                    models.DROPSHIP = reader["DROPSHIP"].ToString().Trim();
                    if (!String.IsNullOrEmpty(reader["DUE_DATE"].ToString().Trim()))
                    {
                        models.DUE_DATE = Convert.ToDateTime(reader["DUE_DATE"].ToString().Trim());
                    }
                    else
                    {
                        models.DUE_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                    }
                    models.FREIGHT = Convert.ToDouble(reader["FREIGHT"].ToString().Trim());
                    models.HANDLING_FEE = Convert.ToDouble(reader["HANDLING_FEE"].ToString().Trim());
                    if (!String.IsNullOrEmpty(reader["INVOICE_DATE"].ToString().Trim()))
                    {
                        models.INVOICE_DATE = Convert.ToDateTime(reader["INVOICE_DATE"].ToString().Trim());
                    }
                    else
                    {
                        models.INVOICE_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                    }
                    models.INVOICE_ID = Convert.ToInt32(reader["INVOICE_ID"].ToString().Trim());
                    models.NOTE1 = reader["NOTE1"].ToString().Trim();
                    models.NOTE2 = reader["NOTE2"].ToString().Trim();
                    models.ORDER_ID = Convert.ToInt32(reader["ORDER_ID"].ToString().Trim());
                    models.PAID_AMOUNT = Convert.ToDouble(reader["PAID_AMOUNT"].ToString().Trim());
                    models.PO = reader["PO"].ToString().Trim();
                    models.PRIMARY_COMMISSION = Convert.ToDouble(reader["PRIMARY_COMMISSION"].ToString().Trim());
                    models.PRIMARY_SALES = reader["PRIMARY_SALES"].ToString().Trim();
                    models.PRINTED = reader["PRINTED"].ToString().Trim();
                    models.PRIORITY = reader["PRIORITY"].ToString().Trim();
                    models.SECOND_COMMISSION = Convert.ToDouble(reader["SECOND_COMMISSION"].ToString().Trim());
                    models.SECOND_SALES = reader["SECOND_SALES"].ToString().Trim();
                    if (!String.IsNullOrEmpty(reader["SHIP_DATE"].ToString().Trim()))
                    {
                        models.SHIP_DATE = Convert.ToDateTime(reader["SHIP_DATE"].ToString().Trim());
                    }
                    else
                    {
                        models.SHIP_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                    }
                    models.SUB_ID = Convert.ToInt32(reader["SUB_ID"].ToString().Trim());
                    models.TAX = Convert.ToDouble(reader["TAX"].ToString().Trim());
                    models.TERM = reader["TERM"].ToString().Trim();
                    models.TOTAL_AMOUNT = Convert.ToDouble(reader["TOTAL_AMOUNT"].ToString().Trim());
                    if (!String.IsNullOrEmpty(reader["UPDATE_DATE"].ToString().Trim()))
                    {
                        models.UPDATE_DATE = Convert.ToDateTime(reader["UPDATE_DATE"].ToString().Trim());
                    }
                    else
                    {
                        models.UPDATE_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                    }
                }
            }
            return models;
        }

        /// <summary>
        /// Returns the raw line rows for one invoice. GetInvoiceLineListByInvoiceID maps these rows
        /// into INVOICE_LINEInfo objects.
        /// </summary>
        public DataSet GetInvoiceLineByInvoiceID(int invoiceID)
        {
            SqlParameter[] parameters ={
										   new SqlParameter("@INVOICE_ID",invoiceID) };
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_INVOICE_LINE_GetByInvoiceID]", parameters);
        }


        /// <summary>
        /// Runs the text query built by GenSql. Every filter is optional, and with all six
        /// arguments null or empty it returns every row of INVOICE with all columns.
        /// </summary>
        public DataSet GetInvoiceByCondition(
            string comID,
            string subID,
            string orderStart,
            string orderEnd,
            string invoiceStart,
            string invoiceEnd)
        {
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text,
                                                      GenSql(comID,
                                                             subID,
                                                             orderStart,
                                                             orderEnd,
                                                             invoiceStart,
                                                             invoiceEnd));
        }

        public DataSet GetInvoiceNeedToPrintByCondition(
            string comID,
            string subID,
            string orderStart,
            string orderEnd,
            string invoiceStart,
            string invoiceEnd)
        {
            // Appending a bare " and ..." works only because GenSql always ends inside a where
            // clause. The extra condition keeps only invoices whose PRINTED flag is 'N', which is
            // the flag that SetInvoicePrinted later changes to 'Y'.
            string sql = GenSql(comID,
                        subID,
                        orderStart,
                        orderEnd,
                        invoiceStart,
                        invoiceEnd) +
                        " and PRINTED='N'";
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text,
                                      sql);
        }

        /// <summary>
        /// Returns all invoices recorded for the order, as a DataSet.
        /// </summary>
        public DataSet GetInvoiceByOrderID(int OrderID)
        {
            SqlParameter[] parameters ={
                                new SqlParameter("@ORDER_ID",OrderID)                          
															  };
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_INVOICE_GetByOrderID]", parameters);
        }

        public bool IsInvoiceCanAdd(INVOICEInfo inInfo)
        {
            return true;
        }

        /// <summary>
        /// Starts from the order-and-line data returned by Order.GetOrderAndLineByOrderID and drops
        /// every row of the first table that already appears on an invoice. What is left are the
        /// order lines still open for invoicing. A null or empty result is returned unchanged.
        /// </summary>
        public DataSet GetOrderLineNeedToAssign(int OrderID)
        {
            Order order = new Order();
            DataSet dsOrder = order.GetOrderAndLineByOrderID(OrderID);
            if (dsOrder != null && dsOrder.Tables.Count > 0 && dsOrder.Tables[0].Rows.Count > 0)
            {
                // The loop walks backwards so that removing row i does not shift a row it has not
                // yet visited. For example, with rows 0 to 3 where rows 1 and 3 are invoiced, it
                // removes 3, keeps 2, removes 1 and keeps 0, leaving two rows. Each row costs one
                // up_IsInInvoice call.
                for (int i = dsOrder.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    if (IsInInvoice(OrderID, Convert.ToInt32(dsOrder.Tables[0].Rows[i]["ORDER_LINE_ID"])))
                    {
                        dsOrder.Tables[0].Rows.Remove(dsOrder.Tables[0].Rows[i]);
                    }
                }
            }

            return dsOrder;
        }
        /// <summary>
        /// Thin wrapper that returns the work orders of the order, as selected by the procedure.
        /// </summary>
        public DataSet GetWorkOrdeNeedToAssign(int orderID)
        {
            SqlParameter[] parameters ={
										   new SqlParameter("@ORDER_ID",orderID) };
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_WORK_ORDER_GetByOrderIDStatus]", parameters);

        }

        /// <summary>
        /// Thin wrapper that returns the orders the procedure selects for invoicing; no parameters
        /// are sent.
        /// </summary>
        public DataSet GetOrederNeedToAssign()
        {
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_ORDERS_GetForInvoice]");

        }

        /// <summary>
        /// Builds an unsaved header from the order's own fields and returns null if the order is
        /// not found. Amount, tax, handling fee, boxes and the invoice date are left at their
        /// defaults, so the caller must fill them in before AddInvoice.
        /// </summary>
        public INVOICEInfo GetInvoiceByOrder(int OrderID)
        {
            INVOICEInfo models = null;
            Order order = new Order();
            ORDERSInfo orderInfo = order.GetAnOrder(OrderID);
            if (orderInfo != null)
            {
                models = new INVOICEInfo();
                models.INVOICE_ID = Convert.ToInt32(Rallato.OBROTIX.Utility.RandomHelper.GetRandomInt(8));
                models.COMPANY_ID = orderInfo.COMPANY_ID;
                models.SUB_ID = orderInfo.SUB_ID;
                models.ORDER_ID = orderInfo.ORDER_ID;
                models.PO = orderInfo.CUSTOMER_PO;
                models.PRIMARY_SALES = orderInfo.PRIMARY_SALES;
                models.PRIMARY_COMMISSION = orderInfo.PRIMARY_COMMISSION;
                models.SECOND_SALES = orderInfo.SECOND_SALES;
                models.SECOND_COMMISSION = orderInfo.SECOND_COMMISSION;
                models.CARRIER = orderInfo.CARRIER;
                models.SHIP_DATE = orderInfo.SHIP_DATE;
                // DUE_DATE is set to the placeholder date so that AddInvoice sends null for it
                // unless the caller enters a real due date.
                models.DUE_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                models.FREIGHT = orderInfo.FREIGHT;
                // PAID_AMOUNT must be copied before GetPayAmount runs, because that method
                // subtracts from the value already in the model. If the two steps were swapped,
                // the order's figure would simply overwrite the adjusted one.
                models.PAID_AMOUNT = orderInfo.PAID_AMOUNT;
                GetPayAmount(models);
                models.DISCOUNT = orderInfo.DISCOUNT;
                models.TERM = orderInfo.TERM;
                models.PRIORITY = orderInfo.PRIORITY;
                models.DROPSHIP = orderInfo.DROPSHIP;
            }
            return models;

        }

        public bool AddFromOrderLine(INVOICEInfo inInfo, IList<ORDER_LINEInfo> line, IList<string> oList, IList<string> lList)
        {
            return true;
        }

        public bool AddFromWorkOrderLine(INVOICEInfo inInfo, IList<WORK_ORDER_LINEInfo> line, IList<string> workList)
        {
            return true;
        }

        public bool AddFromShipBoxLine(INVOICEInfo inInfo, IList<SHIP_BOX_LINEInfo> line, IList<string> work, IList<string> box)
        {
            return true;
        }
        /// <summary>
        /// ExecuteScalar returns the first column of the first row, or null when there are no rows.
        /// Any returned row therefore gives true, and so does a DBNull first column, because
        /// DBNull.Value is not null. GetDropShipFee and GetFreight use this to charge those fees
        /// only when no invoice exists yet for the order.
        /// </summary>
        public static bool IsHasOrderID(int orderID)
        {
            SqlParameter[] parameters = {
                                     new SqlParameter("@ORDER_ID",orderID)
                                 };
            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.StoredProcedure, "up_INVOICE_GetByOrderID", parameters);
            if (obj != null)
            {
                return true;
            }
            return false;

        }
        public DataSet GetOrderForInvoice()
        {
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_ORDERS_ForInvoice]");
        }
        /// <summary>
        /// Builds the search query from the optional filters, adding one " and" clause for each
        /// non-empty argument. For example, comID "AB'C" and orderStart "100" give "select * from
        /// INVOICE p  where 1=1  and p.COMPANY_ID='AB''C' and p.ORDER_ID&gt;='100'".
        /// </summary>
        private string GenSql(string comID, string subID, string orderStart, string orderEnd, string invoiceStart, string invoiceEnd)
        {
            string selectString = "select * from INVOICE p ";
            string conditionString = " where 1=1 ";
            string quoteString = "'";
            // Doubling each single quote keeps a value that contains quotes inside its SQL string
            // literal.
            if (!String.IsNullOrEmpty(comID))
            {
                conditionString = conditionString + " and p.COMPANY_ID='" + comID.Replace("'", "''") + quoteString;
            }
            if (!String.IsNullOrEmpty(subID))
            {
                conditionString = conditionString + " and p.SUB_ID='" + subID.Replace("'", "''") + quoteString;
            }
            if (!String.IsNullOrEmpty(orderStart))
            {
                // The order and invoice bounds are sent as quoted literals, so SQL Server converts
                // them against the column type. The comparison is inclusive at both ends.
                conditionString = conditionString + " and p.ORDER_ID>='" + orderStart.Replace("'", "''") + quoteString;
            }
            if (!String.IsNullOrEmpty(orderEnd))
            {
                conditionString = conditionString + " and p.ORDER_ID<='" + orderEnd.Replace("'", "''") + quoteString;
            }
            if (!String.IsNullOrEmpty(invoiceStart))
            {
                conditionString = conditionString + " and p.INVOICE_ID>='" + invoiceStart.Replace("'", "''") + quoteString;
            }
            if (!String.IsNullOrEmpty(invoiceEnd))
            {
                conditionString = conditionString + " and p.INVOICE_ID<='" + invoiceEnd.Replace("'", "''") + quoteString;
            }

            return selectString + conditionString;
        }

        /// <summary>
        /// Reports whether a given order line already sits on an invoice. It follows the same
        /// ExecuteScalar rule as IsHasOrderID: any returned row means true.
        /// </summary>
        private bool IsInInvoice(int orderID, int orderLineID)
        {
            SqlParameter[] parameters ={ new SqlParameter("@ORDER_ID",orderID),
                                                  new SqlParameter("@ORDER_LINE_ID",orderLineID)
                                                 }; 
            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.StoredProcedure, "[up_IsInInvoice]", parameters);
            if (obj != null)
            {
                return true;
            }
            return false;
        }

        //返回账单中实际的定金数                 
        private void GetPayAmount(INVOICEInfo ii)
        {
            // Reduces the model's PAID_AMOUNT by the figure Price.GetInvoiceActurePaid reports for
            // the same order. For example, 500 paid on the order and 200 reported give a
            // PAID_AMOUNT of 300 on the new invoice.
            Price price = new Price();
            double actualDeposit = price.GetInvoiceActurePaid(ii.ORDER_ID);
            ii.PAID_AMOUNT = ii.PAID_AMOUNT - actualDeposit;
        }

        /// <summary>
        /// Runs the unfiltered listing query built by GenSqlForGetAllInvoice.
        /// </summary>
        public DataSet GetAllInvoice()
        {
            string sql = GenSqlForGetAllInvoice();
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql);
        }
        public string GenSqlForGetAllInvoice()
        {
            // CONVERT with style 101 returns the four dates as mm/dd/yyyy text, not as datetime
            // values. This list has no INVOICE_ID, ACCOUNTING_PERIOD or AR, while the period,
            // sales and customer queries do include ACCOUNTING_PERIOD and AR.
            string selectString = "select COMPANY_ID,SUB_ID,ORDER_ID,PO,PRIMARY_SALES,SECOND_SALES,CARRIER,CONVERT(VARCHAR(30),SHIP_DATE,101) AS SHIP_DATE,CONVERT(VARCHAR(30),INVOICE_DATE,101) AS INVOICE_DATE," +
                          "CONVERT(VARCHAR(30),DUE_DATE,101) AS DUE_DATE,AMOUNT,FREIGHT,TAX,HANDLING_FEE,PAID_AMOUNT,DISCOUNT,TOTAL_AMOUNT,PRINTED,COMPLETE,DROPSHIP,BOXES,CONVERT(VARCHAR(30),COMPLETE_DATE,101) AS COMPLETE_DATE from INVOICE p ";

            // The constant condition matches every row; it keeps the same shape as the filtered
            // builders.
            string conditionString = " where 1=1 ";

            return selectString + conditionString;
        }

        /// <summary>
        /// Runs the period query; a null or empty period returns every invoice.
        /// </summary>
        public DataSet GetInvoiceByAccounting(string period)
        {
            string sql = GenSqlForGetInvoiceByAccounting(period);
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql);
        }
        public string GenSqlForGetInvoiceByAccounting(string period)
        {
            string selectString = "select COMPANY_ID,SUB_ID,ORDER_ID,PO,PRIMARY_SALES,SECOND_SALES,CARRIER,CONVERT(VARCHAR(30),SHIP_DATE,101) AS SHIP_DATE,CONVERT(VARCHAR(30),INVOICE_DATE,101) AS INVOICE_DATE," +
                                       "CONVERT(VARCHAR(30),DUE_DATE,101) AS DUE_DATE,AMOUNT,FREIGHT,TAX,HANDLING_FEE,PAID_AMOUNT,DISCOUNT,TOTAL_AMOUNT,ACCOUNTING_PERIOD,AR,PRINTED,COMPLETE,DROPSHIP,BOXES,CONVERT(VARCHAR(30),COMPLETE_DATE,101) AS COMPLETE_DATE from INVOICE p ";
            string conditionString = " where 1=1 ";
            string quoteString = "'";
            if (!String.IsNullOrEmpty(period))
            {
                // The period is compared as a quoted text literal, with quotes doubled, in the
                // same way as the GenSql filters.
                conditionString = conditionString + " and p.ACCOUNTING_PERIOD='" + period.Replace("'", "''") + quoteString;
            }
            return selectString + conditionString;
        }

        /// <summary>
        /// Runs the salesperson query. When both names are given, an invoice must match both the
        /// primary and the second salesperson.
        /// </summary>
        public DataSet GetInvoiceByBody(string primary, string second)
        {
            string sql = GenSqlForGetInvoiceByBody(primary, second);
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql);
        }
        public string GenSqlForGetInvoiceByBody(string primary, string second)
        {
            string selectString = "select COMPANY_ID,SUB_ID,ORDER_ID,PO,PRIMARY_SALES,SECOND_SALES,CARRIER,CONVERT(VARCHAR(30),SHIP_DATE,101) AS SHIP_DATE,CONVERT(VARCHAR(30),INVOICE_DATE,101) AS INVOICE_DATE," +
                                  "CONVERT(VARCHAR(30),DUE_DATE,101) AS DUE_DATE,AMOUNT,FREIGHT,TAX,HANDLING_FEE,PAID_AMOUNT,DISCOUNT,TOTAL_AMOUNT,ACCOUNTING_PERIOD,AR,PRINTED,COMPLETE,DROPSHIP,BOXES,CONVERT(VARCHAR(30),COMPLETE_DATE,101) AS COMPLETE_DATE from INVOICE p ";
            string conditionString = " where 1=1 ";
            string quoteString = "'";
            if (!String.IsNullOrEmpty(primary))
            {
                conditionString = conditionString + " and p.PRIMARY_SALES='" + primary.Replace("'", "''") + quoteString;
            }
            if (!String.IsNullOrEmpty(second))
            {
                conditionString = conditionString + " and p.SECOND_SALES='" + second.Replace("'", "''") + quoteString;
            }
            return selectString + conditionString;
        }

        /// <summary>
        /// Runs the customer query. An empty company or SUB_ID drops that filter, so passing only
        /// subID matches that SUB_ID under any company.
        /// </summary>
        public DataSet GetInvoiceByCustomer(string company, string subID)
        {
            string sql = GenSqlForGetInvoiceByCustomer(company, subID);
            return DBUtility.SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql);
        }
        public string GenSqlForGetInvoiceByCustomer(string company, string subID)
        {
            string selectString = "select COMPANY_ID,SUB_ID,ORDER_ID,PO,PRIMARY_SALES,SECOND_SALES,CARRIER,CONVERT(VARCHAR(30),SHIP_DATE,101) AS SHIP_DATE,CONVERT(VARCHAR(30),INVOICE_DATE,101) AS INVOICE_DATE," +
                                  "CONVERT(VARCHAR(30),DUE_DATE,101) AS DUE_DATE,AMOUNT,FREIGHT,TAX,HANDLING_FEE,PAID_AMOUNT,DISCOUNT,TOTAL_AMOUNT,ACCOUNTING_PERIOD,AR,PRINTED,COMPLETE,DROPSHIP,BOXES,CONVERT(VARCHAR(30),COMPLETE_DATE,101) AS COMPLETE_DATE from INVOICE p ";
            string conditionString = " where 1=1 ";
            string quoteString = "'";
            if (!String.IsNullOrEmpty(company))
            {
                conditionString = conditionString + " and p.COMPANY_ID='" + company.Replace("'", "''") + quoteString;
            }
            if (!String.IsNullOrEmpty(subID))
            {
                conditionString = conditionString + " and p.SUB_ID='" + subID.Replace("'", "''") + quoteString;
            }
            return selectString + conditionString;
        }

        /// <summary>
        /// Rewrites an invoice's lines and header inside one transaction. Either all of the line
        /// deletes, line inserts and the header update are committed, or all are rolled back.
        /// Errors are swallowed and reported only as a false return.
        /// </summary>
        public bool EditInvoice(INVOICEInfo inInfo, int InvoiceID, IList<INVOICE_LINEInfo> line)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                trans = conn.BeginTransaction();

                // InvoiceID is an int, so the concatenation yields digits only. Deleting first
                // makes the passed list the complete set of lines: a line missing from the list is
                // gone after commit, and an empty list leaves the invoice with no lines.
                string sql = @"DELETE FROM INVOICE_LINE WHERE INVOICE_ID=" + InvoiceID;
                DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql);

                // Each line is inserted with its own INVOICE_ID, not with the InvoiceID argument.
                // Callers must set these to the invoice being edited, or the new lines attach to
                // whatever id they carry.
                for (int i = 0; i < line.Count; i++)
                {
                    SqlParameter[] parameters ={
								        new SqlParameter("@INVOICE_ID",line[i].INVOICE_ID),
                                        new SqlParameter("@INVOICE_LINE_ID",line[i].INVOICE_LINE_ID),
                                        new SqlParameter("@ORDER_LINE_ID",line[i].ORDER_LINE_ID),
                                        new SqlParameter("@SKU",line[i].SKU),
                                        new SqlParameter("@EDIGE_TRIM",line[i].EDIGE_TRIM),
                                        new SqlParameter("@COOL_LOC",line[i].COOL_LOC),
                                        new SqlParameter("@SOLD_PRICE",line[i].SOLD_PRICE),
                                        new SqlParameter("@UNIT",line[i].UNIT),
                                        new SqlParameter("@QUANTITY",line[i].QUANTITY),
                                        new SqlParameter("@SUB_TOTAL",line[i].SUB_TOTAL)
															  };

                    DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_INVOICE_LINE_Add]", parameters);
                }

                // The update is keyed by inInfo.INVOICE_ID through @F_INVOICE_ID. On every edit AR
                // and PRINTED are reset to "N" and ACCOUNTING_PERIOD is cleared, and the dates are
                // sent without the DefaultDate-to-null mapping used in AddInvoice.
                SqlParameter[] parameters2 ={
                                          
                                          new SqlParameter("@F_INVOICE_ID",inInfo.INVOICE_ID),
                                          new SqlParameter("@COMPANY_ID",inInfo.COMPANY_ID),
								          new SqlParameter("@SUB_ID",inInfo.SUB_ID),
								          new SqlParameter("@ORDER_ID",inInfo.ORDER_ID),
								          new SqlParameter("@PO",inInfo.PO),
								          new SqlParameter("@PRIMARY_SALES",inInfo.PRIMARY_SALES),
								          new SqlParameter("@SECOND_SALES",inInfo.SECOND_SALES),
								          new SqlParameter("@CARRIER",inInfo.CARRIER),
								          new SqlParameter("@SHIP_DATE",inInfo.SHIP_DATE),
								          new SqlParameter("@INVOICE_DATE",inInfo.INVOICE_DATE),
								          new SqlParameter("@DUE_DATE",inInfo.DUE_DATE),
								          new SqlParameter("@AMOUNT",inInfo.AMOUNT),
								          new SqlParameter("@FREIGHT",inInfo.FREIGHT),
								          new SqlParameter("@TAX",inInfo.TAX),
								          new SqlParameter("@HANDLING_FEE",inInfo.HANDLING_FEE),
								          new SqlParameter("@PAID_AMOUNT",inInfo.PAID_AMOUNT),
								          new SqlParameter("@DISCOUNT",inInfo.DISCOUNT),
								          new SqlParameter("@TOTAL_AMOUNT",inInfo.TOTAL_AMOUNT),
								          new SqlParameter("@TERM",inInfo.TERM),
								          new SqlParameter("@PRIORITY",inInfo.PRIORITY),
								          new SqlParameter("@PRIMARY_COMMISSION",inInfo.PRIMARY_COMMISSION),
								          new SqlParameter("@SECOND_COMMISSION",inInfo.SECOND_COMMISSION),
								          new SqlParameter("@ACCOUNTING_PERIOD",null),
								          new SqlParameter("@AR","N"),
								          new SqlParameter("@PRINTED","N"),
								          new SqlParameter("@COMPLETE",inInfo.COMPLETE),
								          new SqlParameter("@DROPSHIP",inInfo.DROPSHIP),
								          new SqlParameter("@BOXES",inInfo.BOXES),
								          new SqlParameter("@COMPLETE_DATE",inInfo.COMPLETE_DATE),
								          new SqlParameter("@UPDATE_DATE",inInfo.UPDATE_DATE),
								          new SqlParameter("@NOTE1",inInfo.NOTE1),
								          new SqlParameter("@NOTE2",inInfo.NOTE2)};

                DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_INVOICE_Update]", parameters2);
                // Commit runs only after every statement has succeeded. Any exception reaches the
                // catch block, which rolls back the open transaction and returns false instead of
                // rethrowing.
                trans.Commit();
                return true;
            }
            catch (Exception)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                return false;
            }
            finally
            {
                // Closes and disposes the connection on every path, including after a failed Open,
                // when conn exists but is not open.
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
        /// Maps each line row into INVOICE_LINEInfo and returns an empty list, never null, when
        /// there are no rows. Values are not trimmed. The int.Parse and double.Parse calls throw on
        /// a DBNull id, quantity, price or subtotal, because DBNull converts to "".
        /// </summary>
        public IList<INVOICE_LINEInfo> GetInvoiceLineListByInvoiceID(int InvoiceID)
        {
            DataSet ds = GetInvoiceLineByInvoiceID(InvoiceID);
            IList<INVOICE_LINEInfo> lineList = new List<INVOICE_LINEInfo>();
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = null;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    INVOICE_LINEInfo line = new INVOICE_LINEInfo();
                    row = ds.Tables[0].Rows[i];
                    line.COOL_LOC = row["COOL_LOC"].ToString();
                    line.EDIGE_TRIM = row["EDIGE_TRIM"].ToString();
                    line.INVOICE_ID = int.Parse(row["INVOICE_ID"].ToString());
                    line.INVOICE_LINE_ID = int.Parse(row["INVOICE_LINE_ID"].ToString());
                    line.ORDER_LINE_ID = int.Parse(row["ORDER_LINE_ID"].ToString());
                    line.QUANTITY = int.Parse(row["QUANTITY"].ToString());
                    line.SKU = row["SKU"].ToString();
                    line.SOLD_PRICE = double.Parse(row["SOLD_PRICE"].ToString());
                    line.SUB_TOTAL = double.Parse(row["SUB_TOTAL"].ToString());
                    line.UNIT = row["UNIT"].ToString();
                    lineList.Add(line);

                }
            }
            return lineList;
        }

        /// <summary>
        /// Counts shipping boxes once per distinct work order, not once per line. For example,
        /// lines from work orders 7, 7 and 9 give SumShipBox("7") + SumShipBox("9"). An empty list
        /// gives 0.
        /// </summary>
        public int GetBox(IList<WORK_ORDER_LINEInfo> tmplist)
        {
            IList<WORK_ORDER_LINEInfo> impwList = tmplist;
            PackingBox pb = new PackingBox();
            int totalBox = 0;
            foreach (int workOrderID in impwList.Select(ii => ii.WORK_ORDER_ID).Distinct())
            {
                totalBox += pb.SumShipBox(workOrderID.ToString());
            }
            return totalBox;
        }

        /// <summary>
        /// Adds up QUANTITY across all given work-order lines; an empty list gives 0.
        /// </summary>
        public int GetTotalQuantity(IList<WORK_ORDER_LINEInfo> tmpList)
        {
            int total = 0;
            IList<WORK_ORDER_LINEInfo> impwList = tmpList;
            foreach (WORK_ORDER_LINEInfo ii in impwList)
            {
                total += ii.QUANTITY;
            }
            return total;
        }

        /// <summary>
        /// Charges the drop-ship fee only on an order's first invoice. If IsHasOrderID finds any
        /// invoice for the order it returns 0; otherwise it returns the PRICE of the extra-price
        /// entry keyed "DROPSHIP".
        /// </summary>
        public double GetDropShipFee(int orderID)
        {
            bool result = IsHasOrderID(orderID);
            if (result)
            {
                return 0.0;
            }
            else
            {
                Price p = new Price();
                // GetAnExtraPrice fills p.extraPrice, which the next line reads. The two calls
                // must stay in this order on the same Price object.
                p.GetAnExtraPrice("DROPSHIP");
                return p.extraPrice.PRICE;

            }
        }

        /// <summary>
        /// Like GetDropShipFee, freight is charged only when the order has no invoice yet. On the
        /// first invoice it returns the order's FREIGHT; after that it returns 0.
        /// </summary>
        public double GetFreight(int orderID)
        {
            bool result = IsHasOrderID(orderID);
            if (result)
            {
                return 0.0;
            }
            else
            {

                Order order = new Order();
                ORDERSInfo ordersInfo = order.GetAnOrder(orderID);
                return ordersInfo.FREIGHT;
            }
        }

        /// <summary>
        /// Adds up, for each work-order line, the subtotal priced from its matching order line. The
        /// total therefore covers only the quantities being shipped, not the quantities ordered.
        /// </summary>
        public double GetAmount(IList<WORK_ORDER_LINEInfo> tmpList)
        {
            IList<WORK_ORDER_LINEInfo> impwList = tmpList;
            double amount = 0;

            WorkTickets wk = new WorkTickets();
            Price price = new Price();
            ORDER_LINEInfo line;
            double subTotal;
            double extraPrice;
            foreach (WORK_ORDER_LINEInfo ii in impwList)
            {
                line = wk.GetOrderLineByWorkOrderLine(ii);
                subTotal = 0;
                extraPrice = 0;
                extraPrice = price.CalculateExtraPrice(line);
                // Price, extra price and discount come from the order line, but the quantity comes
                // from the work-order line. For example, a 10-unit order line shipping 4 units is
                // priced for 4.
                subTotal = price.CalculateSubTotal(line.SOLD_PRICE, extraPrice, ii.QUANTITY, line.DISCOUNT);
                amount += subTotal;
            }
            return amount;
        }

        /// <summary>
        /// Turns work-order lines into unsaved invoice lines, keeping their list order. INVOICE_ID
        /// is left unset, because AddInvoice supplies the generated id when it inserts the lines.
        /// </summary>
        public IList<INVOICE_LINEInfo> ConvertToInvoiceLineList(IList<WORK_ORDER_LINEInfo> workList)
        {
            IList<WORK_ORDER_LINEInfo> impwList = workList;
            IList<INVOICE_LINEInfo> expwList = new List<INVOICE_LINEInfo>();
            for (int i = 0; i < impwList.Count; i++)
            {
                INVOICE_LINEInfo il = new INVOICE_LINEInfo();
                il.COOL_LOC = impwList[i].COOL_LOC;
                il.EDIGE_TRIM = impwList[i].EDIGE_TRIM;
                il.INVOICE_LINE_ID = i + 1;
                il.ORDER_LINE_ID = impwList[i].ORDER_LINE_ID;
                il.QUANTITY = impwList[i].QUANTITY;
                il.SKU = impwList[i].SKU;
                WorkTickets wk = new WorkTickets();
                Price p = new Price();
                ORDER_LINEInfo ol = wk.GetOrderLineByWorkOrderLine(impwList[i]);
                il.SOLD_PRICE = ol.SOLD_PRICE;
                il.UNIT = ol.UNIT;
                // Uses the same lookups and the same CalculateSubTotal call as GetAmount. For the
                // same list, the line subtotals therefore add up to the figure GetAmount returns.
                il.SUB_TOTAL = p.CalculateSubTotal(ol.SOLD_PRICE, p.CalculateExtraPrice(ol), il.QUANTITY, ol.DISCOUNT);
                expwList.Add(il);

            }
            return expwList;
        }

        /// <summary>
        /// Saves a new invoice and its side effects in one transaction, in this order: update order
        /// lines, tag work orders, set the order status, insert lines, then insert the header. Any
        /// failure rolls all of these back and returns false.
        /// </summary>
        public bool AddInvoice(INVOICEInfo inv, IList<INVOICE_LINEInfo> invLineList,IList<string> workOrderList,
                                        IList<WORK_ORDER_LINEInfo> workOrderLineList,string orderID)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                trans = conn.BeginTransaction();

                // Each shipped work-order line updates its order line by QUANTITY through
                // up_ORDER_LINE_UpdAndComplete. This must come before the balance check below,
                // which reads the updated rows.
                foreach (WORK_ORDER_LINEInfo line in workOrderLineList)
                {
                    SqlParameter[] parameters ={                                              
                                         new SqlParameter("@ORDER_ID",orderID),
                                         new SqlParameter("@ORDER_LINE_ID",line.ORDER_LINE_ID), 
                                         new SqlParameter("@QUANTITY",line.QUANTITY), 
                                         };
                    DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_ORDER_LINE_UpdAndComplete]", parameters);
                }
                // The new invoice id is generated once here and used for the work orders, every
                // line and the header. inv.INVOICE_ID and the lines' own INVOICE_ID values are not
                // used.
                string invoiceID = Rallato.OBROTIX.Utility.GenerateID.GenInvoiceID();
                foreach (string wo in workOrderList)
                {
                    // Each listed work order is set to SHIPPED and tied to the new invoice id.
                    SqlParameter[] parameters ={                                              
                                         new SqlParameter("@WORK_ORDER_ID",wo),
                                         new SqlParameter("@INVOICE_ID",invoiceID),
                                         new SqlParameter("@STATUS","SHIPPED"),                                      
                                         };
                    DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_WORK_ORDER_UpdStatusByWorkOrderID]", parameters);
                }
                bool orderComplete = true;
                SqlParameter[] prms ={                                              
                                         new SqlParameter("@ORDER_ID",orderID),
                                         };
                // The read goes through the same transaction, so it sees the order-line updates
                // made above before they are committed.
                DataSet ds = DBUtility.SqlHelper.ExecuteDataset(trans, CommandType.StoredProcedure, "[up_ORDER_LINE_GetByOrderID]", prms);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {

                        // An empty QTY_BALANCE stays at -1, so only a positive balance counts as
                        // outstanding. The first line with balance above 0 marks the order partial
                        // and stops the scan.
                        int qtyBalance = -1;
                        if (!String.IsNullOrEmpty(row["QTY_BALANCE"].ToString().Trim()))
                        {
                            qtyBalance = Convert.ToInt32(row["QTY_BALANCE"].ToString().Trim());
                        }
                        if (qtyBalance > 0)
                        {
                            orderComplete = false;
                            break;
                        }
                    }
                    // With no positive balance, the order is set COMPLETE with the current time;
                    // otherwise it becomes PARTIAL. When the procedure returns no rows,
                    // orderComplete stays true, the order status is not touched and the header is
                    // still saved as complete.
                    if (orderComplete)
                    {
                        SqlParameter[] parameters ={
                                                       new SqlParameter("@ORDER_ID",orderID), 
                                                       new SqlParameter("@STATUS","COMPLETE"),  
                                                       new SqlParameter("@COMPLETE_DATE",DateTime.Now)
                                                   };
                        DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_ORDERS_UpdStatusComplete]", parameters);
                    }
                    else
                    {
                        SqlParameter[] parameters ={                                              
                                                       new SqlParameter("@ORDER_ID",orderID),  
                                                       new SqlParameter("@STATUS","PARTIAL")                                    
                                                   };
                        DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_ORDERS_UpdateStatus]", parameters);
                    }

                }
                // Lines are inserted under the generated id, with UNIT fixed to "EACH" whatever
                // each line's own UNIT holds.
                for (int i = 0; i < invLineList.Count; i++)
                {
                    SqlParameter[] parameters ={
								        new SqlParameter("@INVOICE_ID",invoiceID),
                                        new SqlParameter("@INVOICE_LINE_ID",invLineList[i].INVOICE_LINE_ID),
                                        new SqlParameter("@ORDER_LINE_ID",invLineList[i].ORDER_LINE_ID),
                                        new SqlParameter("@SKU",invLineList[i].SKU),
                                        new SqlParameter("@EDIGE_TRIM",invLineList[i].EDIGE_TRIM),
                                        new SqlParameter("@COOL_LOC",invLineList[i].COOL_LOC),
                                        new SqlParameter("@SOLD_PRICE",invLineList[i].SOLD_PRICE),
                                        new SqlParameter("@UNIT","EACH"),    
                                        new SqlParameter("@QUANTITY",invLineList[i].QUANTITY),
                                        new SqlParameter("@SUB_TOTAL",invLineList[i].SUB_TOTAL)
															  };
                    DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_INVOICE_LINE_Add]", parameters);
                }

                // The placeholder dates for ship date and due date are sent as null. The two null
                // slots, at index 25 for COMPLETE and index 28 for COMPLETE_DATE, are filled
                // below, so adding or removing an entry before them would shift those indexes.
                SqlParameter[] parameters2 ={
                                          new SqlParameter("@INVOICE_ID",invoiceID),
								          new SqlParameter("@COMPANY_ID",inv.COMPANY_ID),
								          new SqlParameter("@SUB_ID",inv.SUB_ID),
								          new SqlParameter("@ORDER_ID",inv.ORDER_ID),
								          new SqlParameter("@PO",inv.PO),
								          new SqlParameter("@PRIMARY_SALES",inv.PRIMARY_SALES),
								          new SqlParameter("@SECOND_SALES",inv.SECOND_SALES),
								          new SqlParameter("@CARRIER",inv.CARRIER),
                                          inv.SHIP_DATE.ToShortDateString() == SecurityHelper.DefaultDate ? new SqlParameter("@SHIP_DATE",null) : new SqlParameter("@SHIP_DATE",inv.SHIP_DATE),
								          new SqlParameter("@INVOICE_DATE",inv.INVOICE_DATE),
                                          inv.DUE_DATE.ToShortDateString() == SecurityHelper.DefaultDate ? new SqlParameter("@DUE_DATE",null) : new SqlParameter("@DUE_DATE",inv.DUE_DATE),
								          new SqlParameter("@AMOUNT",inv.AMOUNT),
								          new SqlParameter("@FREIGHT",inv.FREIGHT),
								          new SqlParameter("@TAX",inv.TAX),
								          new SqlParameter("@HANDLING_FEE",inv.HANDLING_FEE),
								          new SqlParameter("@PAID_AMOUNT",inv.PAID_AMOUNT),
								          new SqlParameter("@DISCOUNT",inv.DISCOUNT),
								          new SqlParameter("@TOTAL_AMOUNT",inv.TOTAL_AMOUNT),
								          new SqlParameter("@TERM",inv.TERM),
								          new SqlParameter("@PRIORITY",inv.PRIORITY),
								          new SqlParameter("@PRIMARY_COMMISSION",inv.PRIMARY_COMMISSION),
								          new SqlParameter("@SECOND_COMMISSION",inv.SECOND_COMMISSION),
								          new SqlParameter("@ACCOUNTING_PERIOD",null),
								          new SqlParameter("@AR","N"),
								          new SqlParameter("@PRINTED","N"),                                         
								          null,
								          new SqlParameter("@DROPSHIP",inv.DROPSHIP),
								          new SqlParameter("@BOXES",inv.BOXES),                                          
								          null,
								          new SqlParameter("@UPDATE_DATE",DateTime.Now),
								          new SqlParameter("@NOTE1",inv.NOTE1),
								          new SqlParameter("@NOTE2",inv.NOTE2)
                                          };
                // The header's completion follows the order check above: "Y" with the current
                // time, or "N" with a null completion date.
                if (orderComplete)
                {
                    parameters2[25] = new SqlParameter("@COMPLETE", "Y");
                    parameters2[28] = new SqlParameter("@COMPLETE_DATE", DateTime.Now);
                }
                else
                {
                    parameters2[25] = new SqlParameter("@COMPLETE", "N");
                    parameters2[28] = new SqlParameter("@COMPLETE_DATE", null);
                }

                // The header is inserted last, so it is written only after the order, work-order
                // and line statements have all succeeded.
                DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_INVOICE_Add]", parameters2);
                trans.Commit();
                return true;
            }
            catch (Exception)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                return false;
            }
            finally
            {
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
        /// Updates one invoice line directly on its own connection, with no transaction. Any
        /// exception is caught and reported as false.
        /// </summary>
        public bool UpdateInvoiceLine(INVOICE_LINEInfo line)
        {
            try
            {
                SqlParameter[] parameters ={
								        new SqlParameter("@INVOICE_ID",line.INVOICE_ID),
                                        new SqlParameter("@INVOICE_LINE_ID",line.INVOICE_LINE_ID),
                                        new SqlParameter("@ORDER_LINE_ID",line.ORDER_LINE_ID),
                                        new SqlParameter("@SKU",line.SKU),
                                        new SqlParameter("@EDIGE_TRIM",line.EDIGE_TRIM),
                                        new SqlParameter("@COOL_LOC",line.COOL_LOC),
                                        new SqlParameter("@SOLD_PRICE",line.SOLD_PRICE),
                                        new SqlParameter("@UNIT",line.UNIT),
                                        new SqlParameter("@QUANTITY",line.QUANTITY),
                                        new SqlParameter("@SUB_TOTAL",line.SUB_TOTAL)
															  };
                DBUtility.SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_INVOICE_LINE_Update]", parameters);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the whole header without a try block, so database errors reach the caller, and any
        /// call that returns gives true. Placeholder dates and a period of 0 are sent as null,
        /// UPDATE_DATE is always the current time, and COMPLETE_DATE is sent as it stands, with no
        /// null mapping.
        /// </summary>
        public bool UpdateInvoice(INVOICEInfo inv)
        {
            SqlParameter[] parameters ={
								          new SqlParameter("@F_INVOICE_ID",inv.INVOICE_ID),
                                          new SqlParameter("@COMPANY_ID",inv.COMPANY_ID),
								          new SqlParameter("@SUB_ID",inv.SUB_ID),
								          new SqlParameter("@ORDER_ID",inv.ORDER_ID),
								          new SqlParameter("@PO",inv.PO),
								          new SqlParameter("@PRIMARY_SALES",inv.PRIMARY_SALES),
								          new SqlParameter("@SECOND_SALES",inv.SECOND_SALES),
								          new SqlParameter("@CARRIER",inv.CARRIER),
                                          inv.SHIP_DATE.ToShortDateString()==SecurityHelper.DefaultDate?new SqlParameter("@SHIP_DATE",null):new SqlParameter("@SHIP_DATE",inv.SHIP_DATE),
                                          inv.INVOICE_DATE.ToShortDateString() == SecurityHelper.DefaultDate ? new SqlParameter("@INVOICE_DATE", null) : new SqlParameter("@INVOICE_DATE", inv.INVOICE_DATE),
                                          inv.DUE_DATE.ToShortDateString() == SecurityHelper.DefaultDate ? new SqlParameter("@DUE_DATE", null) : new SqlParameter("@DUE_DATE", inv.DUE_DATE),
								          new SqlParameter("@AMOUNT",inv.AMOUNT),
                                          new SqlParameter("@FREIGHT", inv.FREIGHT),
								          new SqlParameter("@TAX",inv.TAX),                                 
								          new SqlParameter("@HANDLING_FEE",inv.HANDLING_FEE),
								          new SqlParameter("@PAID_AMOUNT",inv.PAID_AMOUNT),
								          new SqlParameter("@DISCOUNT",inv.DISCOUNT),
								          new SqlParameter("@TOTAL_AMOUNT",inv.TOTAL_AMOUNT),
								          new SqlParameter("@TERM",inv.TERM),
								          new SqlParameter("@PRIORITY",inv.PRIORITY),
								          new SqlParameter("@PRIMARY_COMMISSION",inv.PRIMARY_COMMISSION),
								          new SqlParameter("@SECOND_COMMISSION",inv.SECOND_COMMISSION),
								          inv.ACCOUNTING_PERIOD==0?new SqlParameter("@ACCOUNTING_PERIOD",null):new SqlParameter("@ACCOUNTING_PERIOD",inv.ACCOUNTING_PERIOD),
								          new SqlParameter("@AR",inv.AR),
								          new SqlParameter("@PRINTED",inv.PRINTED),
								          new SqlParameter("@COMPLETE",inv.COMPLETE),
								          new SqlParameter("@DROPSHIP",inv.DROPSHIP),
								          new SqlParameter("@BOXES",inv.BOXES),                                         
								          new SqlParameter("@COMPLETE_DATE",inv.COMPLETE_DATE),
								          new SqlParameter("@UPDATE_DATE",DateTime.Now),
								          new SqlParameter("@NOTE1",inv.NOTE1),
								          new SqlParameter("@NOTE2",inv.NOTE2)};

            DBUtility.SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_INVOICE_Update]", parameters);
            return true;
        }

        /// <summary>
        /// Deletes the header and then its lines inside one transaction, so both are removed or
        /// neither is. Errors roll back and return false.
        /// </summary>
        public bool DeleteInvoiceAndLine(string invoiceID)
        {         
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                trans = conn.BeginTransaction();

                SqlParameter[] prm ={   new SqlParameter("@INVOICE_ID",invoiceID) };
                DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_INVOICE_Del]", prm);

                SqlParameter[] parm ={ new SqlParameter("@INVOICE_ID",invoiceID) };
                DBUtility.SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_INVOICE_LINE_Del]", parm);

                trans.Commit();
                return true;
            }
            catch (Exception)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                return false;
            }
            finally
            {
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
        /// Sets the PRINTED flag to 'Y' for one invoice and returns the number of rows affected. It
        /// returns 0 when no invoice has that id.
        /// </summary>
        public int SetInvoicePrinted(int InvoieID)
        {
            string sql = "update INVOICE set PRINTED ='Y' where Invoice_id="+InvoieID;
            return DBUtility.SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, sql);
        }


    }
}
