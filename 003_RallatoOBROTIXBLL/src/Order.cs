/*
 * Handles customer orders in SQL Server. In one transaction it writes an order header, its lines,
 * a matching work-order line per line and an optional drop-ship address; it also reads orders back
 * as ORDERSInfo, ORDER_LINEInfo and DROP_SHIP_ADDRESSInfo objects or as DataSets. A date equal to
 * SecurityHelper.DefaultDate stands for "no date": the writers send it as a null-valued parameter,
 * and GetAnOrder turns an empty column back into that date, so the two sides round-trip.
 * OrderValidate yields a numeric code that ShowOrderWarn turns into a message and a can-save
 * answer. Search and report methods build SQL text from optional filters, and each blank filter is
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using RalroVo.Utility;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Utility;
using Rallato.OBROTIX.Model;

namespace Rallato.OBROTIX.BLL
{
	/// <summary>
	/// Holds no data of its own apart from the per-thread ErrorMessag field, so one instance can be
	/// reused for any number of orders. HasOrder and IsOrderCanDel are static. Every other member
	/// needs an instance, and each call passes Security.ConnectString to SqlHelper.
	/// </summary>
	public class Order
	{		
        /// <summary>
        /// Each thread has its own copy of this field, so a message set by IsOrderCanDel can be
        /// read back only on the thread that ran the check. Later checks overwrite it and nothing
        /// here clears it.
        /// </summary>
        [ThreadStatic]
        public static string ErrorMessag = "";

		public Order()
		{
		}
        /// <summary>
        /// Runs up_ORDERS_GetOne as a scalar query and treats a null result as "no such order". Any
        /// other result counts as found. IsExist runs the same query as a private instance method
        /// for OrderValidate.
        /// </summary>
        public static bool HasOrder(int orderID)
        {        
            SqlParameter[] parameters = { 
                                       new SqlParameter("@ORDER_ID", orderID)};
            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.StoredProcedure, "up_ORDERS_GetOne", parameters);
           if (obj == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Both checks always run, so an order that has a packing box and also an invoice ends with
        /// the invoice text in ErrorMessag, because that assignment comes second. When neither
        /// check matches, the method returns true and leaves ErrorMessag as it was, so the field
        /// only describes the current order after a false result.
        /// </summary>
        public static bool IsOrderCanDel(int orderID)
        {
            bool canDelete = true;
            if (PackingBox.IsHasOrderID(orderID))
            {
                canDelete = false;
                ErrorMessag = "The Order Has Been Generated Ship Box!";
            }

            if (Invoice.IsHasOrderID(orderID))
            {
                canDelete = false;
                ErrorMessag = "The Order Has Been Generate Invoice!";
            }
            return canDelete;
        }
        
        /// <summary>
        /// Inserts the header through up_ORDERS_Add, then each line through up_ORDER_LINE_Add
        /// followed by up_ORDER_WOLINE_Add, then the drop-ship address when one is given. All
        /// statements run on one transaction, so the order is stored whole or not at all. The
        /// method returns true after commit. It returns false after rollback, having written the
        /// exception text to the HTTP response. Line and address rows take their ORDER_ID from
        /// their own objects, not from order, so the caller sets matching IDs.
        /// </summary>
        public bool Add(ORDERSInfo order, IList<ORDER_LINEInfo> lines,DROP_SHIP_ADDRESSInfo drop)
        {
            SqlConnection conn=null;
            SqlTransaction trans=null;
            try
            {
                // The connection is opened before BeginTransaction, which needs an open
                // connection. Every later SqlHelper call here takes trans rather than a connection
                // string so that it joins this transaction.
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                trans = conn.BeginTransaction();                

                // The null entries are slots filled below by index: ORDER_DATE 6, SHIP_DATE 7,
                // CANCEL_DATE 8, CASH_DATE 9, COMPLETE_DATE 28, UPDATE_DATE 29. Adding or removing
                // an entry above a slot shifts the positions, so the later assignments would
                // overwrite a different parameter.
                SqlParameter[] parameters = {
					new SqlParameter("@ORDER_ID",order.ORDER_ID),
					new SqlParameter("@COMPANY_ID",order.COMPANY_ID),
					new SqlParameter("@SUB_ID",order.SUB_ID),
					new SqlParameter("@ORDER_TYPE",order.ORDER_TYPE),
					new SqlParameter("@ORDER_METHOD",order.ORDER_METHOD),
					new SqlParameter("@CUSTOMER_PO",order.CUSTOMER_PO),
					null, // ORDER_DATE
					null, // SHIP_DATE
					null, // CANCEL_DATE
					null, // CASH_DATE
					new SqlParameter("@PRIMARY_SALES",order.PRIMARY_SALES),
					new SqlParameter("@SECOND_SALES",order.SECOND_SALES),
					new SqlParameter("@QUANTITY",order.QUANTITY),
					new SqlParameter("@AMOUNT",order.AMOUNT),
					new SqlParameter("@FREIGHT",order.FREIGHT),
					new SqlParameter("@CARRIER",order.CARRIER),
					new SqlParameter("@DISCOUNT",order.DISCOUNT),
					new SqlParameter("@TERM",order.TERM),
					new SqlParameter("@PAID_AMOUNT",order.PAID_AMOUNT),
					new SqlParameter("@PRIORITY",order.PRIORITY),
					new SqlParameter("@PACKING",order.PACKING),
					new SqlParameter("@STOCK",order.STOCK),
					new SqlParameter("@PRIMARY_COMMISSION",order.PRIMARY_COMMISSION),
					new SqlParameter("@SECOND_COMMISSION",order.SECOND_COMMISSION),
					new SqlParameter("@DROPSHIP",order.DROPSHIP),
					new SqlParameter("@EXPO_ID",order.EXPO_ID),
					new SqlParameter("@STATUS",order.STATUS),
					new SqlParameter("@ENTERED_BY",order.ENTERED_BY),
					null, // COMPLETE_DATE
					null, // UPDATE_DATE
					new SqlParameter("@USER_ID",order.USER_ID),
					new SqlParameter("@INSTRUCTION",order.INSTRUCTION)
					};
                #region
                // The comparison uses the short date text, so an ORDER_DATE at any time on the day
                // whose short form equals SecurityHelper.DefaultDate counts as unset. It is then
                // sent as a parameter with a null value instead of the placeholder date. The same
                // test repeats for the ship, cancel, cash and complete dates.
                if (order.ORDER_DATE.ToShortDateString() ==
                               SecurityHelper.DefaultDate)
                {
                    parameters[6] = new SqlParameter("@ORDER_DATE", null);
                }
                else
                {
                    parameters[6] = new SqlParameter("@ORDER_DATE", order.ORDER_DATE);
                }

                
                if (order.SHIP_DATE.ToShortDateString() ==
                              SecurityHelper.DefaultDate)
                {
                    parameters[7] = new SqlParameter("@SHIP_DATE", null);
                }
                else
                {
                    parameters[7] = new SqlParameter("@SHIP_DATE", order.SHIP_DATE);
                }

                if (order.CANCEL_DATE.ToShortDateString() ==
                              SecurityHelper.DefaultDate)
                {
                    parameters[8] = new SqlParameter("@CANCEL_DATE", null);
                }
                else
                {
                    parameters[8] = new SqlParameter("@CANCEL_DATE", order.CANCEL_DATE);
                }

                
                if (order.CASH_DATE.ToShortDateString() ==
                              SecurityHelper.DefaultDate)
                {
                    parameters[9] = new SqlParameter("@CASH_DATE", null);
                }
                else
                {
                    parameters[9] = new SqlParameter("@CASH_DATE", order.CASH_DATE);
                }

               
                if (order.COMPLETE_DATE.ToShortDateString() ==
                              SecurityHelper.DefaultDate)
                {
                    parameters[28] = new SqlParameter("@COMPLETE_DATE", null);
                }
                else
                {
                    parameters[28] = new SqlParameter("@COMPLETE_DATE", order.COMPLETE_DATE);
                }

                
               
                   // UPDATE_DATE is handled differently from the other dates: when it is unset,
                   // the row is stamped with the server's current local time instead of being sent
                   // without a value.
                   if (order.UPDATE_DATE.ToShortDateString() ==
                              SecurityHelper.DefaultDate)
                   {
                       parameters[29] = new SqlParameter("@UPDATE_DATE",DateTime.Now);
                   }
                   else
                   {
                       parameters[29] = new SqlParameter("@UPDATE_DATE", order.UPDATE_DATE);
                   } 
                
                #endregion
                //Add Orders
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, @"[up_ORDERS_Add]", parameters);
                
                 #region
                //Add Orderline
                foreach (ORDER_LINEInfo line in lines)
                {
                    // Parameter layout for one line. Indices 0 to 18 are the IDs, SKU and the
                    // sixteen size quantities, 28 is QTY_BALANCE and 29 is the COMPLETE_DATE slot
                    // filled just below. EditOrderAndLines relies on these positions when it
                    // copies them.
                    SqlParameter[] param ={
                         new SqlParameter("@ORDER_ID",line.ORDER_ID),
										new SqlParameter("@ORDER_LINE_ID",line.ORDER_LINE_ID),
										new SqlParameter("@SKU",line.SKU),
										new SqlParameter("@SIZE63",line.SIZE63),
										new SqlParameter("@SIZE64",line.SIZE64),
										new SqlParameter("@SIZE65",line.SIZE65),
										new SqlParameter("@SIZE66",line.SIZE66),
										new SqlParameter("@SIZE67",line.SIZE67),
										new SqlParameter("@SIZE70",line.SIZE70),
										new SqlParameter("@SIZE71",line.SIZE71),
										new SqlParameter("@SIZE72",line.SIZE72),
										new SqlParameter("@SIZE73",line.SIZE73),
										new SqlParameter("@SIZE74",line.SIZE74),
										new SqlParameter("@SIZE75",line.SIZE75),
										new SqlParameter("@SIZE76",line.SIZE76),
										new SqlParameter("@SIZES",line.SIZES),
										new SqlParameter("@SIZEM",line.SIZEM),
										new SqlParameter("@SIZEL",line.SIZEL),
										new SqlParameter("@SIZEXL",line.SIZEXL),
										new SqlParameter("@COLOR",line.COLOR),
										new SqlParameter("@EDIGE_TRIM",line.EDIGE_TRIM),
										new SqlParameter("@COOL_LOC",line.COOL_LOC),
										new SqlParameter("@QUANTITY",line.QUANTITY),
										new SqlParameter("@SOLD_PRICE",line.SOLD_PRICE),
										new SqlParameter("@DISCOUNT",line.DISCOUNT),
										new SqlParameter("@SUBTOTAL",line.SUBTOTAL),
										new SqlParameter("@UNIT_PRICE",line.UNIT_PRICE),
										new SqlParameter("@UNIT",line.UNIT),
										new SqlParameter("@QTY_BALANCE",line.QTY_BALANCE),
										null // COMPLETE_DATE
                       
                    };
                    // Unlike the header dates, the line date is compared through ToString(), which
                    // includes the time part. It therefore counts as unset only when its full
                    // date-and-time text equals SecurityHelper.DefaultDate; otherwise the date is
                    // sent as it is.
                    if (line.COMPLETE_DATE.ToString() ==
                              SecurityHelper.DefaultDate)
                    {
                        param[29] = new SqlParameter("@COMPLETE_DATE", null);
                    }
                    else
                    {
                        param[29] = new SqlParameter("@COMPLETE_DATE", line.COMPLETE_DATE);
                    }
                    // Each line row is written before its work-order line, and the two inserts
                    // repeat once per entry in lines. An empty list stores a header with no lines.
                    SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, @"[up_ORDER_LINE_Add]", param);

                    #region Add Work_Order_Line
                    // The work-order line copies the line's IDs, SKU and size quantities, adds
                    // SIZE62 as the text "0" and carries QTY_BALANCE. Color, trim, prices and
                    // dates are not passed to up_ORDER_WOLINE_Add.
                    SqlParameter[] param2 ={
                         new SqlParameter("@ORDER_ID",line.ORDER_ID),
										new SqlParameter("@ORDER_LINE_ID",line.ORDER_LINE_ID),
										new SqlParameter("@SKU",line.SKU),										
										new SqlParameter("@SIZE63",line.SIZE63),
										new SqlParameter("@SIZE64",line.SIZE64),
										new SqlParameter("@SIZE65",line.SIZE65),
										new SqlParameter("@SIZE66",line.SIZE66),
										new SqlParameter("@SIZE67",line.SIZE67),
										new SqlParameter("@SIZE70",line.SIZE70),
										new SqlParameter("@SIZE71",line.SIZE71),
										new SqlParameter("@SIZE72",line.SIZE72),
										new SqlParameter("@SIZE73",line.SIZE73),
										new SqlParameter("@SIZE74",line.SIZE74),
										new SqlParameter("@SIZE75",line.SIZE75),
										new SqlParameter("@SIZE76",line.SIZE76),
										new SqlParameter("@SIZES",line.SIZES),
										new SqlParameter("@SIZEM",line.SIZEM),
										new SqlParameter("@SIZEL",line.SIZEL),
										new SqlParameter("@SIZEXL",line.SIZEXL),
                                        new SqlParameter("@SIZE62","0"),
									    new SqlParameter("@QTY_BALANCE",line.QTY_BALANCE)
                    };
                    SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure,
                        @"[up_ORDER_WOLINE_Add]", param2);
                    #endregion Add Work_Order_Line
                   
                }
                #endregion
                #region
                //Add DropShip
                if (drop != null)
                {
                    // Runs only when drop is not null; with a null drop no DROP_SHIP_ADDRESS row
                    // is written for the order.
                    SqlParameter[] parDrop ={
									new SqlParameter("@ORDER_ID",drop.ORDER_ID),
									new SqlParameter("@ADDRESS_1",drop.ADDRESS_1),
									new SqlParameter("@ADDRESS_2",drop.ADDRESS_2),
									new SqlParameter("@CITY",drop.CITY),
									new SqlParameter("@STATE",drop.STATE),
									new SqlParameter("@ZIP",drop.ZIP),
									new SqlParameter("@PROVINCE",drop.PROVINCE),
									new SqlParameter("@COUNTRY",drop.COUNTRY),
									new SqlParameter("@NAME",drop.NAME)
                    };
                    SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, @"[up_DROP_SHIP_ADDRESS_Add]", parDrop);
                }
                #endregion
                

                // Reached only when every insert above succeeded. Any exception jumps to the catch
                // block, so nothing from this call is committed.
                trans.Commit();
                return true;
            }
            catch(Exception ex)
            {
                // The message is HTML-encoded before it is written into the current page's
                // response, so markup inside the exception text shows as text.
                string message = ex.Message;
                System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(message));
                // trans is still null when the failure came from opening the connection or
                // starting the transaction. In that case there is nothing to roll back.
                if (trans != null)
                {
                    trans.Rollback();
                }
                return false;
            }
            finally
            {
                // Runs after both the success and failure returns. It closes an open connection
                // and then disposes it, whatever state the connection ended in.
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

        public bool EditOrderAndLines(ORDERSInfo order, int OrderID, IList<ORDER_LINEInfo> lines)
        {
            SqlConnection conn = null;
            SqlTransaction trans = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                trans = conn.BeginTransaction();

                // Same layout as Add except that index 0 is @F_ORDER_ID. ORDER_DATE, SHIP_DATE and
                // UPDATE_DATE are sent exactly as given, without the DefaultDate mapping. Only the
                // slots at 8 (CANCEL_DATE), 9 (CASH_DATE) and 28 (COMPLETE_DATE) are filled below.
                SqlParameter[] parameters = {
                    new SqlParameter("@F_ORDER_ID",OrderID),
					new SqlParameter("@COMPANY_ID",order.COMPANY_ID),
					new SqlParameter("@SUB_ID",order.SUB_ID),
					new SqlParameter("@ORDER_TYPE",order.ORDER_TYPE),
					new SqlParameter("@ORDER_METHOD",order.ORDER_METHOD),
					new SqlParameter("@CUSTOMER_PO",order.CUSTOMER_PO),
					 new SqlParameter("@ORDER_DATE",order.ORDER_DATE),
					 new SqlParameter("@SHIP_DATE",order.SHIP_DATE),
					null, // CANCEL_DATE
					null, // CASH_DATE
					new SqlParameter("@PRIMARY_SALES",order.PRIMARY_SALES),
					new SqlParameter("@SECOND_SALES",order.SECOND_SALES),
					new SqlParameter("@QUANTITY",order.QUANTITY),
					new SqlParameter("@AMOUNT",order.AMOUNT),
					new SqlParameter("@FREIGHT",order.FREIGHT),
					new SqlParameter("@CARRIER",order.CARRIER),
					new SqlParameter("@DISCOUNT",order.DISCOUNT),
					new SqlParameter("@TERM",order.TERM),
					new SqlParameter("@PAID_AMOUNT",order.PAID_AMOUNT),
					new SqlParameter("@PRIORITY",order.PRIORITY),
					new SqlParameter("@PACKING",order.PACKING),
					new SqlParameter("@STOCK",order.STOCK),
					new SqlParameter("@PRIMARY_COMMISSION",order.PRIMARY_COMMISSION),
					new SqlParameter("@SECOND_COMMISSION",order.SECOND_COMMISSION),
					new SqlParameter("@DROPSHIP",order.DROPSHIP),
					new SqlParameter("@EXPO_ID",order.EXPO_ID),
					new SqlParameter("@STATUS",order.STATUS),
					new SqlParameter("@ENTERED_BY",order.ENTERED_BY),
					null, // COMPLETE_DATE
					new SqlParameter("@UPDATE_DATE",order.UPDATE_DATE),
					new SqlParameter("@USER_ID",order.USER_ID),
					new SqlParameter("@INSTRUCTION",order.INSTRUCTION)
					};
                #region
                if (order.CANCEL_DATE.ToShortDateString() ==
                              SecurityHelper.DefaultDate)
                {
                    parameters[8] = new SqlParameter("@CANCEL_DATE", null);
                }
                else
                {
                    parameters[8] = new SqlParameter("@CANCEL_DATE", order.CANCEL_DATE);
                }


                if (order.CASH_DATE.ToShortDateString() ==
                              SecurityHelper.DefaultDate)
                {
                    parameters[9] = new SqlParameter("@CASH_DATE", null);
                }
                else
                {
                    parameters[9] = new SqlParameter("@CASH_DATE", order.CASH_DATE);
                }


                if (order.COMPLETE_DATE.ToShortDateString() ==
                              SecurityHelper.DefaultDate)
                {
                    parameters[28] = new SqlParameter("@COMPLETE_DATE", null);
                }
                else
                {
                    parameters[28] = new SqlParameter("@COMPLETE_DATE", order.COMPLETE_DATE);
                }

                #endregion
                //Edit Orders
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, @"[up_ORDERS_Update]", parameters);

                #region delete orderline
                // The deletes run inside the same transaction before the inserts, so a failing
                // insert restores the old lines on rollback. For example, an order stored with 3
                // lines and edited to 2 ends with exactly 2 lines after commit. OrderID is an int,
                // so its text holds only digits and a sign.
                string sqlStrDelete="DELETE FROM ORDER_LINE WHERE ORDER_ID="+OrderID.ToString();
                SqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlStrDelete);
                SqlHelper.ExecuteNonQuery(trans, CommandType.Text, "DELETE FROM ORDER_WOLINE WHERE ORDER_ID=@ORDER_ID", new SqlParameter("@ORDER_ID", OrderID));

                #endregion
                #region
                //Add Orderline
                foreach (ORDER_LINEInfo line in lines)
                {
                    SqlParameter[] param ={
                         new SqlParameter("@ORDER_ID",line.ORDER_ID),
										new SqlParameter("@ORDER_LINE_ID",line.ORDER_LINE_ID),
										new SqlParameter("@SKU",line.SKU),
										new SqlParameter("@SIZE63",line.SIZE63),
										new SqlParameter("@SIZE64",line.SIZE64),
										new SqlParameter("@SIZE65",line.SIZE65),
										new SqlParameter("@SIZE66",line.SIZE66),
										new SqlParameter("@SIZE67",line.SIZE67),
										new SqlParameter("@SIZE70",line.SIZE70),
										new SqlParameter("@SIZE71",line.SIZE71),
										new SqlParameter("@SIZE72",line.SIZE72),
										new SqlParameter("@SIZE73",line.SIZE73),
										new SqlParameter("@SIZE74",line.SIZE74),
										new SqlParameter("@SIZE75",line.SIZE75),
										new SqlParameter("@SIZE76",line.SIZE76),
										new SqlParameter("@SIZES",line.SIZES),
										new SqlParameter("@SIZEM",line.SIZEM),
										new SqlParameter("@SIZEL",line.SIZEL),
										new SqlParameter("@SIZEXL",line.SIZEXL),
										new SqlParameter("@COLOR",line.COLOR),
										new SqlParameter("@EDIGE_TRIM",line.EDIGE_TRIM),
										new SqlParameter("@COOL_LOC",line.COOL_LOC),
										new SqlParameter("@QUANTITY",line.QUANTITY),
										new SqlParameter("@SOLD_PRICE",line.SOLD_PRICE),
										new SqlParameter("@DISCOUNT",line.DISCOUNT),
										new SqlParameter("@SUBTOTAL",line.SUBTOTAL),
										new SqlParameter("@UNIT_PRICE",line.UNIT_PRICE),
										new SqlParameter("@UNIT",line.UNIT),
										new SqlParameter("@QTY_BALANCE",line.QTY_BALANCE),
										null // COMPLETE_DATE

                    };
                    if (line.COMPLETE_DATE.ToString() ==
                              SecurityHelper.DefaultDate)
                    {
                        param[29] = new SqlParameter("@COMPLETE_DATE", null);
                    }
                    else
                    {
                        param[29] = new SqlParameter("@COMPLETE_DATE", line.COMPLETE_DATE);
                    }
                    SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, @"[up_ORDER_LINE_Add]", param);

                    //Add Work_Order_Line as Add does: the line's IDs, SKU and sizes, SIZE62 0, QTY_BALANCE
                    SqlParameter[] param2 = new SqlParameter[21];
                    // Copies the first 19 entries of param (indices 0 to 18: ORDER_ID,
                    // ORDER_LINE_ID, SKU and the sixteen size quantities). param2 therefore holds
                    // the same parameter objects, in the same order Add builds by hand.
                    Array.Copy(param, param2, 19);
                    param2[19] = new SqlParameter("@SIZE62", "0");
                    // param[28] is the line's QTY_BALANCE, placed last as in Add's work-order
                    // parameter list.
                    param2[20] = param[28];
                    SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, @"[up_ORDER_WOLINE_Add]", param2);
                }
                #endregion
              
                trans.Commit();
                return true;
            }
            catch
            {
                // Same rollback guard as in Add. Here the exception itself is discarded and the
                // caller only sees false.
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

        #region GetOrders
        /// <summary>
        /// Returns all ORDERS columns matching the optional filters built by GenSql, plus an exact
        /// CUSTOMER_PO match when PO is not blank. Every string argument must be non-null, since
        /// each one is trimmed.
        /// </summary>
        public DataSet GetOrders(string customerID, string SubID, 
            string OrderIDFrom, string OrderIDEnd,
            string OrderFrom, string OrderEnd, string personID,string PO,int isCompleted)
        {
            string sSql=GenSql( customerID,  SubID,  OrderIDFrom,  OrderIDEnd,
             OrderFrom,  OrderEnd,  personID, isCompleted);
            // PO is trimmed both for the blank test and for the value, while the filter text only
            // references @PO when it is present.
            if (PO.Trim() != "")
                sSql = sSql + " AND CUSTOMER_PO=@PO";
            // The @PO parameter is supplied on every call, including those whose SQL has no PO
            // filter.
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sSql, new SqlParameter("@PO", PO.Trim()));
        }
        /// <summary>
        /// Lists orders that have not yet had a printed work order, narrowed by customer, sub ID
        /// and order ID range. These arguments must be non-null as well.
        /// </summary>
        public DataSet GetOrdersForPrintWT(string customerID, string SubID, 
            string OrderIDFrom, string OrderIDEnd)
        {
            string sSql = GenSqlPrint(customerID, SubID, OrderIDFrom, OrderIDEnd);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sSql);
        }

        private string GenSqlPrint(string customerID, string SubID, string OrderIDFrom, string OrderIDEnd)
        {

            // The correlated subquery excludes an order once any WORK_ORDER row for it has STATUS
            // PRINTED. Orders with no work order at all, or only unprinted ones, are kept.
            string sql = "SELECT O.* FROM ORDERS O where ORDER_ID NOT in " +
                "(SELECT ORDER_ID FROM WORK_ORDER W WHERE W.ORDER_ID=O.ORDER_ID AND  W.STATUS='PRINTED')";

            // The base query already has a WHERE clause, so each non-blank filter is added with
            // AND. Quotes are escaped the same way GenSql escapes them.
            if (customerID.Trim() != "")
                sql = sql + " AND COMPANY_ID='" + customerID.Replace("'", "''") + "'";
            if (SubID.Trim() != "")
                sql = sql + " AND SUB_ID='" + SubID.Trim().Replace("'", "''") + "'";
            if (OrderIDFrom.Trim() != "")
                sql = sql + " AND ORDER_ID>='" + OrderIDFrom.Trim().Replace("'", "''") + "'";
            if (OrderIDEnd.Trim() != "")
                sql = sql + " AND ORDER_ID<='" + OrderIDEnd.Trim().Replace("'", "''") + "'";
            return sql;
        }
        /// <summary>
        /// Builds the search text. "where 1=1" lets every filter start with AND whether or not
        /// earlier filters were added. Each value has its single quotes doubled before it goes
        /// inside quotes, so AB'C becomes COMPANY_ID='AB''C'. Order IDs and dates are passed as
        /// quoted text, and SQL Server converts them for the comparison.
        /// </summary>
        private static string GenSql(string customerID, string SubID,
            string OrderIDFrom, string OrderIDEnd,
            string OrderFrom, string OrderEnd, string personID,int isCompleted)
        {
            string sql = "SELECT O.* FROM ORDERS O where 1=1";

            // The blank test trims customerID, but the value used in the SQL is the untrimmed
            // text; SubID and the order ID bounds are trimmed in both places.
            if (customerID.Trim() != "")
                sql = sql + " AND COMPANY_ID='" + customerID.Replace("'", "''") + "'";
            if (SubID.Trim() != "")
                sql = sql + " AND SUB_ID='" + SubID.Trim().Replace("'", "''") + "'";
            if (OrderIDFrom.Trim() != "")
                sql = sql + " AND ORDER_ID>='" + OrderIDFrom.Trim().Replace("'", "''") + "'";
            if (OrderIDEnd.Trim() != "")
                sql = sql + " AND ORDER_ID<='" + OrderIDEnd.Trim().Replace("'", "''") + "'";
            // The date bounds are inclusive and their text is used untrimmed. For example,
            // OrderFrom 01/01 and OrderEnd 01/31 with the same year keep orders dated on either
            // end.
            if (OrderEnd.Trim() != "")
                sql = sql + " AND ORDER_DATE <= '" + OrderEnd.Replace("'", "''") + "'";
            if (OrderFrom.Trim() != "")
                sql = sql + " AND ORDER_DATE>='" + OrderFrom.Replace("'", "''") + "'";
            // A contains-match on either sales column, so a personID of A keeps every order whose
            // primary or second sales value contains A anywhere.
            if (personID.Trim() != "")
                sql = sql + " AND (PRIMARY_SALES LIKE '%" + personID.Replace("'", "''") +
                    "%' OR SECOND_SALES LIKE '%" + personID.Replace("'", "''") + "%')";
            // isCompleted 1 keeps only COMPLETE orders and 0 keeps all others. Any other value,
            // such as -1, adds no status filter.
            if (isCompleted == 1)
            {
                sql = sql + " AND STATUS='COMPLETE'";
            }
            if (isCompleted == 0)
            {
                sql = sql + " AND STATUS<>'COMPLETE'";
            }
            return sql;
        }
        #endregion
        /// <summary>
        /// get all orders
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetAllOrders()
        {
            // Returns whatever up_ORDERS_Select yields, with no filter applied here.
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_ORDERS_Select]");
        }
        public DataSet GetOrderLineCanAssignWT()
        {
            // Lines belonging to orders whose STATUS is exactly ACTIVE. GetOrderCanAssignWT
            // returns the matching headers.
            string sql = "select * from ORDER_LINE Where ORDER_ID in (SELECT ORDER_ID FROM ORDERS WHERE STATUS='ACTIVE')";
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql);
        }
        public DataSet GetOrderCanAssignWT()
        {
            string sql = "SELECT * FROM ORDERS WHERE STATUS='ACTIVE'";
                                           
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql);
        }
        /// <summary>
        /// search order by OrderID
        /// </summary>
        /// <param name="OrderID"></param>
        /// <returns></returns>
        public ORDERSInfo GetAnOrder(int OrderID)
        {
            DataSet ds = GetOrderByID(OrderID);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                ORDERSInfo order = new ORDERSInfo();
                DataRow dr = ds.Tables[0].Rows[0];
                // AMOUNT, DISCOUNT, both commissions, QUANTITY, SUB_ID, ORDER_ID and ORDER_DATE
                // are converted without an empty check. A NULL in any of them gives empty text,
                // and the conversion then throws a FormatException.
                order.AMOUNT = Convert.ToDouble(dr["AMOUNT"].ToString().Trim());
                // A NULL column reads as an empty string through ToString(), which is what each
                // date test checks for. The fallback date is parsed from
                // SecurityHelper.DefaultDate with the current culture.
                if (!string.IsNullOrEmpty(dr["CANCEL_DATE"].ToString().Trim()))
                {
                    order.CANCEL_DATE = Convert.ToDateTime(dr["CANCEL_DATE"].ToString().Trim());
                }
                else
                {
                    order.CANCEL_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                }
                
                order.CARRIER = dr["CARRIER"].ToString().Trim();
                if (!string.IsNullOrEmpty(dr["CASH_DATE"].ToString().Trim()))
                {
                    order.CASH_DATE = Convert.ToDateTime(dr["CASH_DATE"].ToString().Trim());
                }
                else
                {
                    order.CASH_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                }
                
                order.COMPANY_ID = dr["COMPANY_ID"].ToString().Trim();
                if (!string.IsNullOrEmpty(dr["COMPLETE_DATE"].ToString().Trim()))
                {
                    order.COMPLETE_DATE = Convert.ToDateTime(dr["COMPLETE_DATE"].ToString().Trim());
                }
                else
                {
                    order.COMPLETE_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                }
                
                order.CUSTOMER_PO = dr["CUSTOMER_PO"].ToString().Trim();
                order.DISCOUNT = Convert.ToDouble(dr["DISCOUNT"].ToString().Trim());
                order.DROPSHIP = dr["DROPSHIP"].ToString().Trim();
                order.ENTERED_BY = dr["ENTERED_BY"].ToString().Trim();
                order.EXPO_ID = dr["EXPO_ID"].ToString().Trim();
                // FREIGHT, PAID_AMOUNT and UPDATE_DATE are only set when the column has a value.
                // Otherwise they keep whatever value a new ORDERSInfo starts with.
                if (!string.IsNullOrEmpty(dr["FREIGHT"].ToString().Trim()))
                {
                    order.FREIGHT = Convert.ToDouble(dr["FREIGHT"].ToString().Trim());
                }
                order.INSTRUCTION = dr["INSTRUCTION"].ToString().Trim();
                order.ORDER_DATE =Convert.ToDateTime( dr["ORDER_DATE"].ToString().Trim());
                order.ORDER_ID = Convert.ToInt32(dr["ORDER_ID"].ToString().Trim());
                order.ORDER_METHOD = dr["ORDER_METHOD"].ToString().Trim();
                order.ORDER_TYPE = dr["ORDER_TYPE"].ToString().Trim();
                order.PACKING = dr["PACKING"].ToString().Trim();
                if (!string.IsNullOrEmpty(dr["PAID_AMOUNT"].ToString().Trim()))
                {
                    order.PAID_AMOUNT = Convert.ToDouble(dr["PAID_AMOUNT"].ToString().Trim());
                }
                order.PRIMARY_COMMISSION = Convert.ToDouble(dr["PRIMARY_COMMISSION"].ToString().Trim());
                order.PRIMARY_SALES = dr["PRIMARY_SALES"].ToString().Trim();
                order.PRIORITY = dr["PRIORITY"].ToString().Trim();
                order.QUANTITY = Convert.ToInt32(dr["QUANTITY"].ToString().Trim());
                order.SECOND_COMMISSION = Convert.ToDouble(dr["SECOND_COMMISSION"].ToString().Trim());
                order.SECOND_SALES = dr["SECOND_SALES"].ToString().Trim();
                if (!string.IsNullOrEmpty(dr["SHIP_DATE"].ToString().Trim()))
                {
                    order.SHIP_DATE = Convert.ToDateTime(dr["SHIP_DATE"].ToString().Trim());
                }
                else
                {
                    order.SHIP_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                }
                order.STATUS = dr["STATUS"].ToString().Trim();
                order.STOCK = dr["STOCK"].ToString().Trim();
                order.SUB_ID = Convert.ToInt32(dr["SUB_ID"].ToString().Trim());
                order.TERM = dr["TERM"].ToString().Trim();
                if (!string.IsNullOrEmpty(dr["UPDATE_DATE"].ToString().Trim()))
                {
                    order.UPDATE_DATE = Convert.ToDateTime(dr["UPDATE_DATE"].ToString().Trim());
                }
                order.USER_ID = dr["USER_ID"].ToString().Trim();
                return order;

            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// search order by orderID
        /// </summary>
        /// <param name="OrderID">orderID</param>
        /// <returns></returns>
        public DataSet GetOrderByID(int OrderID)
        {
            SqlParameter[] parameters = { 
                                       new SqlParameter("@ORDER_ID", OrderID)
                
                                        };

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_ORDERS_GetOne]", parameters);
        }
        /// <summary>
        /// Is  The Order Can Be Deleted
        /// </summary>
        /// <param name="OrderID"></param>
        /// <returns></returns>
        public bool CanOrderDeleted(int OrderID)
        {
            return true;
        }

        public DataSet GetOrderAndLineByOrderID(int orderID)
        {
            SqlParameter[] parameters = {
                                   new SqlParameter("@ORDER_ID",orderID)
			};
            // Returns whatever tables up_OrderAndLineByOrderID yields for the order; the header
            // and lines come back in one DataSet.
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_OrderAndLineByOrderID]", parameters);
        }
        
        /// <summary>
        /// Reads every ORDER_LINE row of the order into objects and returns an empty list when
        /// there are none. Numeric columns that are NULL are skipped, so those properties keep the
        /// defaults of a new ORDER_LINEInfo. Text columns that are NULL become empty strings.
        /// </summary>
        public IList<ORDER_LINEInfo> GetOrderLinesByOrderID(int OrderID)
        {
            IList<ORDER_LINEInfo> lines = new List<ORDER_LINEInfo>();
            string sqlstr = "select * from ORDER_LINE where ORDER_ID=" + OrderID.ToString();
            SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, sqlstr);

            while (dr.Read())
            {
                ORDER_LINEInfo oline = new ORDER_LINEInfo();
                oline.ORDER_ID = int.Parse(dr["ORDER_ID"].ToString().Trim());
                oline.ORDER_LINE_ID = int.Parse(dr["ORDER_LINE_ID"].ToString().Trim());
                oline.SKU = dr["SKU"].ToString();
                if (!Convert.IsDBNull(dr["SIZE63"]))
                    oline.SIZE63 = int.Parse(dr["SIZE63"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE64"]))
                    oline.SIZE64 = int.Parse(dr["SIZE64"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE65"]))
                    oline.SIZE65 = int.Parse(dr["SIZE65"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE66"]))
                    oline.SIZE66 = int.Parse(dr["SIZE66"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE67"]))
                    oline.SIZE67 = int.Parse(dr["SIZE67"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE70"]))
                    oline.SIZE70 = int.Parse(dr["SIZE70"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE71"]))
                    oline.SIZE71 = int.Parse(dr["SIZE71"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE72"]))
                    oline.SIZE72 = int.Parse(dr["SIZE72"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE73"]))
                    oline.SIZE73 = int.Parse(dr["SIZE73"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE74"]))
                    oline.SIZE74 = int.Parse(dr["SIZE74"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE75"]))
                    oline.SIZE75 = int.Parse(dr["SIZE75"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZE76"]))
                    oline.SIZE76 = int.Parse(dr["SIZE76"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZES"]))
                    oline.SIZES = int.Parse(dr["SIZES"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZEM"]))
                    oline.SIZEM = int.Parse(dr["SIZEM"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZEL"]))
                    oline.SIZEL = int.Parse(dr["SIZEL"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SIZEXL"]))
                    oline.SIZEXL = int.Parse(dr["SIZEXL"].ToString().Trim());
                oline.COLOR = dr["COLOR"].ToString();
                oline.EDIGE_TRIM = dr["EDIGE_TRIM"].ToString();
                oline.COOL_LOC = dr["COOL_LOC"].ToString();
                if (!Convert.IsDBNull(dr["QUANTITY"]))
                    oline.QUANTITY = int.Parse(dr["QUANTITY"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SOLD_PRICE"]))
                    oline.SOLD_PRICE = double.Parse(dr["SOLD_PRICE"].ToString().Trim());
                if (!Convert.IsDBNull(dr["DISCOUNT"]))
                    oline.DISCOUNT = double.Parse(dr["DISCOUNT"].ToString().Trim());
                if (!Convert.IsDBNull(dr["SUBTOTAL"]))
                    oline.SUBTOTAL = double.Parse(dr["SUBTOTAL"].ToString().Trim());
                if (!Convert.IsDBNull(dr["UNIT_PRICE"]))
                    oline.UNIT_PRICE = double.Parse(dr["UNIT_PRICE"].ToString().Trim());
                oline.UNIT = dr["UNIT"].ToString().Trim();
                if (!Convert.IsDBNull(dr["QTY_BALANCE"]))
                    oline.QTY_BALANCE = int.Parse(dr["QTY_BALANCE"].ToString().Trim());
                // COMPLETE_DATE is parsed without a NULL check, so every line row needs a value
                // here or DateTime.Parse throws on the empty text.
                oline.COMPLETE_DATE = DateTime.Parse(dr["COMPLETE_DATE"].ToString().Trim());
                lines.Add(oline);
            }
            dr.Close();
            return lines;
        }

        public DataSet GetOrderLinesDSByOrderID(int OrderID)
        {
            // Same query as GetOrderLinesByOrderID, returned as a DataSet instead of objects.
            string sqlstr = "select * from ORDER_LINE where ORDER_ID=" + OrderID.ToString();            
           return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sqlstr);
          
        }

        /// <summary>
        /// Replaces order.Lines with a freshly read list, so order.ORDER_ID must already hold the
        /// stored order's ID. Unsaved changes to the old list are dropped.
        /// </summary>
        public void SetLinesForOrder(ORDERSInfo order)
        {
            IList<ORDER_LINEInfo> lines = GetOrderLinesByOrderID(order.ORDER_ID);
            order.Lines = lines;

        }

        /// <summary>
        /// Returns 1 when the order ID is already stored, before any customer check runs. A
        /// duplicate ID therefore reports 1 even if the customer would also fail. Otherwise it
        /// returns ValidateCustomer's code, and ShowOrderWarn turns either result into text.
        /// </summary>
        public int OrderValidate(ORDERSInfo order)
        {
            if (IsExist(order.ORDER_ID))
            {
                return 1;// the order exist
            }
            return ValidateCustomer(order.COMPANY_ID, order.SUB_ID);
        }
        /// <summary>
        /// Validate The Customer On Order
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="subID"></param>
        /// <returns></returns>
        public int ValidateCustomer(string CompanyID, int subID) 
        {
            if (IsHasNoAddress(CompanyID, subID))
                return 5; // 客户无SHIP地址
            else if (IsNotSetSales(CompanyID, subID))
                return 6;// 未设置S1 S2
            else  if (IsNotSetCommission(CompanyID, subID))
                return 7;// 未设置PRIMARY_COMMISSION SECOND_COMMISSION
            else  if (IsShipBlock(CompanyID, subID)) 
                return 2;// ship block   
            else if (IsReview(CompanyID, subID))
                return 3;
            else if (IsNotActive(CompanyID, subID))
                return 4;
            else
                return 0;
        }
        /// <summary>
        /// check the warninig message for orderValidate
        /// </summary>
        /// <param name="warnCode"></param>
        /// <param name="warnMsg"></param>
        /// <returns>canSave</returns>
        public bool ShowOrderWarn(int warnCode,ref string warnMsg)
        {
            // warnMsg is cleared first, so each case's "warnMsg +" starts from an empty string and
            // exactly one message results. Codes 1, 5, 6 and 7 return false. Codes 2, 3 and 4
            // return true along with a warning. 0 returns true with no text. Any other code
            // returns false with an empty message. Each message ends in an HTML line break for
            // display on a page.
            warnMsg = "";
            bool canSave = false;
            switch (warnCode)
            {
                case 1: warnMsg = "the orderId has exist<br/> "; break;//订单号已经存在
                case 5: warnMsg = warnMsg + "the company has not set the SHIP address !<br/>"; break;//客户无SHIP地址
                case 6: warnMsg = warnMsg + "the company has not set salesman !<br/>"; break;//未设置S1 S2
                case 7: warnMsg = warnMsg + " the company has not set commissin for the salesman !<br/>"; break;//未设置PRIMARY_COMMISSION SECOND_COMMISSION
                case 2: warnMsg = warnMsg + "the company is on  SHIP_BLOCK !<br/>"; canSave = true; break;//ship block   
                case 3: warnMsg = warnMsg + "the company is REVIEW !<br/>"; canSave = true; break;
                case 4: warnMsg = warnMsg + "the company is not  ACTIVE !<br/>"; canSave = true; break;
                case 0: warnMsg = ""; canSave = true; break;
            }
            return canSave;
        }
        /// <summary>
        /// Creates a new Price and hands it the order and its lines. Nothing is returned here, so
        /// any computed totals come only from what GetWholePrice does with the objects passed in.
        /// </summary>
        public void Calculate(ORDERSInfo order, IList<ORDER_LINEInfo> orderlines)
        {
            Price cal = new Price();
            cal.GetWholePrice(order, orderlines);
        }

        /// <summary>
        /// Sets any status text through up_ORDERS_UpdateStatus and returns the count that
        /// ExecuteNonQuery reports. SetAnOrderCompleted uses the same procedure.
        /// </summary>
        public int SetStatus(int orderID, string status)
        {
            SqlParameter[] parameters = { 
                                       new SqlParameter("@ORDER_ID", orderID),
                new SqlParameter("@STATUS",status)
                                        };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure,
                "[up_ORDERS_UpdateStatus]", parameters);
        }

        /// <summary>
        /// To Judge If an order can be complete
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public bool IsAnOrderCanCompleted(int orderID)
        {
            OrderLine ol = new OrderLine();
            DataSet ds = ol.GetOrderLines(orderID);
            if (ds != null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count >0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (Convert.ToInt32(dr["QTY_BALANCE"].ToString().Trim()) != 0)
                    {
                        return false;
                    }
                }
                return true;

            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// set an order status to be completed
        /// set the order complete date to be " now"
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public bool SetAnOrderCompleted(int orderID)
        {
            SqlTransaction trans = null;
            SqlConnection conn = null;
            try
            {
                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                trans = conn.BeginTransaction();
                SqlParameter[] parameters = { 
                                       new SqlParameter("@ORDER_ID", orderID),
                new SqlParameter("@STATUS","COMPLETE")
                                        };
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure,
                    "[up_ORDERS_UpdateStatus]", parameters);

                SqlParameter[] parameters1 = { 
                                       new SqlParameter("@ORDER_ID", orderID),
                new SqlParameter("@COMPLETE_DATE",DateTime.Now)
                                        };
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure,
                    "[up_ORDERS_UpdateCOMPLETE_DATE]", parameters1);

                trans.Commit();
                return true;
            }
            catch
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
        /// Returns the trimmed PERSON_ID from the first row CoveredCompany.GetPrimary yields, or an
        /// empty string when there is none. The reader is disposed by the using block even if the
        /// read throws.
        /// </summary>
        public string GetPrimarySales(string comID, int subID)
        {
            string person = "";
            CoveredCompany com = new CoveredCompany();
            
            using (SqlDataReader dr = com.GetPrimary(comID, subID))
            {
                if (dr.Read())
                {
                    person = dr["PERSON_ID"].ToString().Trim();
                }
            }
            return person;
        }
        /// <summary>
        /// Same as GetPrimarySales, using CoveredCompany.GetSecond.
        /// </summary>
        public string GetSecondSales(string comID, int subID)
        {
            string person = "";
            CoveredCompany com = new CoveredCompany();

            using (SqlDataReader dr = com.GetSecond(comID, subID))
            {
                if (dr.Read())
                {
                    person = dr["PERSON_ID"].ToString().Trim();
                }
            }
            return person;
        }

        /// <summary>
        /// Returns the first row's PERCENTAGE as text, untrimmed and formatted by ToString(). When
        /// there is no row it returns "-1", which callers can tell apart from a real percentage.
        /// </summary>
        public string GetPrimaryCommission(string comID,int subID)
        {
            Commission com = new Commission();
            string primary = "-1";
            using (SqlDataReader dr = com.GetPrimary(comID, subID))
            {
                if (dr.Read())
                {
                    primary = dr["PERCENTAGE"].ToString();
                }
            }
            return primary;
        }
        /// <summary>
        /// Same as GetPrimaryCommission, using Commission.GetSecond, with the same "-1" result when
        /// nothing is found.
        /// </summary>
        public string GetSecondCommission(string comID, int subID)
        {
            Commission com = new Commission();
            string second = "-1";
            using (SqlDataReader dr = com.GetSecond(comID, subID))
            {
                if (dr.Read())
                {
                    second = dr["PERCENTAGE"].ToString();
                }
            }
            return second;
        }
        
        /// <summary>
        /// delete an order
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public bool DelOrder(int orderID)
        {
            try
            {
                SqlParameter[] parameters = { 
                                       new SqlParameter("@ORDER_ID", orderID)
                                        };
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure,
                    "[up_ORDERS_Del]", parameters);
                return true;

            }
            catch
            {
                return false;
            }
           
        }

        /// <summary>
        /// Delegates to GenerateID.GenOrderID and returns its text unchanged.
        /// </summary>
        public string  GenerateOrderID()
        {
            return GenerateID.GenOrderID();
        }
        /// <summary>
        /// return the dropship relation with the orderID
        /// </summary>
        /// <param name="OrderID"></param>
        /// <returns></returns>
        public DROP_SHIP_ADDRESSInfo GetAnDropShipByOrder(int OrderID)
        {
            DROP_SHIP_ADDRESSInfo drop = null;
            string sql="select * from DROP_SHIP_ADDRESS where ORDER_ID ="+OrderID.ToString();
            
            using(SqlDataReader dr=SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, sql))
            {
                if (dr.Read())
                {
                    drop = new DROP_SHIP_ADDRESSInfo();
                    drop.ADDRESS_1 = dr["ADDRESS_1"].ToString();
                    drop.ADDRESS_2 = dr["ADDRESS_2"].ToString();
                    drop.CITY = dr["CITY"].ToString();
                    drop.COUNTRY = dr["COUNTRY"].ToString();
                    drop.NAME = dr["NAME"].ToString();
                    drop.ORDER_ID = Convert.ToInt32(dr["ORDER_ID"]);
                    drop.PROVINCE = dr["PROVINCE"].ToString();
                    drop.STATE = dr["STATE"].ToString();
                    drop.ZIP = dr["ZIP"].ToString();
                }
            }
               
            return drop;
        }

        /// <summary>
        /// Adds to the stored freight inside a single UPDATE instead of replacing it: a stored 12.5
        /// plus a thisTimeFreight of 4 leaves 16.5. The return value is the count ExecuteNonQuery
        /// reports, so 0 means no order had that ID.
        /// </summary>
        public int UpdateFreight(int OrderID, double thisTimeFreight)
        {
            string sql;
            sql = "update orders set FREIGHT = FREIGHT+@FREIGHT where order_id=@ORDER_ID";
            SqlParameter[] parameters = {
                                       new SqlParameter("@FREIGHT", thisTimeFreight),
                                       new SqlParameter("@ORDER_ID", OrderID)
                                        };
             return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Same existence test as the static HasOrder. It is kept private for OrderValidate.
        /// </summary>
        private bool IsExist(int orderID)
        {
            SqlParameter[] parameters = { 
                                       new SqlParameter("@ORDER_ID", orderID)
                                        };
            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.StoredProcedure, "[up_ORDERS_GetOne]", parameters);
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
        /// Reads the first customer row from SearchCust, so the customer must exist or Rows[0]
        /// throws. Only the exact trimmed text Y counts as blocked; y or blank does not. IsReview
        /// follows the same rule.
        /// </summary>
        private bool IsShipBlock(string comID, int subID)
        {
            Customer cust = new Customer();
            DataSet ds =cust.SearchCust(comID, subID.ToString(), "");
            if ( ds.Tables[0].Rows[0]["SHIP_BLOCK"].ToString().Trim() == "Y")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private bool IsReview(string comID, int subID)
        {
            Customer cust = new Customer();
            DataSet ds = cust.SearchCust(comID, subID.ToString(), "");
            if (ds.Tables[0].Rows[0]["REVIEW"].ToString().Trim() == "Y")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Only the exact trimmed text N counts as inactive; a blank or any other value is treated
        /// as active.
        /// </summary>
        private bool IsNotActive(string comID, int subID)
        {
            Customer cust = new Customer();
            DataSet ds = cust.SearchCust(comID, subID.ToString(), "");
            if (ds.Tables[0].Rows[0]["ACTIVE"].ToString().Trim() == "N")
            {                
                return true;
            }
            else
            {               
                return false;
            }
        }
        /// <summary>
        /// A customer has a shipping address when GetAddressByCust returns at least one SHIP row; a
        /// null or empty result counts as none.
        /// </summary>
        private bool IsHasNoAddress(string comID,int subID)
        {
            Customer cust = new Customer();
            DataSet ds = cust.GetAddressByCust(comID ,subID .ToString ()  , "SHIP");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Any CoveredCompany row for the customer counts as having sales people set. The row's
        /// contents are not inspected.
        /// </summary>
        private bool IsNotSetSales(string comID, int subID)
        {
            CoveredCompany com = new CoveredCompany();
            DataSet ds = com.GetByCompany(comID, subID);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Same rule for Commission rows: a missing DataSet, table or row all mean no commission is
        /// set.
        /// </summary>
        private bool IsNotSetCommission(string comID, int subID)
        {
            Commission com = new Commission();
            DataSet ds = com.GetByCompany(comID, subID);
            return !(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0);
        }

        #region Report
        /// <summary>
        /// Returns the report rows built by GenSqlGetOrderReport for the given filters.
        /// </summary>
        public DataSet GetOrderReport(string companyID, string subID, string primary, string second)
        {
            string sSql = GenSqlGetOrderReport(companyID, subID, primary, second);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sSql);
        }
        public string GenSqlGetOrderReport(string companyID, string subID, string primary,
            string second)
        {
            // CONVERT style 101 returns each date as mm/dd/yyyy text. The report therefore carries
            // formatted strings rather than date values, and NULL dates stay NULL.
            string sql = "select ORDER_ID,COMPANY_ID,SUB_ID,ORDER_TYPE,ORDER_METHOD,CUSTOMER_PO,CONVERT(VARCHAR(30),ORDER_DATE,101) AS ORDER_DATE,CONVERT(VARCHAR(30),SHIP_DATE,101) AS SHIP_DATE,CONVERT(VARCHAR(30),CANCEL_DATE,101) AS CANCEL_DATE,CONVERT(VARCHAR(30),CASH_DATE,101) AS CASH_DATE,PRIMARY_SALES,SECOND_SALES,QUANTITY,AMOUNT,FREIGHT,CARRIER,DISCOUNT,TERM,PAID_AMOUNT,PRIORITY,PACKING,STOCK,PRIMARY_COMMISSION,SECOND_COMMISSION,DROPSHIP,EXPO_ID,STATUS,CONVERT(VARCHAR(30),COMPLETE_DATE,101) AS COMPLETE_DATE,INSTRUCTION from ORDERS p ";

            string partWhere = " where 1=1 ";
            string quote = "'";
            // Unlike GenSql, the filters are skipped only for null or empty input, so a value of
            // spaces is still applied. The sales filters use exact equality rather than a
            // contains-match.
            if (!string.IsNullOrEmpty(companyID))
            {
                partWhere += " and p.COMPANY_ID=" + quote + companyID.Replace("'", "''") + quote;
            }
            if (!string.IsNullOrEmpty(subID))
            {
                partWhere += " and p.SUB_ID=" + quote + subID.Replace("'", "''") + quote;
            }
            if (!string.IsNullOrEmpty(primary))
            {
                partWhere += " and p.PRIMARY_SALES=" + quote + primary.Replace("'", "''") + quote;
            }
            if (!string.IsNullOrEmpty(second))
            {
                partWhere += " and p.SECOND_SALES=" + quote + second.Replace("'", "''") + quote;
            }

            return sql + partWhere;
        }
        #endregion

        #region GetSaleShipReport
        public DataSet GetSaleShipReport()
        {
            string sSql = GenSqlGetSaleShipReport();
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sSql);
        }
        /// <summary>
        /// Every COMPLETE order, with the same columns and date formatting as the order report.
        /// </summary>
        public string GenSqlGetSaleShipReport()
        {
            string sql = "select ORDER_ID,COMPANY_ID,SUB_ID,ORDER_TYPE,ORDER_METHOD,CUSTOMER_PO,CONVERT(VARCHAR(30),ORDER_DATE,101) AS ORDER_DATE,CONVERT(VARCHAR(30),SHIP_DATE,101) AS SHIP_DATE,CONVERT(VARCHAR(30),CANCEL_DATE,101) AS CANCEL_DATE,CONVERT(VARCHAR(30),CASH_DATE,101) AS CASH_DATE,PRIMARY_SALES,SECOND_SALES,QUANTITY,AMOUNT,FREIGHT,CARRIER,DISCOUNT,TERM,PAID_AMOUNT,PRIORITY,PACKING,STOCK,PRIMARY_COMMISSION,SECOND_COMMISSION,DROPSHIP,EXPO_ID,STATUS,CONVERT(VARCHAR(30),COMPLETE_DATE,101) AS COMPLETE_DATE,INSTRUCTION from ORDERS p ";

            string partWhere = " where 1=1 ";
            string quote = "'";
            // The closing quote comes from the quote variable, so the clause reads
            // STATUS='COMPLETE'.
            partWhere += " and p.STATUS='COMPLETE" + quote;
            return sql + partWhere;
        }
        #endregion

        public DataSet GetSaleShipByState(string state)
        {
            string sSql = GenSqlGetSaleShipByState(state);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sSql);
        }
        /// <summary>
        /// Joins each COMPLETE order to its company and that company's SHIP addresses, optionally
        /// keeping one state. An order appears once for each matching SHIP address, so a customer
        /// with two such addresses gives two rows per order.
        /// </summary>
        public string GenSqlGetSaleShipByState(string state)
        {
            string sql = "select ORDER_ID,p.COMPANY_ID,p.SUB_ID,ORDER_TYPE,ORDER_METHOD,CUSTOMER_PO,CONVERT(VARCHAR(30),ORDER_DATE,101) AS ORDER_DATE,CONVERT(VARCHAR(30),SHIP_DATE,101) AS SHIP_DATE,CONVERT(VARCHAR(30),CANCEL_DATE,101) AS CANCEL_DATE,CONVERT(VARCHAR(30),CASH_DATE,101) AS CASH_DATE,PRIMARY_SALES,SECOND_SALES,QUANTITY,AMOUNT,FREIGHT,p.CARRIER,DISCOUNT,TERM,PAID_AMOUNT,PRIORITY,PACKING,STOCK,PRIMARY_COMMISSION,SECOND_COMMISSION,DROPSHIP,EXPO_ID,STATUS,CONVERT(VARCHAR(30),COMPLETE_DATE,101) AS COMPLETE_DATE,INSTRUCTION from ORDERS p ";

            string partWhere = " where 1=1 ";
            string quote = "'";

            // The extra tables are appended after "from ORDERS p", so the query joins ORDERS,
            // COMPANY and ADDRESS through WHERE conditions. COMPANY_ID, SUB_ID and CARRIER are
            // qualified with p. so those values come from ORDERS.
            sql = sql + ", COMPANY c,ADDRESS a";
            partWhere += " and p.COMPANY_ID=c.COMPANY_ID and p.SUB_ID=c.SUB_ID and c.COMPANY_ID=a.OWNER_ID and c.SUB_ID=a.SUB_ID and a.TYPE='SHIP'";

            partWhere += " and p.STATUS='COMPLETE" + quote;
            if (!string.IsNullOrEmpty(state))
            {
                // The state must match exactly after quote doubling; a null or empty state keeps
                // every state.
                partWhere += " and a.STATE='" + state.Replace("'", "''") + quote;
            }
            return sql + partWhere;
        }


        public DataSet CustomerSaleAmount()
        {
            string sSql = GenSqlForCustomerSaleAmount();
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sSql);
        }
        /// <summary>
        /// Totals amount, freight, discount, paid amount and quantity across all orders of each
        /// COMPANY_ID and SUB_ID pair, with no status filter. The outer query only renames the
        /// inner grouped result as m and returns the same columns.
        /// </summary>
        public string GenSqlForCustomerSaleAmount()
        {
            string sql = "select  m.COMPANY_ID,m.SUB_ID,m.AMOUNT,m.FREIGHT,m.DISCOUNT,m.PAID_AMOUNT,m.QUANTITY";
            sql += " from (";
            sql += " select COMPANY_ID,SUB_ID,sum(AMOUNT)as AMOUNT,sum(FREIGHT) as FREIGHT, sum(DISCOUNT) as DISCOUNT,sum(PAID_AMOUNT) as PAID_AMOUNT,sum(QUANTITY) as QUANTITY from orders  group by company_id,sub_id";
            sql += " )  m";

            return sql;
        }
    }
}
