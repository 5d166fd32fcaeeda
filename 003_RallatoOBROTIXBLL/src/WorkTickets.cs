/*
 * Builds, stores, reads and deletes work tickets for customer orders in SQL Server: a WORK_ORDER
 * header with WORK_ORDER_LINE rows. Order lines are cut into work lines of at most 12 units by
 * walking 16 size counts in a fixed order. GenerateWorkOrder2 and GenerateWorkOrder2V4 then pack
 * those lines into tickets of at most 12 units and 6 lines, numbered from genWKTicketID.
 * AddWorkTicket, AddWorkTicketV4 and EditWorkTicket write a ticket and its lines in one
 * transaction; the V4 save also applies each line to the order's per-line balance records. Readers
 * turn empty dates into SecurityHelper.DefaultDate and an empty INVOICE_ID into -1, the same
 * sentinels the writers send back as null, while the instance fields w and o are overwritten by
 * GetWorkOrderByOrder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using RalroVo.Utility;
using Rallato.OBROTIX.DBUtility;
using OrderWorkColl = System.Collections.Generic.List<Rallato.OBROTIX.Model.WORK_ORDERInfo>;
using WorkLinesColl = System.Collections.Generic.List<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo>;

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// Keeps no connection between calls: methods here that touch the database either pass
    /// Security.ConnectString to SqlHelper or open their own SqlConnection with it.
    /// </summary>
    public class WorkTickets
    {
        #region field defintion
        /// <summary>
        /// Set by GetWorkOrderByOrder(int, int) and returned to its caller, so the caller and this
        /// field hold the same object until the next call replaces it.
        /// </summary>
        private Rallato.OBROTIX.Model.WORK_ORDERInfo w = null;
        /// <summary>
        /// Order instance created by GetWorkOrderByOrder(int, int) to load the order;
        /// GetWorkOrderByOrder(ORDERSInfo) sets it back to null.
        /// </summary>
        private Order o = null;
        /// <summary>
        /// Upper bound on units per split line, per packed ticket and in ValidateWorkOrder, whose
        /// messages spell it out as 12.
        /// </summary>
        private const int printCount = 12;
        /// <summary>
        /// Upper bound on lines per packed ticket, used by the generators and by ValidateWorkOrder.
        /// </summary>
        private const int printsku = 6;
        #endregion

        #region construstor
        public WorkTickets()
        { 
        
        }
        #endregion

        #region main function
        /// <summary>
        /// Inserts the header, then each line, then, only if IsUpdateOrderStatus is set, marks the
        /// order as WORK, all in one transaction, so either everything is committed or nothing is.
        /// On any exception it rolls back, writes the message into the current HTTP response and
        /// returns false, so a failing call needs HttpContext.Current to be set. The lines are
        /// stored with their own WORK_ORDER_ID values; the header's ID is not copied onto them
        /// here.
        /// </summary>
        public bool AddWorkTicket(Rallato.OBROTIX.Model.WORK_ORDERInfo woInfo, IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wolInfos,bool IsUpdateOrderStatus)
        {
            SqlConnection conn = null;
            SqlTransaction sqlTran = null; 
            try
            {

                conn = new SqlConnection( Security.ConnectString );
                conn.Open();
                // The transaction is passed to every SqlHelper call below, so all statements share
                // it and none is visible elsewhere before Commit.
                sqlTran = conn.BeginTransaction();
                
                // A SHIP_DATE or CANCEL_DATE whose short date text, under the current culture,
                // equals SecurityHelper.DefaultDate is the no-date sentinel and is sent as a null
                // value instead of that date. An INVOICE_ID of -1 is sent as null the same way;
                // UPDATE_DATE and CREATE_DATE are sent as they are.
                SqlParameter[] parms = new SqlParameter[]
                {
                      new SqlParameter("@WORK_ORDER_ID", woInfo.WORK_ORDER_ID)
                    , new SqlParameter("@ORDER_ID", woInfo.ORDER_ID)
                    , new SqlParameter("@COMPANY_NAME", woInfo.COMPANY_NAME)
                    , new SqlParameter("@ADDRESS_1", woInfo.ADDRESS_1)
                    , new SqlParameter("@ADDRESS_2", woInfo.ADDRESS_2)
                    , new SqlParameter("@CITY", woInfo.CITY)
                    , new SqlParameter("@STATE", woInfo.STATE)
                    , new SqlParameter("@ZIP_CODE", woInfo.ZIP_CODE)
                    , null
                    , new SqlParameter("@PROVINCE", woInfo.PROVINCE)
                    , new SqlParameter("@COUNTRY", woInfo.COUNTRY)
                    , new SqlParameter("@CUSTOMER_PO", woInfo.CUSTOMER_PO)
                    , new SqlParameter("@SHIP_DATE", woInfo.SHIP_DATE.ToShortDateString()==SecurityHelper.DefaultDate?null:(object)woInfo.SHIP_DATE)
                    , new SqlParameter("@PACKING", woInfo.PACKING)
                    , new SqlParameter("@CANCEL_DATE", woInfo.CANCEL_DATE.ToShortDateString()==SecurityHelper.DefaultDate?null:(object)woInfo.CANCEL_DATE)
                    , new SqlParameter("@CREATE_DATE", woInfo.CREATE_DATE)
                    , new SqlParameter("@PRINTED", woInfo.PRINTED)
                    , new SqlParameter("@DROPSHIP", woInfo.DROPSHIP)
                    , new SqlParameter("@INVOICE_ID", woInfo.INVOICE_ID==-1?null:(object)woInfo.INVOICE_ID)
                    , new SqlParameter("@CARRIER", woInfo.CARRIER)
                    , new SqlParameter("@STATUS", woInfo.STATUS)
                    , new SqlParameter("@USER_ID", woInfo.USER_ID)
                    , new SqlParameter("@UPDATE_DATE", woInfo.UPDATE_DATE)
                    , new SqlParameter("@INSTRUCTION", woInfo.INSTRUCTION)
                };
                SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "[up_WORK_ORDER_Add]", parms);

                // An empty wolInfos stores a header with no lines; nothing here rejects it.
                foreach (Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfo in wolInfos)
                {
                    // QUANTITY is sent as it stands on the model and is not recomputed from the 16
                    // sizes here.
                    SqlParameter[] parms2 = new SqlParameter[]
                    {
                          new SqlParameter("@WORK_ORDER_ID",wolInfo.WORK_ORDER_ID)
                        , new SqlParameter("@ORDER_LINE_ID",wolInfo.ORDER_LINE_ID)
                        , new SqlParameter("@SKU", wolInfo.SKU)
                        , new SqlParameter("@SIZE63", wolInfo.SIZE63)
                        , new SqlParameter("@SIZE64", wolInfo.SIZE64)
                        , new SqlParameter("@SIZE65", wolInfo.SIZE65)
                        , new SqlParameter("@SIZE66", wolInfo.SIZE66)
                        , new SqlParameter("@SIZE67", wolInfo.SIZE67)
                        , new SqlParameter("@SIZE70", wolInfo.SIZE70)
                        , new SqlParameter("@SIZE71", wolInfo.SIZE71)
                        , new SqlParameter("@SIZE72", wolInfo.SIZE72)
                        , new SqlParameter("@SIZE73", wolInfo.SIZE73)
                        , new SqlParameter("@SIZE74", wolInfo.SIZE74)
                        , new SqlParameter("@SIZE75", wolInfo.SIZE75)
                        , new SqlParameter("@SIZE76", wolInfo.SIZE76)
                        , new SqlParameter("@SIZES", wolInfo.SIZES)
                        , new SqlParameter("@SIZEM", wolInfo.SIZEM)
                        , new SqlParameter("@SIZEL", wolInfo.SIZEL)
                        , new SqlParameter("@SIZEXL", wolInfo.SIZEXL)
                        , new SqlParameter("@COLOR", wolInfo.COLOR) 
                        , new SqlParameter("@QUANTITY",wolInfo.QUANTITY) 
                    };
                    SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "[up_WORK_ORDER_LINE_Add]", parms2);
                }

                // Runs after all inserts, so it is reached only if every one of them succeeded,
                // and it is rolled back with them if Commit is not reached.
                if (IsUpdateOrderStatus)
                {
                    SqlParameter[] parms3 = new SqlParameter[]
                    {
                          new SqlParameter("@ORDER_ID",woInfo.ORDER_ID) 
                        , new SqlParameter("@STATUS","WORK")
                    };

                    SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "[up_ORDERS_UpdateStatus]", parms3);
                }

                // Commit comes only after all statements; an exception in any of them skips it and
                // lands in the rollback below.
                sqlTran.Commit();
                return true;
            }
            catch (Exception e)
            {
                string message = e.Message;
                // The message is HTML-encoded and written into the response of the request being
                // served.
                System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(message));
                // sqlTran is still null when the failure came from creating or opening the
                // connection or from BeginTransaction, so there is nothing to roll back then.
                if (sqlTran != null) sqlTran.Rollback();
                return false;
            }
            finally
            {
                // Closes and disposes the connection whether the method returns true or false.
                if (conn.State == ConnectionState.Open)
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
        /// Replaces a stored ticket: updates the header identified by WorkOrderID, deletes every
        /// stored line of that ticket, then inserts wolInfos, all in one transaction. Because lines
        /// are deleted and re-inserted rather than matched, any line left out of wolInfos is
        /// removed. A failure at any step rolls back to the old header and lines, with the same
        /// error reporting as AddWorkTicket.
        /// </summary>
        public bool EditWorkTicket(Rallato.OBROTIX.Model.WORK_ORDERInfo woInfo,int WorkOrderID, IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wolInfos)
        {
            SqlConnection conn = null;
            SqlTransaction sqlTran = null; 
            try
            {

                conn = new SqlConnection( Security.ConnectString );
                conn.Open();
                sqlTran = conn.BeginTransaction();
                // @F_WORK_ORDER_ID carries WorkOrderID and picks the ticket to update;
                // woInfo.WORK_ORDER_ID is not sent. Date and INVOICE_ID sentinels become null as
                // in AddWorkTicket.
                SqlParameter[] parms = new SqlParameter[]
                {
                      new SqlParameter("@F_WORK_ORDER_ID", WorkOrderID)
                    , new SqlParameter("@ORDER_ID", woInfo.ORDER_ID)
                    , new SqlParameter("@COMPANY_NAME", woInfo.COMPANY_NAME)
                    , new SqlParameter("@ADDRESS_1", woInfo.ADDRESS_1)
                    , new SqlParameter("@ADDRESS_2", woInfo.ADDRESS_2)
                    , new SqlParameter("@CITY", woInfo.CITY)
                    , new SqlParameter("@STATE", woInfo.STATE)
                    , new SqlParameter("@ZIP_CODE", woInfo.ZIP_CODE)
                    , null
                    , new SqlParameter("@PROVINCE", woInfo.PROVINCE)
                    , new SqlParameter("@COUNTRY", woInfo.COUNTRY)
                    , new SqlParameter("@CUSTOMER_PO", woInfo.CUSTOMER_PO)
                    , new SqlParameter("@SHIP_DATE", woInfo.SHIP_DATE.ToShortDateString()==SecurityHelper.DefaultDate?null:(object)woInfo.SHIP_DATE)
                    , new SqlParameter("@PACKING", woInfo.PACKING)
                    , new SqlParameter("@CANCEL_DATE", woInfo.CANCEL_DATE.ToShortDateString()==SecurityHelper.DefaultDate?null:(object)woInfo.CANCEL_DATE)
                    , new SqlParameter("@CREATE_DATE", woInfo.CREATE_DATE)
                    , new SqlParameter("@PRINTED", woInfo.PRINTED)
                    , new SqlParameter("@DROPSHIP", woInfo.DROPSHIP)
                    , new SqlParameter("@INVOICE_ID", woInfo.INVOICE_ID==-1?null:(object)woInfo.INVOICE_ID)
                    , new SqlParameter("@CARRIER", woInfo.CARRIER)
                    , new SqlParameter("@STATUS", woInfo.STATUS)
                    , new SqlParameter("@USER_ID", woInfo.USER_ID)
                    , new SqlParameter("@UPDATE_DATE", woInfo.UPDATE_DATE)
                    , new SqlParameter("@INSTRUCTION", woInfo.INSTRUCTION)
                };
                SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "[up_WORK_ORDER_Update]", parms);
                string strSql = "DELETE FROM WORK_ORDER_LINE WHERE WORK_ORDER_ID="+WorkOrderID;
                SqlHelper.ExecuteNonQuery(sqlTran, CommandType.Text, strSql);
                // Each line is inserted under its own WORK_ORDER_ID, not WorkOrderID, so lines
                // need to carry the ticket's ID to be found again by it.
                foreach (Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfo in wolInfos)
                {
                    SqlParameter[] parms2 = new SqlParameter[]
                    {
                          new SqlParameter("@WORK_ORDER_ID",wolInfo.WORK_ORDER_ID)
                        , new SqlParameter("@ORDER_LINE_ID",wolInfo.ORDER_LINE_ID)
                        , new SqlParameter("@SKU", wolInfo.SKU)
                        , new SqlParameter("@SIZE63", wolInfo.SIZE63)
                        , new SqlParameter("@SIZE64", wolInfo.SIZE64)
                        , new SqlParameter("@SIZE65", wolInfo.SIZE65)
                        , new SqlParameter("@SIZE66", wolInfo.SIZE66)
                        , new SqlParameter("@SIZE67", wolInfo.SIZE67)
                        , new SqlParameter("@SIZE70", wolInfo.SIZE70)
                        , new SqlParameter("@SIZE71", wolInfo.SIZE71)
                        , new SqlParameter("@SIZE72", wolInfo.SIZE72)
                        , new SqlParameter("@SIZE73", wolInfo.SIZE73)
                        , new SqlParameter("@SIZE74", wolInfo.SIZE74)
                        , new SqlParameter("@SIZE75", wolInfo.SIZE75)
                        , new SqlParameter("@SIZE76", wolInfo.SIZE76)
                        , new SqlParameter("@SIZES", wolInfo.SIZES)
                        , new SqlParameter("@SIZEM", wolInfo.SIZEM)
                        , new SqlParameter("@SIZEL", wolInfo.SIZEL)
                        , new SqlParameter("@SIZEXL", wolInfo.SIZEXL)
                        , new SqlParameter("@COLOR", wolInfo.COLOR)                       
                        , new SqlParameter("@QUANTITY",wolInfo.QUANTITY) 
                    };
                    SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "[up_WORK_ORDER_LINE_Add]", parms2);
                }
                sqlTran.Commit();
                return true;
            }
            catch (Exception e)
            {
                string message = e.Message;
                if (sqlTran != null) sqlTran.Rollback();
                System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(message));
                return false;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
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
        /// Marks one ticket as printed by setting STATUS to PRINTED and PRINTED to Y, outside any
        /// transaction, and returns the int that SqlHelper.ExecuteNonQuery gives back.
        /// </summary>
        public int UpdateWorkOrderPrintStatus(int workOrderID)
        {
            string strSql = "UPDATE WORK_ORDER SET STATUS='PRINTED' , PRINTED='Y' Where WORK_ORDER_ID=" + workOrderID;
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, strSql);
        }
        #endregion

        #region Get Methods
        /// <summary>
        /// Builds an unsaved header for an order: newWorkOrderID becomes its ID, the company name
        /// comes from the first customer search row, and the address comes from the order's drop
        /// ship record or the customer's SHIP address. Ship date, cancel date, packing, carrier, PO
        /// and instruction are copied from the order. PRINTED N, STATUS ACTIVE, INVOICE_ID -1
        /// (saved as null) and both timestamps set to now mark it as new, and the result is also
        /// kept in the field w.
        /// </summary>
        public Rallato.OBROTIX.Model.WORK_ORDERInfo GetWorkOrderByOrder(int orderID, int newWorkOrderID)
        {
            w = new Rallato.OBROTIX.Model.WORK_ORDERInfo();
            w.WORK_ORDER_ID = newWorkOrderID;
            w.ORDER_ID = orderID;
            o = new Order();
            Rallato.OBROTIX.Model.ORDERSInfo oInfo = o.GetAnOrder(orderID);

            Customer cust = new Customer();
            // COMPANY_NAME stays unset when the customer search returns no rows.
            System.Data.DataSet ds = cust.SearchCust(oInfo.COMPANY_ID, oInfo.SUB_ID.ToString(), "");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                System.Data.DataRow dr = ds.Tables[0].Rows[0];
                w.COMPANY_NAME = dr["NAME"].ToString();
            }
            // Only the exact value Y selects the drop ship address; any other value, including
            // null, takes the customer's SHIP address and stores DROPSHIP as N.
            if (oInfo.DROPSHIP == "Y")
            {
                DropShipAddress ds2 = new DropShipAddress();
                Rallato.OBROTIX.Model.DROP_SHIP_ADDRESSInfo dsInfo = ds2.GetByOrderID(orderID);
                w.DROPSHIP = "Y";
                w.ADDRESS_1 = dsInfo.ADDRESS_1;
                w.ADDRESS_2 = dsInfo.ADDRESS_2;
                w.CITY = dsInfo.CITY;
                w.STATE = dsInfo.STATE;
                w.ZIP_CODE = dsInfo.ZIP;
                w.PROVINCE = dsInfo.PROVINCE;
                w.COUNTRY = dsInfo.COUNTRY;
            }
            else
            {
                w.DROPSHIP = "N";
                Customer cust2 = new Customer();
                Rallato.OBROTIX.Model.ADDRESSInfo addrInfo = cust2.GetAddress(oInfo.COMPANY_ID, oInfo.SUB_ID.ToString(), "SHIP");
                w.ADDRESS_1 = addrInfo.ADDRESS_1;
                w.ADDRESS_2 = addrInfo.ADDRESS_2;
                w.CITY = addrInfo.CITY;
                w.STATE = addrInfo.STATE;
                w.ZIP_CODE = addrInfo.ZIP;
                w.PROVINCE = addrInfo.PROVINCE;
                w.COUNTRY = addrInfo.COUNTRY;
            }
            w.CUSTOMER_PO = oInfo.CUSTOMER_PO;
            w.SHIP_DATE = oInfo.SHIP_DATE;
            w.PACKING = oInfo.PACKING;
            w.CANCEL_DATE = oInfo.CANCEL_DATE;
            w.CREATE_DATE = DateTime.Now;
            w.PRINTED = "N";
            w.INVOICE_ID = -1;
            w.CARRIER = oInfo.CARRIER;
            w.STATUS = "ACTIVE";
            w.USER_ID = Security.LoginUser;
            w.UPDATE_DATE = DateTime.Now;
            w.INSTRUCTION = oInfo.INSTRUCTION;
            return w;
        }

        /// <summary>
        /// Looks up one stored line by ticket and order line ID. It returns null when no row
        /// matches, because FillWorkOrderLine then hands back the null passed in.
        /// </summary>
        public Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo GetAnWorkOrderLine(int WORK_ORDER_ID, int ORDER_LINE_ID)
        {
            string strSql = "SELECT * FROM WORK_ORDER_LINE WHERE WORK_ORDER_ID=" + WORK_ORDER_ID + " AND ORDER_LINE_ID=" + ORDER_LINE_ID;
            SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, strSql);
            Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo = null;
            wlInfo = FillWorkOrderLine(dr, wlInfo);
            return wlInfo;
        }
        /// <summary>
        /// Same as the ID overload but selects by SKU through a stored procedure. Null when nothing
        /// matches, and only the first row is read if the procedure returns several.
        /// </summary>
        public Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo GetAnWorkOrderLine(int WORK_ORDER_ID, string sku)
        {
            SqlParameter[] parms = new SqlParameter[]
            {
                  new SqlParameter("@WORK_ORDER_ID", WORK_ORDER_ID) 
                , new SqlParameter("@SKU", sku)
            };
            SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_WORK_ORDER_LINE_GetByWorkOrderIDAndSKU]", parms);
            Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo = null;
            wlInfo = FillWorkOrderLine(dr, wlInfo);
            return wlInfo;
        }

        /// <summary>
        /// Returns null, not an empty list, when the ticket has no lines, so callers have to check
        /// for null. For every line row it runs a second query by ORDER_LINE_ID to load the full
        /// model, so a ticket with n lines costs n+1 queries.
        /// </summary>
        public IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> GetWorkOrderLineList(int workOrderID)
        {
            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos = null;
            System.Data.DataSet ds = GetWorkOrderLinesByWorkOrderID(workOrderID);
            if (ds != null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0 )
            {
                wlInfos = new List<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo>();
                
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo = GetAnWorkOrderLine(workOrderID, System.Convert.ToInt32(dr["ORDER_LINE_ID"].ToString().Trim()));
                    wlInfos.Add(wlInfo);
                }              
            }

            return wlInfos;
        }
        /// <summary>
        /// Reads at most one row and always closes the reader, also when a NULL numeric column
        /// makes Int32.Parse throw. If there is no row, it returns the wlInfo passed in, which
        /// callers pass as null.
        /// </summary>
        public Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo FillWorkOrderLine(SqlDataReader dr, Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo)
        {
            try
            {
                // Only the first row is consumed; any further rows are discarded when the reader
                // is closed in the finally block.
                if (dr.Read())
                {
                    wlInfo = new Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo();
                    wlInfo.WORK_ORDER_ID = System.Int32.Parse(dr["WORK_ORDER_ID"].ToString().Trim());
                    wlInfo.ORDER_LINE_ID = System.Int32.Parse(dr["ORDER_LINE_ID"].ToString().Trim());
                    wlInfo.SKU = dr["SKU"].ToString().Trim();
                    wlInfo.SIZE63 = System.Int32.Parse(dr["SIZE63"].ToString().Trim());
                    wlInfo.SIZE64 = System.Int32.Parse(dr["SIZE64"].ToString().Trim());
                    wlInfo.SIZE65 = System.Int32.Parse(dr["SIZE65"].ToString().Trim());
                    wlInfo.SIZE66 = System.Int32.Parse(dr["SIZE66"].ToString().Trim());
                    wlInfo.SIZE67 = System.Int32.Parse(dr["SIZE67"].ToString().Trim());
                    wlInfo.SIZE70 = System.Int32.Parse(dr["SIZE70"].ToString().Trim());
                    wlInfo.SIZE71 = System.Int32.Parse(dr["SIZE71"].ToString().Trim());
                    wlInfo.SIZE72 = System.Int32.Parse(dr["SIZE72"].ToString().Trim());
                    wlInfo.SIZE73 = System.Int32.Parse(dr["SIZE73"].ToString().Trim());
                    wlInfo.SIZE74 = System.Int32.Parse(dr["SIZE74"].ToString().Trim());
                    wlInfo.SIZE75 = System.Int32.Parse(dr["SIZE75"].ToString().Trim());
                    wlInfo.SIZE76 = System.Int32.Parse(dr["SIZE76"].ToString().Trim());
                    wlInfo.SIZES = System.Int32.Parse(dr["SIZES"].ToString().Trim());
                    wlInfo.SIZEM = System.Int32.Parse(dr["SIZEM"].ToString().Trim());
                    wlInfo.SIZEL = System.Int32.Parse(dr["SIZEL"].ToString().Trim());
                    wlInfo.SIZEXL = System.Int32.Parse(dr["SIZEXL"].ToString().Trim());
                    // SIZE62 is read into the model but is not one of the 16 sizes that
                    // CalculateWorkOrderLineQuatity sums or that the splitter walks.
                    wlInfo.SIZE62 = System.Int32.Parse(dr["SIZE62"].ToString().Trim());
                    wlInfo.COLOR = dr["COLOR"].ToString().Trim();
                    wlInfo.EDIGE_TRIM = dr["EDIGE_TRIM"].ToString().Trim();
                    wlInfo.COOL_LOC = dr["COOL_LOC"].ToString().Trim();
                    wlInfo.QUANTITY = System.Int32.Parse(dr["QUANTITY"].ToString().Trim());
                }
            }
            finally
            {
                dr.Close();
            }

            return wlInfo;
        }
        /// <summary>
        /// Loads one ticket header by ID through up_WORK_ORDER_GenOne. It returns null when no row
        /// comes back and maps only the first row otherwise; the using block disposes the reader in
        /// both cases.
        /// </summary>
        public  Rallato.OBROTIX.Model.WORK_ORDERInfo GetAnWorkOrder(int workOrderID)
        {
            Rallato.OBROTIX.Model.WORK_ORDERInfo wt = null;
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@WORK_ORDER_ID", workOrderID)
            };

            using (SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_WORK_ORDER_GenOne]", parms))
            {
                if (dr.Read())
                {
                    wt = new Rallato.OBROTIX.Model.WORK_ORDERInfo();
                    SetParam(wt, dr);
                }
            }
            return wt;
        }

        /// <summary>
        /// Expects a reader positioned on a row. Empty date columns become
        /// SecurityHelper.DefaultDate. A NULL INVOICE_ID (a ticket not yet invoiced) becomes -1,
        /// the value that saves as NULL.
        /// </summary>
        private void SetParam(Rallato.OBROTIX.Model.WORK_ORDERInfo wt,SqlDataReader dr)
        {
            wt.ADDRESS_1 = dr["ADDRESS_1"].ToString().Trim();
            wt.ADDRESS_2 = dr["ADDRESS_2"].ToString().Trim();
            // A NULL column reads as an empty string through ToString, which selects the
            // DefaultDate branch; any other text is parsed by Convert.ToDateTime under the current
            // culture.
            if (!string.IsNullOrEmpty(dr["CANCEL_DATE"].ToString().Trim()))
            {
                wt.CANCEL_DATE = System.Convert.ToDateTime(dr["CANCEL_DATE"].ToString().Trim());
            }
            else
            {
                wt.CANCEL_DATE = System.Convert.ToDateTime(SecurityHelper.DefaultDate);
            }
            wt.CARRIER = dr["CARRIER"].ToString().Trim();
            wt.CITY = dr["CITY"].ToString().Trim();
            wt.COMPANY_NAME = dr["COMPANY_NAME"].ToString().Trim();
            wt.COUNTRY = dr["COUNTRY"].ToString().Trim();
            if (!string.IsNullOrEmpty(dr["CREATE_DATE"].ToString().Trim()))
            {
                wt.CREATE_DATE = System.Convert.ToDateTime(dr["CREATE_DATE"].ToString().Trim());
            }
            else
            {
                wt.CREATE_DATE = System.Convert.ToDateTime(SecurityHelper.DefaultDate);
            }
            wt.CUSTOMER_PO = dr["CUSTOMER_PO"].ToString().Trim();
            wt.DROPSHIP = dr["DROPSHIP"].ToString().Trim();
            wt.INSTRUCTION = dr["INSTRUCTION"].ToString().Trim();
            wt.INVOICE_ID = string.IsNullOrEmpty(dr["INVOICE_ID"].ToString().Trim()) ? -1 : System.Convert.ToInt32(dr["INVOICE_ID"].ToString().Trim());
            // ORDER_ID and WORK_ORDER_ID have no fallback: an empty value makes Convert.ToInt32
            // throw FormatException.
            wt.ORDER_ID = System.Convert.ToInt32(dr["ORDER_ID"].ToString().Trim());
            wt.PACKING = dr["PACKING"].ToString().Trim();
            wt.PRINTED = dr["PRINTED"].ToString().Trim();
            wt.PROVINCE = dr["PROVINCE"].ToString().Trim();
            if (!string.IsNullOrEmpty(dr["SHIP_DATE"].ToString().Trim()))
            {
                wt.SHIP_DATE = System.Convert.ToDateTime(dr["SHIP_DATE"].ToString().Trim());
            }
            else
            {
                wt.SHIP_DATE = System.Convert.ToDateTime(SecurityHelper.DefaultDate);
            }
            wt.STATE = dr["STATE"].ToString().Trim();
            wt.STATUS = dr["STATUS"].ToString().Trim();
            if (!string.IsNullOrEmpty(dr["UPDATE_DATE"].ToString().Trim()))
            {
                wt.UPDATE_DATE = System.Convert.ToDateTime(dr["UPDATE_DATE"].ToString().Trim());
            }
            else
            {
                wt.UPDATE_DATE = System.Convert.ToDateTime(SecurityHelper.DefaultDate);
            }
            wt.USER_ID = dr["USER_ID"].ToString().Trim();
            wt.WORK_ORDER_ID = System.Convert.ToInt32(dr["WORK_ORDER_ID"].ToString().Trim());
            wt.ZIP_CODE = dr["ZIP_CODE"].ToString().Trim();
        }
        #endregion

        /// <summary>
        /// Same field mapping and sentinels as SetParam, but read from a DataRow such as one from
        /// GetWorkOrderByOrderID or SearchByCondition; a null row gives null. A change to the
        /// column mapping has to be made here and in SetParam alike.
        /// </summary>
        public Rallato.OBROTIX.Model.WORK_ORDERInfo GetAnWorkOrder(System.Data.DataRow dr)
        {
            Rallato.OBROTIX.Model.WORK_ORDERInfo wt = null;
            if (dr != null)
            {
                wt = new Rallato.OBROTIX.Model.WORK_ORDERInfo();
                wt.ADDRESS_1 = dr["ADDRESS_1"].ToString().Trim();
                wt.ADDRESS_2 = dr["ADDRESS_2"].ToString().Trim();
                if (!string.IsNullOrEmpty(dr["CANCEL_DATE"].ToString().Trim()))
                {
                    wt.CANCEL_DATE = System.Convert.ToDateTime(dr["CANCEL_DATE"].ToString().Trim());
                }
                else
                {
                    wt.CANCEL_DATE = System.Convert.ToDateTime(SecurityHelper.DefaultDate);
                }
                wt.CARRIER = dr["CARRIER"].ToString().Trim();
                wt.CITY = dr["CITY"].ToString().Trim();
                wt.COMPANY_NAME = dr["COMPANY_NAME"].ToString().Trim();
                wt.COUNTRY = dr["COUNTRY"].ToString().Trim();
                if (!string.IsNullOrEmpty(dr["CREATE_DATE"].ToString().Trim()))
                {
                    wt.CREATE_DATE = System.Convert.ToDateTime(dr["CREATE_DATE"].ToString().Trim());
                }
                else
                {
                    wt.CREATE_DATE = System.Convert.ToDateTime(SecurityHelper.DefaultDate);
                }
                wt.CUSTOMER_PO = dr["CUSTOMER_PO"].ToString().Trim();
                wt.DROPSHIP = dr["DROPSHIP"].ToString().Trim();
                wt.INSTRUCTION = dr["INSTRUCTION"].ToString().Trim();
                wt.INVOICE_ID = string.IsNullOrEmpty(dr["INVOICE_ID"].ToString().Trim()) ? -1 : System.Convert.ToInt32(dr["INVOICE_ID"].ToString().Trim());
                wt.ORDER_ID = System.Convert.ToInt32(dr["ORDER_ID"].ToString().Trim());
                wt.PACKING = dr["PACKING"].ToString().Trim();
                wt.PRINTED = dr["PRINTED"].ToString().Trim();
                wt.PROVINCE = dr["PROVINCE"].ToString().Trim();
                if (!string.IsNullOrEmpty(dr["SHIP_DATE"].ToString().Trim()))
                {
                    wt.SHIP_DATE = System.Convert.ToDateTime(dr["SHIP_DATE"].ToString().Trim());
                }
                else
                {
                    wt.SHIP_DATE = System.Convert.ToDateTime(SecurityHelper.DefaultDate);
                }
                wt.STATE = dr["STATE"].ToString().Trim();
                wt.STATUS = dr["STATUS"].ToString().Trim();
                if (!string.IsNullOrEmpty(dr["UPDATE_DATE"].ToString().Trim()))
                {
                    wt.UPDATE_DATE = System.Convert.ToDateTime(dr["UPDATE_DATE"].ToString().Trim());
                }
                else
                {
                    wt.UPDATE_DATE = System.Convert.ToDateTime(SecurityHelper.DefaultDate);
                }
                wt.USER_ID = dr["USER_ID"].ToString().Trim();
                wt.WORK_ORDER_ID = System.Convert.ToInt32(dr["WORK_ORDER_ID"].ToString().Trim());
                wt.ZIP_CODE = dr["ZIP_CODE"].ToString().Trim();
            }
            return wt;
        }
        /// <summary>
        /// Returns the raw DataSet of a ticket's lines; GetWorkOrderLineList reads the
        /// ORDER_LINE_ID column from its first table.
        /// </summary>
        public System.Data.DataSet GetWorkOrderLinesByWorkOrderID(int workOrderID)
        {
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@WORK_ORDER_ID", workOrderID)
            };

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_WORK_ORDER_LINE_GetByWorkOrderID]", parms);
        }
        /// <summary>
        /// Returns, as a DataSet, the order lines that up_OrderLine_GetNotToWorkOrderLine selects
        /// for the order; the selection rule lives in that procedure.
        /// </summary>
        public System.Data.DataSet GetOrderLineNotInWorkOrderLine(int OrderID)
        {
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@ORDER_ID",OrderID)
            };

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_OrderLine_GetNotToWorkOrderLine]", parms);
        }

        #region Condition Search
        /// <summary>
        /// Filters tickets by optional inclusive ranges. GenSql fills parms while building the
        /// text, so the list is created before the call and handed to ExecuteDataset afterwards.
        /// Unlike SearchByConditionForGenShipBox, inputs are not trimmed, so a string of spaces
        /// still adds its clause.
        /// </summary>
        public System.Data.DataSet SearchByCondition(string orderStart,string orderEnd,string workTicketStart,string workTicketEnd, string dateStart, string dateEnd)
        {
            List<SqlParameter> parms = new List<SqlParameter>();
            string strSql=GenSql(orderStart,orderEnd,workTicketStart,workTicketEnd,dateStart,dateEnd,parms);
            return  SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql, parms.ToArray());
        }
        #endregion
        #region
        /// <summary>
        /// Returns all tickets of an order as a DataSet; GetWorkOrderLitstByOrderID runs the same
        /// procedure and maps the rows to models.
        /// </summary>
        public System.Data.DataSet GetWorkOrderByOrderID(int orderID)
        {
            SqlParameter[] parms = new SqlParameter[]
			{
				new SqlParameter("@ORDER_ID", orderID)
			};
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_WORK_ORDER_GetByOrderID]", parms);
        }
        #endregion

        #region
        /// <summary>
        /// Returns an empty list, never null, when the order has no tickets. Each row goes through
        /// SetParam, so its rules for empty dates and INVOICE_ID apply.
        /// </summary>
        public IList<Rallato.OBROTIX.Model.WORK_ORDERInfo> GetWorkOrderLitstByOrderID(int orderID)
        {
            IList<Rallato.OBROTIX.Model.WORK_ORDERInfo> wolInfos = new List<Rallato.OBROTIX.Model.WORK_ORDERInfo>();
            SqlParameter[] parms = new SqlParameter[]
			{
				new SqlParameter("@ORDER_ID", orderID)
			};
            using (SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_WORK_ORDER_GetByOrderID]", parms))
            {
                while (dr.Read())
                {
                    Rallato.OBROTIX.Model.WORK_ORDERInfo wolInfo = new Rallato.OBROTIX.Model.WORK_ORDERInfo();
                    SetParam(wolInfo, dr);

                    wolInfos.Add(wolInfo);

                }
            }
            return wolInfos;
        
        }
        #endregion

        /// <summary>
        /// Builds an unsaved header from an order that is already loaded. WORK_ORDER_ID is left
        /// unset; GenerateWorkOrder2 adds its ticket counter to that value when it clones this
        /// header. The company name comes from GetACompany, and SHIP_DATE, CANCEL_DATE and
        /// UPDATE_DATE are set to the DefaultDate sentinel, so AddWorkTicket saves the first two as
        /// null. INVOICE_ID is not set here.
        /// </summary>
        public Rallato.OBROTIX.Model.WORK_ORDERInfo GetWorkOrderByOrder(Rallato.OBROTIX.Model.ORDERSInfo oInfo)
        {
            Rallato.OBROTIX.Model.COMPANYInfo compInfo = null;
            Customer cust = null;
            if (oInfo != null)
            {
                cust = new Customer();
                compInfo = cust.GetACompany(oInfo.COMPANY_ID, oInfo.SUB_ID);
            }

            Rallato.OBROTIX.Model.WORK_ORDERInfo w = new Rallato.OBROTIX.Model.WORK_ORDERInfo();

            // The test here is DROPSHIP == N, while GetWorkOrderByOrder(int, int) tests for Y; a
            // value that is neither takes the drop ship branch here and the SHIP address there.
            if (oInfo.DROPSHIP == "N")
            {
                Rallato.OBROTIX.Model.ADDRESSInfo adInfo = cust.GetAddress(oInfo.COMPANY_ID, oInfo.SUB_ID.ToString(), "SHIP");
                w.ADDRESS_1 = adInfo.ADDRESS_1;
                w.ADDRESS_2 = adInfo.ADDRESS_2;
                w.CITY = adInfo.CITY;
                w.COUNTRY = adInfo.COUNTRY;
                w.PROVINCE = adInfo.PROVINCE;
                w.STATE = adInfo.STATE;
                w.ZIP_CODE = adInfo.ZIP;
                adInfo = null;
            }
            else
            {
                Rallato.OBROTIX.Model.DROP_SHIP_ADDRESSInfo adInfo = new Order().GetAnDropShipByOrder(oInfo.ORDER_ID);
                w.ADDRESS_1 = adInfo.ADDRESS_1;
                w.ADDRESS_2 = adInfo.ADDRESS_2;
                w.CITY = adInfo.CITY;
                w.COUNTRY = adInfo.COUNTRY;
                w.PROVINCE = adInfo.PROVINCE;
                w.STATE = adInfo.STATE;
                w.ZIP_CODE = adInfo.ZIP;
                adInfo = null;
            }

            w.CANCEL_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            w.CARRIER = oInfo.CARRIER;
            w.COMPANY_NAME = compInfo.NAME;
            w.CREATE_DATE = DateTime.Now;
            w.CUSTOMER_PO = oInfo.CUSTOMER_PO;
            w.DROPSHIP = oInfo.DROPSHIP;
            w.INSTRUCTION = oInfo.INSTRUCTION;
            w.ORDER_ID = oInfo.ORDER_ID;
            w.PACKING = oInfo.PACKING;
            w.PRINTED = "N";
            w.SHIP_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            w.STATUS = "ACTIVE";
            w.UPDATE_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            w.USER_ID = Security.LoginUser;
            // Clearing these locals does not touch the returned w; setting the field o to null
            // drops the Order kept by the other overload.
            cust = null;
            compInfo = null;
            o = null;
            oInfo = null;
            return w;
        }


        #region condition search for ship box
        /// <summary>
        /// Same filters as SearchByCondition, but each input is trimmed first, so an input of only
        /// spaces adds no clause. Tickets that already appear in SHIP_BOX are left out, and a null
        /// argument throws NullReferenceException on Trim.
        /// </summary>
        public System.Data.DataSet SearchByConditionForGenShipBox(string orderStart, string orderEnd, string workTicketStart, string workTicketEnd, string dateStart, string dateEnd)
        {
            List<SqlParameter> parms = new List<SqlParameter>();
            string strSql = GenSqlforGenShipBox(orderStart.Trim(), orderEnd.Trim(), workTicketStart.Trim(), workTicketEnd.Trim(), dateStart.Trim(), dateEnd.Trim(), parms);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql, parms.ToArray());
        }
        #endregion

        #region GenSqlByCondition
        private string GenSql(string orderStart,string orderEnd,string workTicketStart,string workTicketEnd, string dateStart, string dateEnd, List<SqlParameter> parms)
        {
            string strSql="select * from WORK_ORDER p ";
            string subSql = " where 1=1 ";
            if (!string.IsNullOrEmpty(orderStart))
            {
                subSql = subSql + " and p.ORDER_ID>=@orderStart";
                parms.Add(new SqlParameter("@orderStart", orderStart));
            }
            if (!string.IsNullOrEmpty(orderEnd))
            {
                subSql = subSql + " and p.ORDER_ID<=@orderEnd";
                parms.Add(new SqlParameter("@orderEnd", orderEnd));
            }
            if (!string.IsNullOrEmpty(workTicketStart))
            {
                subSql = subSql + " and p.WORK_ORDER_ID>=@workTicketStart";
                parms.Add(new SqlParameter("@workTicketStart", workTicketStart));
            }
            if (!string.IsNullOrEmpty(workTicketEnd))
            {
                subSql = subSql + " and p.WORK_ORDER_ID<=@workTicketEnd";
                parms.Add(new SqlParameter("@workTicketEnd", workTicketEnd));
            }
            if (!string.IsNullOrEmpty(dateStart))
            {
                subSql = subSql + " and p.CREATE_DATE>=@dateStart";
                parms.Add(new SqlParameter("@dateStart", dateStart));
            }
            if (!string.IsNullOrEmpty(dateEnd))
            {
                subSql = subSql + " and p.CREATE_DATE<=@dateEnd";
                parms.Add(new SqlParameter("@dateEnd", dateEnd));
            }
            return strSql + subSql;
        }
        #endregion   
     
        #region GenSqlByCondition
        /// <summary>
        /// Same filters as GenSql, but the base condition already keeps only tickets whose
        /// WORK_ORDER_ID has no row in SHIP_BOX, so no 1=1 is needed.
        /// </summary>
        private string GenSqlforGenShipBox(string orderStart,string orderEnd,string workTicketStart,string workTicketEnd, string dateStart, string dateEnd, List<SqlParameter> parms)
        {
            string strSql="select * from WORK_ORDER p ";
            string subSql = " where p.WORK_ORDER_ID not in(select WORK_ORDER_ID FROM SHIP_BOX) ";
            if (!string.IsNullOrEmpty(orderStart))
            {
                subSql = subSql + " and p.ORDER_ID>=@orderStart";
                parms.Add(new SqlParameter("@orderStart", orderStart));
            }
            if (!string.IsNullOrEmpty(orderEnd))
            {
                subSql = subSql + " and p.ORDER_ID<=@orderEnd";
                parms.Add(new SqlParameter("@orderEnd", orderEnd));
            }
            if (!string.IsNullOrEmpty(workTicketStart))
            {
                subSql = subSql + " and p.WORK_ORDER_ID>=@workTicketStart";
                parms.Add(new SqlParameter("@workTicketStart", workTicketStart));
            }
            if (!string.IsNullOrEmpty(workTicketEnd))
            {
                subSql = subSql + " and p.WORK_ORDER_ID<=@workTicketEnd";
                parms.Add(new SqlParameter("@workTicketEnd", workTicketEnd));
            }
            if (!string.IsNullOrEmpty(dateStart))
            {
                subSql = subSql + " and p.CREATE_DATE>=@dateStart";
                parms.Add(new SqlParameter("@dateStart", dateStart));
            }
            if (!string.IsNullOrEmpty(dateEnd))
            {
                subSql = subSql + " and p.CREATE_DATE<=@dateEnd";
                parms.Add(new SqlParameter("@dateEnd", dateEnd));
            }

            return strSql + subSql;
        }
        #endregion   

        #region v4 methods
        /// <summary>
        /// Loads the order line's balance record and lets CalculateOrderLineByTempTableV4 replace
        /// olInfo's QUANTITY, sizes and SKU with the remaining balance when the IDs match. It then
        /// splits the line as GetWorkOrderLineByOrderLine does. olInfo is changed in place, so the
        /// caller's order line afterwards holds the balance.
        /// </summary>
        private IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> GetWorkOrderLineByOrderLineV4(Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo, int newWorkOrderID)
        {
            ORDER_WOLINE owoline=new ORDER_WOLINE();
            Rallato.OBROTIX.Model.ORDER_WOLINEInfo owolInfo = owoline.GetAnOrder_WOLINE(olInfo.ORDER_ID, olInfo.ORDER_LINE_ID);
            CalculateOrderLineByTempTableV4(olInfo, owolInfo);  
          
            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos = new WorkLinesColl();
            Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo;
                      
            if (olInfo.QUANTITY <= printCount)
            {
                wlInfo=new Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo();
                SetWorkOrderLineByOrderLine(wlInfo, olInfo, 1, olInfo.QUANTITY);
                // A zero balance gives no line at all, where GetWorkOrderLineByOrderLine would
                // return one empty line.
                if (olInfo.QUANTITY > 0)wlInfos.Add(wlInfo);
            }
            else
            {
                wlInfo = new Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo();
                int n = olInfo.QUANTITY / printCount;
                int i=0;
                for (; i < n; i++)
                {
                    wlInfo = new Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo();
                    SetWorkOrderLineByOrderLine(wlInfo, olInfo, printCount * i + 1, printCount * (i + 1));
                    wlInfos.Add(wlInfo);
                }
                wlInfo=new Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo();
                SetWorkOrderLineByOrderLine(wlInfo, olInfo, printCount * i + 1, olInfo.QUANTITY);
                SetOtherInfomation(wlInfo, olInfo, newWorkOrderID);
                if (wlInfo.QUANTITY > 0)wlInfos.Add(wlInfo);
            }

            foreach (Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo workOrderline in wlInfos)
            {
                SetOtherInfomation(workOrderline,olInfo,newWorkOrderID);
            }
            return wlInfos;
        }
        #endregion
        #region generate work order by order
        /// <summary>
        /// Cuts one order line into work lines of at most printCount units by unit position: chunk
        /// i covers units 12i+1 to 12(i+1), and the last chunk takes what is left. Example:
        /// QUANTITY 30 gives units 1-12, 13-24 and 25-30, so lines of 12, 12 and 6. With 24 the
        /// last chunk is 25-24: SetWorkOrderLineByOrderLine returns at once, the line's quantity
        /// stays 0 and it is dropped. Line quantities are recomputed from the copied sizes, so this
        /// assumes QUANTITY equals the sum of the 16 sizes.
        /// </summary>
        internal IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> GetWorkOrderLineByOrderLine(Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo, int newWorkOrderID)
        {
            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos = new WorkLinesColl();
            Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo;         
            // QUANTITY 0 still yields one line, with every size 0 and quantity 0.
            if (olInfo.QUANTITY <= printCount)
            {
                wlInfo=new Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo();
                SetWorkOrderLineByOrderLine(wlInfo, olInfo, 1, olInfo.QUANTITY);
                wlInfos.Add(wlInfo);
            }
            else
            {
                wlInfo = new Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo();
                int n = olInfo.QUANTITY / printCount;
                int i=0;
                for (; i < n; i++)
                {
                    wlInfo = new Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo();
                    SetWorkOrderLineByOrderLine(wlInfo, olInfo, printCount * i + 1, printCount * (i + 1));
                    wlInfos.Add(wlInfo);
                }
                wlInfo=new Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo();
                SetWorkOrderLineByOrderLine(wlInfo, olInfo, printCount * i + 1, olInfo.QUANTITY);

                // Computes the leftover line's quantity so the check below can drop an empty one;
                // the loop after it runs SetOtherInfomation on the same line again with the same
                // result.
                SetOtherInfomation(wlInfo, olInfo, newWorkOrderID);
                if (wlInfo.QUANTITY > 0)wlInfos.Add(wlInfo);
            }

            // Stamps colour, order line ID, SKU, trims, the given ticket ID and the size-sum
            // quantity on every returned line. Callers pass 0 as the ID and renumber later with
            // SetNewWorkOrderID.
            foreach (Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo workOrderline in wlInfos)
            {
                SetOtherInfomation(workOrderline,olInfo,newWorkOrderID);
            }
            return wlInfos;
        }

        /// <summary>
        /// Does nothing unless owolInfo belongs to the same order and order line. Otherwise it
        /// copies the remaining balance (QTY_BALANCE), all 16 sizes and the SKU onto olInfo,
        /// replacing the ordered amounts, while colour and trims stay as they were.
        /// </summary>
        public void CalculateOrderLineByTempTableV4(Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo, Rallato.OBROTIX.Model.ORDER_WOLINEInfo owolInfo)
        {
            if (olInfo.ORDER_ID != owolInfo.ORDER_ID || olInfo.ORDER_LINE_ID != owolInfo.ORDER_LINE_ID) return;

            olInfo.QUANTITY = owolInfo.QTY_BALANCE;
            olInfo.SIZE63 = owolInfo.SIZE63;
            olInfo.SIZE64 = owolInfo.SIZE64;
            olInfo.SIZE65 = owolInfo.SIZE65;
            olInfo.SIZE66 = owolInfo.SIZE66;
            olInfo.SIZE67 = owolInfo.SIZE67;
            olInfo.SIZE70 = owolInfo.SIZE70;
            olInfo.SIZE71 = owolInfo.SIZE71;
            olInfo.SIZE72 = owolInfo.SIZE72;
            olInfo.SIZE73 = owolInfo.SIZE73;
            olInfo.SIZE74 = owolInfo.SIZE74;
            olInfo.SIZE75 = owolInfo.SIZE75;
            olInfo.SIZE76 = owolInfo.SIZE76;
            olInfo.SIZEL = owolInfo.SIZEL;
            olInfo.SIZEM = owolInfo.SIZEM;
            olInfo.SIZES = owolInfo.SIZES;
            olInfo.SIZEXL = owolInfo.SIZEXL;
            olInfo.SKU = owolInfo.SKU;
        }

        
        #endregion

        #region logic deal for Order and ORder Line to build Work order and Work Order Line
        /// <summary>
        /// Fills everything except the sizes. QUANTITY is recomputed from the sizes already on
        /// wolInfo, so SetWorkOrderLineByOrderLine has to run before this.
        /// </summary>
        public void SetOtherInfomation(Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfo, Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo, int workOrderID)
        {
            wolInfo.COLOR = olInfo.COLOR;
            wolInfo.ORDER_LINE_ID = olInfo.ORDER_LINE_ID;
            CalculateWorkOrderLineQuatity(wolInfo);
            wolInfo.SKU = olInfo.SKU;
            wolInfo.WORK_ORDER_ID = workOrderID;
            wolInfo.EDIGE_TRIM = olInfo.EDIGE_TRIM;
            wolInfo.COOL_LOC=olInfo.COOL_LOC;
        }
        /// <summary>
        /// Sums the same 16 sizes the splitter walks, without SIZE62, and overwrites whatever
        /// QUANTITY held.
        /// </summary>
        public void CalculateWorkOrderLineQuatity(Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfo)
        { 
            wolInfo.QUANTITY = wolInfo.SIZE63 + wolInfo.SIZE64 + wolInfo.SIZE65 + wolInfo.SIZE66 + wolInfo.SIZE67 + wolInfo.SIZE70 + wolInfo.SIZE71 + wolInfo.SIZE72 + wolInfo.SIZE73 + wolInfo.SIZE74 + wolInfo.SIZE75 + wolInfo.SIZE76 + wolInfo.SIZEL + wolInfo.SIZEM + wolInfo.SIZES + wolInfo.SIZEXL;
        }

        /// <summary>
        /// Copies units start through end (1-based, inclusive, counted across the sizes in their
        /// fixed order) from olInfo into wolInfo. Each end is turned into a pair of size index and
        /// position within that size, and CopyToWorkOrderLineFromOrderLine fills the sizes between
        /// them. When start is greater than end, as for an exact multiple of 12, wolInfo is left
        /// untouched. Sizes outside the range are never written, so wolInfo is expected to be new.
        /// </summary>
        public void SetWorkOrderLineByOrderLine(Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfo, Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo, int start, int end)
        {
            if (start > end) return;
            int starSizeNameNo = 0, startSizeNo = 0;
            int endSizeNameNo = 0, endSizeNo = 0;
            TransNoToSizeNo(start, olInfo, ref starSizeNameNo, ref startSizeNo);
            TransNoToSizeNo(end, olInfo, ref endSizeNameNo, ref endSizeNo);

            CopyToWorkOrderLineFromOrderLine(olInfo, wolInfo, starSizeNameNo, startSizeNo, endSizeNameNo, endSizeNo);
            
        }

        /// <summary>
        /// When the range spans sizes, the first size gets its units from the start position to its
        /// end, sizes in between get their full counts, and the last gets endSizeNo units. Example
        /// with size 0 = 5 and size 1 = 10, units 1-12: start is (0,1) and end is (1,7), so size 0
        /// gets 5-1+1 = 5 and size 1 gets 7, 12 in all. Units 13-15 map to (1,8) and (1,10), giving
        /// size 1 10-8+1 = 3.
        /// </summary>
        private void CopyToWorkOrderLineFromOrderLine(Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo, Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfo, int starSizeNameNo, int startSizeNo, int endSizeNameNo, int endSizeNo)
        {
            // An end index below the start index matches neither branch and writes nothing.
            if (endSizeNameNo > starSizeNameNo)
            {
                int value = GetPropertyValueByName(starSizeNameNo, olInfo) - startSizeNo + 1;
                SetWorkTicketValue(starSizeNameNo, value, wolInfo);
                for (int i = starSizeNameNo + 1; i < endSizeNameNo; i++)
                {
                    SetWorkTicketValue(i, GetPropertyValueByName(i, olInfo), wolInfo);
                }
                SetWorkTicketValue(endSizeNameNo, endSizeNo, wolInfo);
            }
            if (starSizeNameNo == endSizeNameNo)
            {
                SetWorkTicketValue(starSizeNameNo, endSizeNo - startSizeNo + 1, wolInfo);
            }
        }

        /// <summary>
        /// Writes size number SizeNameNo into the property at position SizeNameNo + 3 of the array
        /// GetProperties returns for the line type. Size numbers 0-15 therefore depend on that
        /// type's property order, and GetPropertyValueByName uses the same offset on the order line
        /// type.
        /// </summary>
        private void SetWorkTicketValue(int SizeNameNo, int SizeValue,Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfo)
        {
            System.Reflection.PropertyInfo[] propertyInfo = wolInfo.GetType().GetProperties();
            propertyInfo[SizeNameNo + 3].SetValue(wolInfo, SizeValue, null);
        }


        /// <summary>
        /// Finds which size holds unit No: the first size index whose running total reaches No, and
        /// No's position within that size. Example with sizes 5 and 10 and No 12: the running
        /// totals are 5, then 15, so the result is index 1, position 12 - 5 = 7.
        /// GetQuatitySizeNameNo(-1) is 0, which makes the first size work. If No exceeds the total
        /// of all 16 sizes, the ref values keep what the caller passed, 0 and 0 from
        /// SetWorkOrderLineByOrderLine.
        /// </summary>
        private void TransNoToSizeNo(int No, Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo, ref int sizeNameNo, ref int SizeNo)
        {
            for (int i = 0; i < 16; i++)
            {
                if (GetQuatitySizeNameNo(i, olInfo) >= No)
                {
                    sizeNameNo = i;
                    SizeNo = No - GetQuatitySizeNameNo(i-1, olInfo);
                    break;
                }
            }
        }
        /// <summary>
        /// Running total of sizes 0 through SizeNameNo, where a negative index gives 0. It is
        /// recomputed from scratch on each call, so one TransNoToSizeNo scan can do up to 16 such
        /// sums.
        /// </summary>
        private int GetQuatitySizeNameNo(int SizeNameNo, Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo)
        {
            int i = 0;
            for (int j = 0; j < SizeNameNo + 1; j++)
            {
                i = i + GetPropertyValueByName(j, olInfo);
            }
            return i;
        }
        /// <summary>
        /// Reads size number SizeNameNo from the order line by position, with the same +3 offset as
        /// SetWorkTicketValue; the unboxing cast throws InvalidCastException if that property is
        /// not an int.
        /// </summary>
        private int GetPropertyValueByName(int SizeNameNo, Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo)
        {
            System.Reflection.PropertyInfo[] propertyInfo = olInfo.GetType().GetProperties();
            return (int)propertyInfo[SizeNameNo + 3].GetValue(olInfo, null);
        }
        #endregion

        #region logic deal for work order generate
        /// <summary>
        /// Returns one more than the largest WORK_ORDER_ID below 65809, or 1 when no row qualifies,
        /// since isnull turns the missing maximum into 0.
        /// </summary>
        public int genWKTicketID()
        {
            int wkticketID = 1;
            string str = "select isnull(max(WORK_ORDER_ID),0) from [WORK_ORDER] where WORK_ORDER_ID < 65809";
            object obj=SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.Text, str);
            wkticketID = wkticketID+(int)obj;
            return wkticketID;
        }
        #region 贺年卡打包工单和代码生成工单均采用此种方法
        /// <summary>
        /// Totals the QUANTITY of the given lines; an empty list gives 0.
        /// </summary>
        private int CalulateWorkOrderQuatity(IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos)
        {
            int i = 0;
            foreach (Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo in wlInfos)
            {
                i += wlInfo.QUANTITY;
            }
            return i;
        }

        /// <summary>
        /// Appends wlInfos2's items to wlInfos1 in order as the same objects, leaving wlInfos2
        /// unchanged.
        /// </summary>
        public void AppendWorkOrderLines(IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos1, IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos2)
        {
            for (int i = 0; i < wlInfos2.Count; i++)
            {
                wlInfos1.Add(wlInfos2[i]);
            }
        }

        /// <summary>
        /// Same as AppendWorkOrderLines, for ticket headers.
        /// </summary>
        public void AppendWorkOrders(IList<Rallato.OBROTIX.Model.WORK_ORDERInfo> wlInfos1, IList<Rallato.OBROTIX.Model.WORK_ORDERInfo> wlInfos2)
        {
            for (int i = 0; i < wlInfos2.Count; i++)
            {
                wlInfos1.Add(wlInfos2[i]);
            }
        }

        /// <summary>
        /// Splits each order line and concatenates the results in order, every line carrying ticket
        /// ID 0 until renumbered. Clearing wlInfos2 after appending does not affect wlInfos1, which
        /// holds its own references to the line objects.
        /// </summary>
        private IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> GetWorkOrderLineByOrderLineList(int OrderID, IList<Rallato.OBROTIX.Model.ORDER_LINEInfo> orderLinesToAssign)
        {
            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos1 = new WorkLinesColl(); 
            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos2 = new WorkLinesColl(); 
            for (int i = 0; i < orderLinesToAssign.Count; i++)
            {                
                wlInfos2 = GetWorkOrderLineByOrderLine(orderLinesToAssign[i], 0);//workorderID随意
                AppendWorkOrderLines(wlInfos1, wlInfos2);
                wlInfos2.Clear();
            }
            return wlInfos1;
        }

        /// <summary>
        /// Stamps the ticket's ID on each line so that the lines save under their header.
        /// </summary>
        private void SetNewWorkOrderID(IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos, int newWorkOrderID)
        { 
            foreach (Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo in wlInfos)
	        {
                wlInfo.WORK_ORDER_ID = newWorkOrderID;	 
	        }
        }

        //deep copy a work line collection(in OOP, this is called the "CLone Function")
        private IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> DeepAppendLines(IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wl2)
        { 
            // Building a new list means an emitted ticket keeps its lines after the generator
            // clears wkLines for the next ticket.
            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> result = new WorkLinesColl();
            foreach (Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo in wl2)
            {
                result.Add((Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo)wlInfo.Clone());//not by reference, but by value
            }

            return result;
        }
        /*
         * oInfo用工参考Work Order 的数据项
         * 设置newWorkOrderID对应 orderLinesToAssign 的数据对象， 一个Work Ticket对应 多个 Work Order Lines
         * orderLinesToAssign 为 描述订单的订单行集合，一个订单行包含的产品个数大于12，就分解成2个工单产品行（工单闲内最大为12）
         * 工单行合成为完整工单集
         */
        public IList<Rallato.OBROTIX.Model.WORK_ORDERInfo> GenerateWorkOrder2(IList<Rallato.OBROTIX.Model.ORDER_LINEInfo> orderLinesToAssign, Rallato.OBROTIX.Model.ORDERSInfo oInfo, Rallato.OBROTIX.Model.WORK_ORDERInfo ModelWorkOrder)
        {
            // oInfo is not read; every ticket header is a clone of ModelWorkOrder.
            IList<Rallato.OBROTIX.Model.WORK_ORDERInfo> wkInfos = new OrderWorkColl();
            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wkLines = new WorkLinesColl();//一个工单的最多12个

            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wkLines1 = new WorkLinesColl();
            foreach (Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo in orderLinesToAssign)
            {
                // All order lines are split first, with ticket ID 0, into one flat list in
                // order-line order.
                AppendWorkOrderLines(wkLines1, GetWorkOrderLineByOrderLine(olInfo, 0));
            }//产生临时表`

            int Quantity = 0;
            int i = 0;
            int SKUCount = 0;
            // Numbering starts two above the current maximum, because genWKTicketID already adds 1
            // and this adds another. Each ticket's ID is ModelWorkOrder.WORK_ORDER_ID plus this
            // counter.
            int wkTicketID = genWKTicketID();
            wkTicketID = wkTicketID + 1;
            // Greedy packing in list order: a line joins the current ticket if the running total
            // stays within printCount units and printsku lines. Otherwise the ticket is emitted
            // and, as i does not advance, the same line is tried again against an empty ticket.
            // Example with lines of 5, 4 and 6: 5 and 4 make 9 and are kept, 6 would make 15, so
            // the first two go out as a ticket and 6 starts the next. This relies on each split
            // line holding at most 12 units, so an emptied ticket always takes the line it just
            // refused.
            while (i < wkLines1.Count)
            {
                // A header is cloned on every pass but only used on the emit branch.
                Rallato.OBROTIX.Model.WORK_ORDERInfo wkInfo = (Rallato.OBROTIX.Model.WORK_ORDERInfo)ModelWorkOrder.Clone();

                Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo = wkLines1[i];
                Quantity += wlInfo.QUANTITY;
                SKUCount++;
                if (Quantity <= printCount && SKUCount <= printsku)
                {
                    wkLines.Add(wlInfo);
                    i++;
                }
                else
                {
                    // The counter is used and then advanced. Example: with a counter of 102 and a
                    // model ID of 0, the first emitted ticket gets 102 and the counter becomes
                    // 103.
                    wkInfo.WORK_ORDER_ID = wkInfo.WORK_ORDER_ID + wkTicketID;
                    wkTicketID += 1;  
                    // A fresh list is stored because wkLines is cleared just below and reused for
                    // the next ticket.
                    wkInfo.Lines = DeepAppendLines(wkLines);
                    SetNewWorkOrderID(wkInfo.Lines, wkInfo.WORK_ORDER_ID);
                    wkInfos.Add(wkInfo);
                    wkLines.Clear();
                    Quantity = 0;
                    SKUCount = 0;
                }
            }
            // Emits the last, partly filled ticket; leftover lines that total 0 units yield no
            // ticket. Here the counter is advanced before use, so, continuing the example, after
            // one emitted ticket (counter 103) the last one gets 104. This ticket keeps wkLines
            // itself, not a copy.
            if (Quantity > 0 && Quantity<=printCount)
            {
                Rallato.OBROTIX.Model.WORK_ORDERInfo wkInfo = (Rallato.OBROTIX.Model.WORK_ORDERInfo)ModelWorkOrder.Clone();
                wkInfo.Lines = wkLines;
                wkTicketID = wkTicketID+1;
                wkInfo.WORK_ORDER_ID=wkInfo.WORK_ORDER_ID+wkTicketID;
                SetNewWorkOrderID(wkInfo.Lines, wkInfo.WORK_ORDER_ID);
                wkInfos.Add(wkInfo);
            }

            // An empty orderLinesToAssign gives an empty list.
            return wkInfos;
        }

        //实现按物料特性区分贺卡中的信封贴纸和明角包
        public IList<Rallato.OBROTIX.Model.WORK_ORDERInfo> GenerateWorkOrder2V4(IList<Rallato.OBROTIX.Model.ORDER_LINEInfo> orderLinesToAssign, Rallato.OBROTIX.Model.ORDERSInfo oInfo, Rallato.OBROTIX.Model.WORK_ORDERInfo ModelWorkOrder)
        {
            // Same packing as GenerateWorkOrder2 with two differences: the zero-quantity skip is
            // tested on the ordered QUANTITY before the V4 split replaces it with the balance, and
            // a line joins the current ticket only if its product material code equals that of the
            // ticket's last line. oInfo is not read here either.
            IList<Rallato.OBROTIX.Model.WORK_ORDERInfo> wkInfos = new OrderWorkColl();
            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wkLines = new WorkLinesColl();//一个工单的最多12个

            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wkLines1 = new WorkLinesColl();
            //重置时，如果订单行数量归零，则不能重新生成工单行，自动过滤
            foreach (Rallato.OBROTIX.Model.ORDER_LINEInfo olInfo in orderLinesToAssign)
            {
                if (olInfo.QUANTITY != 0) //数量为0的订单行直接排除
                {
                    // GetWorkOrderLineByOrderLineV4 overwrites olInfo with its balance record, so
                    // the caller's order lines are changed by this call.
                    AppendWorkOrderLines(wkLines1, GetWorkOrderLineByOrderLineV4(olInfo, 0));
                }
            }
            //产生临时表`

            int Quantity = 0;
            int i = 0;
            int SKUCount = 0;
            string lastMaterialCode = "";
            string currentMaterialCode = "";
            int wkTicketID = genWKTicketID();
            wkTicketID = wkTicketID + 1;
            while (i < wkLines1.Count)
            {
                Rallato.OBROTIX.Model.WORK_ORDERInfo wkInfo = (Rallato.OBROTIX.Model.WORK_ORDERInfo)ModelWorkOrder.Clone();

                Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo = wkLines1[i];
                Quantity += wlInfo.QUANTITY;
                SKUCount++;

                //入口处取物料编码对比判断
                Product product = new Product();
                Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfoTemp = null;

                // Each pass creates a new Product and makes two material lookups; the codes are
                // compared with string ==, so two null codes count as equal.
                currentMaterialCode = product.GetProductMaterial(wlInfo.SKU);

                // For the first line of a ticket the line is compared with itself, so the material
                // test always passes there and an empty ticket always takes the line.
                if (wkLines.Count > 0)
                {
                    wolInfoTemp = wkLines[wkLines.Count - 1];
                }
                else
                {
                    wolInfoTemp = wlInfo;
                }

                lastMaterialCode = product.GetProductMaterial(wolInfoTemp.SKU);


                // Example: a ticket holding two lines of material A with 6 units, followed by a
                // 3-unit line of material B: units and line count fit, but the codes differ, so
                // the ticket is emitted and the B line starts the next one.
                if (Quantity <= printCount && SKUCount <= printsku && lastMaterialCode == currentMaterialCode)
                {
                    wkLines.Add(wlInfo);
                    i++;
                }
                else
                {
                    wkInfo.WORK_ORDER_ID = wkInfo.WORK_ORDER_ID + wkTicketID;
                    wkTicketID += 1;
                    wkInfo.Lines = DeepAppendLines(wkLines);
                    SetNewWorkOrderID(wkInfo.Lines, wkInfo.WORK_ORDER_ID);
                    wkInfos.Add(wkInfo);
                    wkLines.Clear();
                    Quantity = 0;
                    SKUCount = 0;
                }
            }
            // Same ending as GenerateWorkOrder2, with the same numbering and the last ticket
            // keeping wkLines itself.
            if (Quantity > 0 && Quantity <= printCount)
            {
                Rallato.OBROTIX.Model.WORK_ORDERInfo wkInfo = (Rallato.OBROTIX.Model.WORK_ORDERInfo)ModelWorkOrder.Clone();
                wkInfo.Lines = wkLines;
                wkTicketID = wkTicketID + 1;
                wkInfo.WORK_ORDER_ID = wkInfo.WORK_ORDER_ID + wkTicketID;
                SetNewWorkOrderID(wkInfo.Lines, wkInfo.WORK_ORDER_ID);
                wkInfos.Add(wkInfo);
            }

            return wkInfos;
        }
        #endregion
        /*
         * 获取总的订单行数量信息，问题在于，订单行数量可能大于12， 造成工单闲内容超过12，
         * 解决办法：生成工单是每个订单行进行1次产生工单，超过12则分解为2个订单行数量小于12的来生成工单
         * 
         */
        public int GetQuatity(Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo orderline)
        {
            // Adds the 16 sizes onto whatever QUANTITY already holds and stores the result back,
            // where CalculateWorkOrderLineQuatity overwrites it instead. Example: QUANTITY 0 with
            // sizes 3 and 4 gives 7; a second call on the same line gives 14.
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE63;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE64;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE65;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE66;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE67;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE70;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE71;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE72;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE73;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE74;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE75;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZE76;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZES;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZEM;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZEL;
            orderline.QUANTITY=orderline.QUANTITY+orderline.SIZEXL;
            return orderline.QUANTITY;
        }
        #endregion

        #region DeleteWorkOrder
        /// <summary>
        /// Static, so shared by all callers and threads; it is written only when a check fails and
        /// never cleared, so after a true result it still holds the last failure's text.
        /// </summary>
        public static string ErrorMessag = "";
        /// <summary>
        /// Both checks always run, so when the order has both a ship box and an invoice, the
        /// invoice message is the one left. The test is per order, so every ticket of that order
        /// gets the same answer.
        /// </summary>
        public static bool IsWorkOrderCanDel(int orderID)
        {
            bool result = true;
            if (PackingBox.IsHasOrderID(orderID))
            {
                result = false;
                ErrorMessag = "The Order for this Work Order  Has Been Generated Ship Box!";
            }
            if (Invoice.IsHasOrderID(orderID))
            {
                result = false;
                ErrorMessag = "The Order for this Work Order Has Been Generate Invoice!";
            }
            return result;
        }

        /// <summary>
        /// Deletes through up_WORK_ORDER_Del; any exception gives false and its cause is discarded.
        /// </summary>
        public bool DelWorkOrder(int workOrderID)
        {
            try
            {
                SqlParameter[] parms = new SqlParameter[]
                {
                    new SqlParameter("@WORK_ORDER_ID",workOrderID)
                };
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_WORK_ORDER_Del]", parms);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes one line by ticket and order line ID, with the same failure handling as
        /// DelWorkOrder.
        /// </summary>
        public bool DelWorkOrderLine(int workOrderID,int orderLineID)
        {
            try
            {
                SqlParameter[] parms = new SqlParameter[]
                { 
                    new SqlParameter("@WORK_ORDER_ID",workOrderID)
                    ,new SqlParameter("@ORDER_LINE_ID",orderLineID)
                };
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_WORK_ORDER_LINE_Del]", parms);
                return true;
            }
            catch
            { 
              return false;
            }
        }

        #endregion

        #region EditOrderMethod
        /// <summary>
        /// Maps a work line back to its order line: loads the ticket to get ORDER_ID, asks
        /// OrderLine to load that order line and returns its orderline property. An unknown ticket
        /// ID makes GetAnWorkOrder return null, and reading ORDER_ID then throws
        /// NullReferenceException.
        /// </summary>
        public Rallato.OBROTIX.Model.ORDER_LINEInfo GetOrderLineByWorkOrderLine(Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfo)
        {
           Rallato.OBROTIX.Model.WORK_ORDERInfo woInfo= this.GetAnWorkOrder(wolInfo.WORK_ORDER_ID);
           OrderLine olInfo = new OrderLine();
           olInfo.GetAnOrderLine(woInfo.ORDER_ID, wolInfo.ORDER_LINE_ID);
            return olInfo.orderline;
        }

        /// <summary>
        /// Same as the model overload; WorkORderLineID is used as the order line ID.
        /// </summary>
        public Rallato.OBROTIX.Model.ORDER_LINEInfo GetOrderLineByWorkOrderLine(int WorkOrderID, int WorkORderLineID)
        {
            OrderLine olInfo = new OrderLine();
            Rallato.OBROTIX.Model.WORK_ORDERInfo woInfo = this.GetAnWorkOrder(WorkOrderID);
            olInfo.GetAnOrderLine(woInfo.ORDER_ID, WorkORderLineID);
            return olInfo.orderline;
        }
        #endregion
        #region v4.0 Extend
        /// <summary>
        /// 继承之前的方法，在保存时扣减订单行数量
        /// </summary>
        public bool AddWorkTicketV4(Rallato.OBROTIX.Model.WORK_ORDERInfo woInfo, IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wolInfos)
        {
            SqlConnection conn = null;
            SqlTransaction sqlTran = null;
            // Inserts the header, then for each line inserts it and applies its sizes to the order
            // line's balance record, then runs the order status procedure once, all in one
            // transaction. Unlike AddWorkTicket there is no flag, so the status procedure always
            // runs. A failure on any line rolls back every line and every earlier balance update,
            // with the same error reporting as AddWorkTicket.
            try
            {

                conn = new SqlConnection(Security.ConnectString);
                conn.Open();
                sqlTran = conn.BeginTransaction();

                // Header parameters and date and INVOICE_ID sentinels are the same as in
                // AddWorkTicket.
                SqlParameter[] parms = new SqlParameter[]
                {
                      new SqlParameter("@WORK_ORDER_ID", woInfo.WORK_ORDER_ID)
                    , new SqlParameter("@ORDER_ID", woInfo.ORDER_ID)
                    , new SqlParameter("@COMPANY_NAME", woInfo.COMPANY_NAME)
                    , new SqlParameter("@ADDRESS_1", woInfo.ADDRESS_1)
                    , new SqlParameter("@ADDRESS_2", woInfo.ADDRESS_2)
                    , new SqlParameter("@CITY", woInfo.CITY)
                    , new SqlParameter("@STATE", woInfo.STATE)
                    , new SqlParameter("@ZIP_CODE", woInfo.ZIP_CODE)
                    , null
                    , new SqlParameter("@PROVINCE", woInfo.PROVINCE)
                    , new SqlParameter("@COUNTRY", woInfo.COUNTRY)
                    , new SqlParameter("@CUSTOMER_PO", woInfo.CUSTOMER_PO)
                    , new SqlParameter("@SHIP_DATE", woInfo.SHIP_DATE.ToShortDateString()==SecurityHelper.DefaultDate?null:(object)woInfo.SHIP_DATE)
                    , new SqlParameter("@PACKING", woInfo.PACKING)
                    , new SqlParameter("@CANCEL_DATE", woInfo.CANCEL_DATE.ToShortDateString()==SecurityHelper.DefaultDate?null:(object)woInfo.CANCEL_DATE)
                    , new SqlParameter("@CREATE_DATE", woInfo.CREATE_DATE)
                    , new SqlParameter("@PRINTED", woInfo.PRINTED)
                    , new SqlParameter("@DROPSHIP", woInfo.DROPSHIP)
                    , new SqlParameter("@INVOICE_ID", woInfo.INVOICE_ID==-1?null:(object)woInfo.INVOICE_ID)
                    , new SqlParameter("@CARRIER", woInfo.CARRIER)
                    , new SqlParameter("@STATUS", woInfo.STATUS)
                    , new SqlParameter("@USER_ID", woInfo.USER_ID)
                    , new SqlParameter("@UPDATE_DATE", woInfo.UPDATE_DATE)
                    , new SqlParameter("@INSTRUCTION", woInfo.INSTRUCTION)
                };
                SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "[up_WORK_ORDER_Add]", parms);//插入工单表头

                foreach (Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wolInfo in wolInfos)
                {
                    SqlParameter[] parms2 = new SqlParameter[]
                    {
                          new SqlParameter("@WORK_ORDER_ID",wolInfo.WORK_ORDER_ID)
                        , new SqlParameter("@ORDER_LINE_ID",wolInfo.ORDER_LINE_ID)
                        , new SqlParameter("@SKU", wolInfo.SKU)
                        , new SqlParameter("@SIZE63", wolInfo.SIZE63)
                        , new SqlParameter("@SIZE64", wolInfo.SIZE64)
                        , new SqlParameter("@SIZE65", wolInfo.SIZE65)
                        , new SqlParameter("@SIZE66", wolInfo.SIZE66)
                        , new SqlParameter("@SIZE67", wolInfo.SIZE67)
                        , new SqlParameter("@SIZE70", wolInfo.SIZE70)
                        , new SqlParameter("@SIZE71", wolInfo.SIZE71)
                        , new SqlParameter("@SIZE72", wolInfo.SIZE72)
                        , new SqlParameter("@SIZE73", wolInfo.SIZE73)
                        , new SqlParameter("@SIZE74", wolInfo.SIZE74)
                        , new SqlParameter("@SIZE75", wolInfo.SIZE75)
                        , new SqlParameter("@SIZE76", wolInfo.SIZE76)
                        , new SqlParameter("@SIZES", wolInfo.SIZES)
                        , new SqlParameter("@SIZEM", wolInfo.SIZEM)
                        , new SqlParameter("@SIZEL", wolInfo.SIZEL)
                        , new SqlParameter("@SIZEXL", wolInfo.SIZEXL)
                        , new SqlParameter("@COLOR", wolInfo.COLOR) 
                        , new SqlParameter("@QUANTITY",wolInfo.QUANTITY) 
                    };
                    SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "[up_WORK_ORDER_LINE_Add]", parms2);//插入工单行表

                    // The balance row is matched by the header's ORDER_ID and the line's
                    // ORDER_LINE_ID; SIZE62 is always sent as the string 0, and QUANTITY is not
                    // sent.
                    SqlParameter[] parms3 = new SqlParameter[]
                    {
                          new SqlParameter("@ORDER_ID", woInfo.ORDER_ID)
                        , new SqlParameter("@ORDER_LINE_ID", wolInfo.ORDER_LINE_ID)
                        , new SqlParameter("@SIZE63", wolInfo.SIZE63)
                        , new SqlParameter("@SIZE64", wolInfo.SIZE64)
                        , new SqlParameter("@SIZE65", wolInfo.SIZE65)
                        , new SqlParameter("@SIZE66", wolInfo.SIZE66)
                        , new SqlParameter("@SIZE67", wolInfo.SIZE67)
                        , new SqlParameter("@SIZE70", wolInfo.SIZE70)
                        , new SqlParameter("@SIZE71", wolInfo.SIZE71)
                        , new SqlParameter("@SIZE72", wolInfo.SIZE72)
                        , new SqlParameter("@SIZE73", wolInfo.SIZE73)
                        , new SqlParameter("@SIZE74", wolInfo.SIZE74)
                        , new SqlParameter("@SIZE75", wolInfo.SIZE75)
                        , new SqlParameter("@SIZE76", wolInfo.SIZE76)
                        , new SqlParameter("@SIZES", wolInfo.SIZES)
                        , new SqlParameter("@SIZEM", wolInfo.SIZEM)
                        , new SqlParameter("@SIZEL", wolInfo.SIZEL)
                        , new SqlParameter("@SIZEXL", wolInfo.SIZEXL)
                        , new SqlParameter("@SIZE62", "0") 
                    };
                    SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "[up_ORDER_WOLINE_UpdateFormWorkOrderLine]", parms3);//更新订单行，扣减订单行数量
                }

                SqlParameter[] parms4 = new SqlParameter[]
                {
                     new SqlParameter("@ORDER_ID",woInfo.ORDER_ID)
                };
                // Runs once, after every line has been applied, so it sees all of this ticket's
                // balance updates.
                SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "[up_ORDER_WOLINE_ORDER_UPDATE_STATUS]", parms4);


                sqlTran.Commit();
                return true;
            }
            catch (Exception e)
            {
                string message = e.Message;
                System.Web.HttpContext.Current.Response.Write(System.Web.HttpUtility.HtmlEncode(message));
                if (sqlTran != null) sqlTran.Rollback();
                return false;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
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
        /// Checks a packed ticket: no line above printCount units, a total of at most printCount,
        /// and between 1 and printsku lines. result is only ever set to false, so the caller passes
        /// it in as true, and Message holds the first failure only, as each later check runs only
        /// while result is true. woInfo.Quatity gets the summed units, which after a too-large line
        /// covers only the lines before it. Example: lines of 5, 4 and 4 each pass but total 13,
        /// giving the total message.
        /// </summary>
        public void ValidateWorkOrder(Rallato.OBROTIX.Model.WORK_ORDERInfo woInfo, ref bool result, ref string Message)
        {
            int quatity = 0;
            IList<Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo> wlInfos = woInfo.Lines;
            foreach (Rallato.OBROTIX.Model.WORK_ORDER_LINEInfo wlInfo in wlInfos)
            {
                if (wlInfo.QUANTITY > printCount)
                {
                    result = false;
                    Message = "Wrong:the work order line of sku=" + wlInfo.SKU + " has a quantity lager then 12!";
                    break;
                }
                else
                {
                    quatity += wlInfo.QUANTITY;
                }
            }
            woInfo.Quatity = quatity;
            if (result)
            {
                if (woInfo.Quatity > printCount)
                {
                    result = false;
                    Message = "Wrong:The Work Order Has a quantity larger then 12!";
                }
            }
            if (result)
            {
                // A ticket with no lines fails here too and gets the same more-than-6 message.
                if (wlInfos.Count > printsku || wlInfos.Count == 0)
                {
                    result = false;
                    Message = "Wrong:The work Order has more then 6 SKU!";
                }
            }
        }
                
        //根据工单号计算数量
        public int CalculateWorkOrderQuantity(int WorkOrderID)
        {
            // Returns 0 when the ticket has no lines.
            string strSql = "SELECT ISNULL(SUM(QUANTITY),0) FROM WORK_ORDER_LINE WHERE WORK_ORDER_ID=" + WorkOrderID;
            // Sums the stored QUANTITY values, not the size columns.
            return System.Convert.ToInt32(SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.Text, strSql));
        }
        

        /// <summary>
        /// Returns every ticket with its dates as text in style 101 (mm/dd/yyyy); a NULL date stays
        /// NULL.
        /// </summary>
        public System.Data.DataSet GetAllWorkOrder()
        {
            string strSql = GenSqlForGetAllWorkOrder();
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql);
        }
        /// <summary>
        /// Same columns as GetAllWorkOrder, limited to tickets whose order has STOCK set to QUICK.
        /// </summary>
        public System.Data.DataSet GetQuickStockWorkOrder()
        {
            string strSql = GenSqlForGetStockWorkOrder();
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql);
        }
        #region GenSqlByCondition
        /// <summary>
        /// The where 1=1 carries no further conditions, so every ticket is returned.
        /// </summary>
        private string GenSqlForGetAllWorkOrder()
        {
            string strSql = "select WORK_ORDER_ID,ORDER_ID,COMPANY_NAME,CUSTOMER_PO,CONVERT(VARCHAR(30),SHIP_DATE,101) AS SHIP_DATE, CONVERT(VARCHAR(30),CANCEL_DATE,101) AS CANCEL_DATE,CONVERT(VARCHAR(30),CREATE_DATE,101) AS CREATE_DATE,PRINTED,DROPSHIP,INVOICE_ID,CARRIER,STATUS,STATE,PROVINCE,CITY,COUNTRY,ZIP_CODE,ADDRESS_1,ADDRESS_2,INSTRUCTION from WORK_ORDER p ";
            string subSql = " where 1=1 ";
            return strSql + subSql;
        }
        private string GenSqlForGetStockWorkOrder()
        {
            // Columns are qualified with w because ORDERS is joined and shares at least ORDER_ID,
            // as the join condition shows; the date aliases keep the same names as the columns in
            // GetAllWorkOrder.
            string strSql = "select WORK_ORDER_ID,w.ORDER_ID,w.COMPANY_NAME,w.CUSTOMER_PO,CONVERT(VARCHAR(30),w.SHIP_DATE,101) AS SHIP_DATE,CONVERT(VARCHAR(30),w.CANCEL_DATE,101) AS CANCEL_DATE,CONVERT(VARCHAR(30),w.CREATE_DATE,101) AS CREATE_DATE,w.PRINTED,w.DROPSHIP,w.INVOICE_ID,w.CARRIER,w.STATUS,w.STATE,w.PROVINCE,w.CITY,w.COUNTRY,w.ZIP_CODE,w.ADDRESS_1,w.ADDRESS_2,w.INSTRUCTION from WORK_ORDER w ";
            strSql += " inner join ORDERS o on w.ORDER_ID = o.ORDER_ID";
            string subSql = " where 1=1 ";
            subSql += " and o.STOCK='QUICK'";
            return strSql + subSql;
        }
        #endregion   

        #endregion
    }
}
