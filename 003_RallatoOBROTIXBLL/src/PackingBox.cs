/*
 * Creates, reads and updates shipping boxes and their content lines for work orders, all through
 * SqlHelper against the database named by Security.ConnectString. GenShipBox plans boxes in
 * memory: it sums the work-order line quantities, splits the total into box capacities with
 * SetItemLeft unless packing is MASTER, fills the boxes size by size, and sets each box's weight
 * through GetBoxWeight, which also writes that weight to any matching SHIP_BOX row. Add then
 * stores a planned box and its lines in one transaction, and UpdateShipBox replaces a box's header
 * and lines the same way. GetBoxDemention turns a stored weight string and the company's preferred
 * carrier into box dimensions, so it depends on the exact strings GetBoxWeight produces. The
 * remaining methods query boxes by work order, order, invoice or filter values, or update single
 * columns.
 */
namespace Rallato.OBROTIX.BLL
{
    using RalroVo.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using Rallato.OBROTIX.DBUtility;
    using Rallato.OBROTIX.Model;

    public class PackingBox
    {
        public bool Add(SHIP_BOXInfo inInfo, IList<SHIP_BOX_LINEInfo> inlInfos, int invoiceID)
        {
            SqlConnection connection = null;
            SqlTransaction tran = null;
            try
            {
                connection = new SqlConnection(Security.ConnectString);
                connection.Open();
                tran = connection.BeginTransaction();
                // SHIPPED and INVOICED are not sent to up_SHIP_BOX_Add, unlike in UpdateShipBox.
                SqlParameter[] boxParameters = new SqlParameter[] { new SqlParameter("@WORK_ORDER_ID", inInfo.WORK_ORDER_ID), new SqlParameter("@BOX_ID", inInfo.BOX_ID), new SqlParameter("@FREIGHT", inInfo.FREIGHT), new SqlParameter("@CARRIER", inInfo.CARRIER), new SqlParameter("@REPORTED", inInfo.REPORTED), new SqlParameter("@WEIGHT_UNIT", inInfo.WEIGHT_UNIT), new SqlParameter("@WEIGHT", inInfo.WEIGHT), new SqlParameter("@WAREHOUSE", inInfo.WAREHOUSE), new SqlParameter("@TRACKING_ID", inInfo.TRACKING_ID), new SqlParameter("@UPDATE_DATE", inInfo.UPDATE_DATE) };
                SqlHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, "[up_SHIP_BOX_Add]", boxParameters);
                // Every line insert runs on the same transaction, so a failure on the fifth line
                // also undoes the box row and the four lines before it. An empty list inserts no
                // lines and sends 0 as @BOXES.
                foreach (SHIP_BOX_LINEInfo linfo in inlInfos)
                {
                    SqlParameter[] lineParameters = new SqlParameter[] { new SqlParameter("@WORK_ORDER_ID", linfo.WORK_ORDER_ID), new SqlParameter("@BOX_ID", linfo.BOX_ID), new SqlParameter("@BOX_LINE_ID", linfo.BOX_LINE_ID), new SqlParameter("@SKU", linfo.SKU), new SqlParameter("@SOLD_PRICE", linfo.SOLD_PRICE), new SqlParameter("@DISCOUNT", linfo.DISCOUNT), new SqlParameter("@QUANTITY", linfo.QUANTITY), new SqlParameter("@UNIT", linfo.UNIT), new SqlParameter("@UPC_CODE", linfo.UPC_CODE) };
                    SqlHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, "[up_SHIP_BOX_LINE_Add]", lineParameters);
                }
                SqlParameter[] invoiceParameters = new SqlParameter[] { new SqlParameter("@INVOICE_ID", invoiceID), new SqlParameter("@BOXES", inlInfos.Count) };
                SqlHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, "[up_INVOICE_Update_Box]", invoiceParameters);
                // Commit happens only after the invoice update, so true means the box, its lines
                // and the invoice count are all in place.
                tran.Commit();
                return true;
            }
            catch (Exception exception)
            {
                string message = exception.Message;
                // The message is HTML-encoded and written into the current HTTP response before
                // the rollback, so this path needs a current HTTP context. Callers only see false.
                HttpContext.Current.Response.Write(HttpUtility.HtmlEncode(message));
                if (tran != null)
                {
                    tran.Rollback();
                }
                return false;
            }
            finally
            {
                // Close is called only on an open connection. Dispose follows whenever a
                // connection object was created, including when Open itself threw.
                if ((connection != null) && (connection.State == ConnectionState.Open))
                {
                    connection.Close();
                }
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads every line of one box of one work order, in the order the stored procedure returns
        /// them. Numeric columns go through ToString and Convert, so a NULL there becomes an empty
        /// string and Convert throws FormatException. Text columns turn NULL into an empty string.
        /// No rows give an empty list, never null.
        /// </summary>
        public IList<SHIP_BOX_LINEInfo> GetShipBoxLineList(string boxID, string workOrderID)
        {
            IList<SHIP_BOX_LINEInfo> list = new List<SHIP_BOX_LINEInfo>();
            SqlParameter[] parameterArray = new SqlParameter[] { new SqlParameter("@BOX_ID", boxID), new SqlParameter("@WORK_ORDER_ID", workOrderID) };
            using (SqlDataReader reader = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_SHIP_BOX_LINE_GetByBoxIDAndWorkOrderID]", parameterArray))
            {
                while (reader.Read())
                {
                    SHIP_BOX_LINEInfo item = new SHIP_BOX_LINEInfo();
                    item.WORK_ORDER_ID = Convert.ToInt32(reader["WORK_ORDER_ID"].ToString().Trim());
                    item.BOX_ID = reader["BOX_ID"].ToString().Trim();
                    item.BOX_LINE_ID = Convert.ToInt32(reader["BOX_LINE_ID"].ToString().Trim());
                    item.DISCOUNT = Convert.ToDouble(reader["DISCOUNT"].ToString().Trim());
                    item.QUANTITY = Convert.ToInt32(reader["QUANTITY"].ToString().Trim());
                    item.SKU = reader["SKU"].ToString().Trim();
                    item.SOLD_PRICE = Convert.ToDouble(reader["SOLD_PRICE"].ToString().Trim());
                    item.UNIT = reader["UNIT"].ToString().Trim();
                    item.UPC_CODE = reader["UPC_CODE"].ToString().Trim();
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Returns the first row only, or null when the procedure returns none, so callers must
        /// check for null. The arguments come work order first, then box, which is the reverse of
        /// GetShipBoxLineList.
        /// </summary>
        public SHIP_BOXInfo GetAShipBox(string workOrderId, string boxID)
        {
            SHIP_BOXInfo info = null;
            SqlParameter[] parameterArray = new SqlParameter[] { new SqlParameter("@WORK_ORDER_ID", workOrderId), new SqlParameter("@BOX_ID", boxID) };
            using (SqlDataReader reader = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_SHIP_BOX_GetOne]", parameterArray))
            {
                if (reader.Read())
                {
                    info = new SHIP_BOXInfo();
                    info.BOX_ID = reader["BOX_ID"].ToString().Trim();
                    info.CARRIER = reader["CARRIER"].ToString().Trim();
                    info.FREIGHT = Convert.ToDouble(reader["FREIGHT"].ToString().Trim());
                    info.INVOICED = reader["INVOICED"].ToString().Trim();
                    info.REPORTED = reader["REPORTED"].ToString().Trim();
                    info.SHIPPED = reader["SHIPPED"].ToString().Trim();
                    info.TRACKING_ID = reader["TRACKING_ID"].ToString().Trim();
                    info.UPDATE_DATE = Convert.ToDateTime(reader["UPDATE_DATE"].ToString().Trim());
                    info.WAREHOUSE = reader["WAREHOUSE"].ToString().Trim();
                    info.WEIGHT = reader["WEIGHT"].ToString().Trim();
                    info.WEIGHT_UNIT = reader["WEIGHT_UNIT"].ToString().Trim();
                    info.WORK_ORDER_ID = Convert.ToInt32(reader["WORK_ORDER_ID"].ToString().Trim());
                }
            }
            return info;
        }

        /// <summary>
        /// Returns the procedure's raw DataSet. GetShipBoxListByWorkOrderID maps its first table
        /// into objects.
        /// </summary>
        public DataSet GetShipBoxByWorkOrderID(int WorkOrder)
        {
            SqlParameter[] parameterArray = new SqlParameter[] { new SqlParameter("@WORK_ORDER_ID", WorkOrder) };
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "up_SHIP_BOX_GetByWorkOrderID", parameterArray);
        }

        public IList<SHIP_BOXInfo> GetShipBoxListByWorkOrderID(int WorkOrderID)
        {
            DataSet shipBoxes = this.GetShipBoxByWorkOrderID(WorkOrderID);
            IList<SHIP_BOXInfo> list = new List<SHIP_BOXInfo>();
            // A null DataSet, a DataSet with no tables and an empty first table all give an empty
            // list. Only the first table is read.
            if (((shipBoxes != null) && (shipBoxes.Tables.Count > 0)) && (shipBoxes.Tables[0].Rows.Count > 0))
            {
                for (int i = 0; i < shipBoxes.Tables[0].Rows.Count; i++)
                {
                    DataRow row = shipBoxes.Tables[0].Rows[i];
                    SHIP_BOXInfo item = new SHIP_BOXInfo();
                    item.BOX_ID = row["BOX_ID"].ToString().Trim();
                    item.CARRIER = row["CARRIER"].ToString().Trim();
                    item.FREIGHT = Convert.ToDouble(row["FREIGHT"].ToString().Trim());
                    item.INVOICED = row["INVOICED"].ToString().Trim();
                    item.REPORTED = row["REPORTED"].ToString().Trim();
                    item.SHIPPED = row["SHIPPED"].ToString().Trim();
                    item.TRACKING_ID = row["TRACKING_ID"].ToString().Trim();
                    item.UPDATE_DATE = Convert.ToDateTime(row["UPDATE_DATE"].ToString().Trim());
                    item.WAREHOUSE = row["WAREHOUSE"].ToString().Trim();
                    item.WEIGHT = row["WEIGHT"].ToString().Trim();
                    item.WEIGHT_UNIT = row["WEIGHT_UNIT"].ToString().Trim();
                    item.WORK_ORDER_ID = Convert.ToInt32(row["WORK_ORDER_ID"].ToString().Trim());
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Passes the order ID to the stored procedure and returns its DataSet unchanged. Which
        /// boxes count as not yet invoiced is decided inside the procedure.
        /// </summary>
        public DataSet GetShipBoxByOrderIDNotToInvoice(int orderID)
        {
            SqlParameter[] parameterArray = new SqlParameter[] { new SqlParameter("@ORDER_ID", orderID) };
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_SHIP_BOX_GetByOrderIDNotToInvoice]", parameterArray);
        }

        /// <summary>
        /// Builds box objects in memory for a work order and inserts nothing; Add stores them
        /// separately. Each box's capacity comes from boxQuantities and is used up size column by
        /// size column, so boxes fill in row order and then size order. Example: a total of 7
        /// splits into {4, 3}. If one row holds 5 in its first size column and 2 in its second, box
        /// A takes 4 of the first, and box B takes the remaining 1 and then the 2.
        /// </summary>
        public IList<SHIP_BOXInfo> GenShipBox(WORK_ORDERInfo wInfo)
        {
            OrderLine line = new OrderLine();
            IList<SHIP_BOXInfo> list = new List<SHIP_BOXInfo>();
            int totalQuantity = 0;
            // The total comes from the QUANTITY column, while packing draws from the 16 size
            // columns starting at index 3. If the two disagree, boxes end up with spare capacity
            // or some sizes stay unpacked.
            DataTable workOrderLines = new WorkTickets().GetWorkOrderLinesByWorkOrderID(wInfo.WORK_ORDER_ID).Tables[0];
            for (int i = 0; i < workOrderLines.Rows.Count; i++)
            {
                // int.Parse throws on a NULL or blank QUANTITY, because a DB null's ToString is
                // empty.
                totalQuantity += int.Parse(workOrderLines.Rows[i]["QUANTITY"].ToString());
            }
            int[] boxQuantities = new int[0];
            // Only an exact, case-sensitive MASTER puts the whole total into one box. Any other
            // value falls through to SetItemLeft, because boxQuantities is still empty.
            if (wInfo.PACKING == "MASTER")
            {
                boxQuantities = new int[] { totalQuantity };
            }
            if (boxQuantities.Length == 0)
            {
                this.SetItemLeft(totalQuantity, out boxQuantities);
            }
            int sizeQuantity = 0;
            int boxLineID = 0;
            for (int j = 0; j < boxQuantities.Length; j++)
            {
                // Each box starts from the work order's defaults. Boxes after the second are all
                // named C by GetBoxNameByNo.
                SHIP_BOXInfo info = this.SetShipBoxByWorkOrder(wInfo);
                info.BOX_ID = this.GetBoxNameByNo(j);
                for (int k = 0; k < workOrderLines.Rows.Count; k++)
                {
                    for (int n = 0; n < 16; n++)
                    {
                        // Size columns are read by position (n + 3), so the table's column order
                        // matters: index 3 is the first size and index 18 the last.
                        sizeQuantity = int.Parse(workOrderLines.Rows[k][n + 3].ToString().Trim());
                        int packed = Math.Min(sizeQuantity, boxQuantities[j]);
                        boxQuantities[j] -= packed;
                        // Writing the remainder back into the DataTable is what carries leftover
                        // pieces on to the next box. The table is changed only in memory.
                        workOrderLines.Rows[k][n + 3] = sizeQuantity - packed;
                        if (packed != 0)
                        {
                            SHIP_BOX_LINEInfo item = new SHIP_BOX_LINEInfo();
                            item.BOX_ID = this.GetBoxNameByNo(j);
                            boxLineID++;
                            item.BOX_LINE_ID = boxLineID;
                            item.QUANTITY = packed;
                            string sku = workOrderLines.Rows[k]["SKU"].ToString().Trim();
                            item.SKU = sku;
                            string size = Size.EnSize(n);
                            item.UPC_CODE = new Size().GetUPCCode(sku, size);
                            item.UNIT = "EACH";
                            item.WORK_ORDER_ID = int.Parse(workOrderLines.Rows[k]["WORK_ORDER_ID"].ToString().Trim());
                            // The order line is looked up again for every packed size, and its
                            // sold price and discount are copied onto each box line.
                            line.GetAnOrderLine(wInfo.ORDER_ID, Convert.ToInt32(workOrderLines.Rows[k]["ORDER_LINE_ID"]));
                            item.SOLD_PRICE = line.orderline.SOLD_PRICE;
                            item.DISCOUNT = line.orderline.DISCOUNT;
                            info.Lines.Add(item);
                        }
                        // This break leaves only the size loop. Later rows are still visited but
                        // pack nothing, because Math.Min against a zero capacity gives 0.
                        if (boxQuantities[j] == 0)
                        {
                            break;
                        }
                    }
                }
                // GetBoxWeight sets WEIGHT and WEIGHT_UNIT on info and issues an UPDATE for any
                // SHIP_BOX row with this work order and box ID. Its returned number is not used
                // here.
                this.GetBoxWeight(info);
                list.Add(info);
            }
            return list;
        }

        /// <summary>
        /// GenSql fills parameters as it builds the text, and the same list is then passed with
        /// that text, so every placeholder has a matching parameter.
        /// </summary>
        public DataSet GetShipBoxByConditions(string BoxID, string TrackIDFrom, string TrackIDTo, string WorkOrderFrom, string WorkOrderTo)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string cmdText = this.GenSql(BoxID, TrackIDFrom, TrackIDTo, WorkOrderFrom, WorkOrderTo, parameters);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, cmdText, parameters.ToArray());
        }

        /// <summary>
        /// Updates the box header keyed by the WorkOrderID and boxID arguments, deletes every line
        /// of that box, then inserts the given lines, all in one transaction. The inserted lines
        /// use their own WORK_ORDER_ID and BOX_ID rather than the arguments, so a line naming
        /// another box is stored under that box. An empty list leaves the box with no lines.
        /// </summary>
        public bool UpdateShipBox(SHIP_BOXInfo box, string WorkOrderID, string boxID, IList<SHIP_BOX_LINEInfo> lines)
        {
            SqlConnection connection = null;
            SqlTransaction tran = null;
            try
            {
                connection = new SqlConnection(Security.ConnectString);
                connection.Open();
                tran = connection.BeginTransaction();
                SqlParameter[] parameterValues = new SqlParameter[] { new SqlParameter("@WORK_ORDER_ID", WorkOrderID), new SqlParameter("@BOX_ID", boxID), new SqlParameter("@FREIGHT", box.FREIGHT), new SqlParameter("@CARRIER", box.CARRIER), new SqlParameter("@SHIPPED", box.SHIPPED), new SqlParameter("@INVOICED", box.INVOICED), new SqlParameter("@REPORTED", box.REPORTED), new SqlParameter("@WEIGHT_UNIT", box.WEIGHT_UNIT), new SqlParameter("@WEIGHT", box.WEIGHT), new SqlParameter("@WAREHOUSE", box.WAREHOUSE), new SqlParameter("@TRACKING_ID", box.TRACKING_ID), new SqlParameter("@UPDATE_DATE", box.UPDATE_DATE) };
                SqlHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, "[up_SHIP_BOX_Update]", parameterValues);
                // Deleting first makes the passed list the complete set of lines for this box,
                // rather than an addition to the old ones.
                string cmdText = "delete from SHIP_BOX_LINE WHERE WORK_ORDER_ID=@WORK_ORDER_ID AND BOX_ID =@BOX_ID";
                SqlHelper.ExecuteNonQuery(tran, CommandType.Text, cmdText, new SqlParameter("@WORK_ORDER_ID", WorkOrderID), new SqlParameter("@BOX_ID", boxID ?? ""));
                foreach (SHIP_BOX_LINEInfo info in lines)
                {
                    // Parameter names here have no @ prefix.
                    parameterValues = new SqlParameter[] { new SqlParameter("WORK_ORDER_ID", info.WORK_ORDER_ID), new SqlParameter("BOX_ID", info.BOX_ID), new SqlParameter("BOX_LINE_ID", info.BOX_LINE_ID), new SqlParameter("SKU", info.SKU), new SqlParameter("SOLD_PRICE", info.SOLD_PRICE), new SqlParameter("DISCOUNT", info.DISCOUNT), new SqlParameter("QUANTITY", info.QUANTITY), new SqlParameter("UNIT", info.UNIT), new SqlParameter("UPC_CODE", info.UPC_CODE) };
                    SqlHelper.ExecuteNonQuery(tran, CommandType.StoredProcedure, "[up_SHIP_BOX_LINE_Add]", parameterValues);
                }
                tran.Commit();
                return true;
            }
            catch (Exception exception)
            {
                // The error text is written into the current HTTP response after the rollback;
                // the caller sees false.
                string message = exception.Message;
                if (tran != null)
                {
                    tran.Rollback();
                }
                HttpContext.Current.Response.Write(HttpUtility.HtmlEncode(message));
                return false;
            }
            finally
            {
                if ((connection != null) && (connection.State == ConnectionState.Open))
                {
                    connection.Close();
                }
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any work order of the order has a box row, running one query per
        /// work order. An order with no work orders, or whose work orders have no boxes, gives
        /// false.
        /// </summary>
        public static bool IsHasOrderID(int orderID)
        {
            WorkTickets tickets = new WorkTickets();
            DataSet workOrders = tickets.GetWorkOrderByOrderID(orderID);
            if (((workOrders != null) && (workOrders.Tables.Count > 0)) && (workOrders.Tables[0].Rows.Count > 0))
            {
                foreach (DataRow row in workOrders.Tables[0].Rows)
                {
                    SqlParameter[] parameterArray = new SqlParameter[] { new SqlParameter("@WORK_ORDER_ID", Convert.ToInt32(row["WORK_ORDER_ID"].ToString().Trim())) };
                    // ExecuteScalar returns null when the procedure returns no rows, and only that
                    // case counts as no box. A NULL in the first column comes back as DBNull and
                    // counts as a box.
                    object obj = SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.StoredProcedure, "[up_SHIP_BOX_GetByWorkOrderID]", parameterArray);
                    if (obj != null)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns all columns of the boxes of every work order whose INVOICE_ID equals the given
        /// int. The int is written into the SQL text as digits.
        /// </summary>
        public DataSet GetShipBoxByInvoice(int InvoiceID)
        {
            string cmdText = "Select * from SHIP_BOX where WORK_ORDER_ID in (select  WORK_ORDER_ID from WORK_ORDER where WORK_ORDER.INVOICE_ID=" + InvoiceID + ")";
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, cmdText);
        }

        private string GenSql(string BoxID, string TrackIDFrom, string TrackIDTo, string WorkOrderFrom, string WorkOrderTo, List<SqlParameter> parameters)
        {
            string sql = "SELECT * FROM SHIP_BOX WHERE 1=1";
            if (!string.IsNullOrEmpty(BoxID.Trim()))
            {
                sql = sql + " AND BOX_ID =@BOX_ID";
                parameters.Add(new SqlParameter("@BOX_ID", BoxID));
            }
            if (!string.IsNullOrEmpty(TrackIDFrom.Trim()))
            {
                sql = sql + " AND TRACKING_ID >=@TRACKING_ID_FROM";
                parameters.Add(new SqlParameter("@TRACKING_ID_FROM", TrackIDFrom));
            }
            if (!string.IsNullOrEmpty(TrackIDTo.Trim()))
            {
                sql = sql + " AND TRACKING_ID <=@TRACKING_ID_TO";
                parameters.Add(new SqlParameter("@TRACKING_ID_TO", TrackIDTo));
            }
            if (!string.IsNullOrEmpty(WorkOrderFrom.Trim()))
            {
                sql = sql + " AND WORK_ORDER_ID >=@WORK_ORDER_ID_FROM";
                parameters.Add(new SqlParameter("@WORK_ORDER_ID_FROM", WorkOrderFrom));
            }
            if (!string.IsNullOrEmpty(WorkOrderTo.Trim()))
            {
                sql = sql + " AND WORK_ORDER_ID <=@WORK_ORDER_ID_TO";
                parameters.Add(new SqlParameter("@WORK_ORDER_ID_TO", WorkOrderTo));
            }
            return sql;
        }

        /// <summary>
        /// Maps a total piece count to per-box capacities for non-MASTER packing. Every listed
        /// split sums to its count; for example, 10 gives {4, 3, 3}. Counts not listed fall to a
        /// single box holding the whole count, so 13 gives {13}. These include 0, 1, 3, 4,
        /// negatives and anything above 12.
        /// </summary>
        private void SetItemLeft(int productCount, out int[] itemLeft)
        {
            switch (productCount)
            {
                case 2:
                    itemLeft = new int[] { 1, 1 };
                    return;

                case 5:
                    itemLeft = new int[] { 4, 1 };
                    return;

                case 6:
                    itemLeft = new int[] { 3, 3 };
                    return;

                case 7:
                    itemLeft = new int[] { 4, 3 };
                    return;

                case 8:
                    itemLeft = new int[] { 4, 4 };
                    return;

                case 9:
                    itemLeft = new int[] { 4, 4, 1 };
                    return;

                case 10:
                    itemLeft = new int[] { 4, 3, 3 };
                    return;

                case 11:
                    itemLeft = new int[] { 4, 4, 3 };
                    return;

                case 12:
                    itemLeft = new int[] { 4, 4, 4 };
                    return;
            }
            // A count of 0 gives {0}, so GenShipBox makes one box named A with no lines.
            itemLeft = new int[] { productCount };
        }

        /// <summary>
        /// Index 0 is A, index 1 is B, and every other index, negatives included, is C. SetItemLeft
        /// returns at most three capacities, so in GenShipBox C is the third box.
        /// </summary>
        private string GetBoxNameByNo(int BoxNo)
        {
            string boxName = "";
            switch (BoxNo)
            {
                case 0:
                    return "A";

                case 1:
                    return "B";

                default:
                    boxName = "C";
                    break;
            }
            return boxName;
        }

        /// <summary>
        /// Builds an unsaved box with an empty line list, zero freight, blank tracking, weight and
        /// warehouse, and today's date without a time. The WEIGHT_UNIT of "EACH" is replaced with
        /// "lb." once GenShipBox calls GetBoxWeight.
        /// </summary>
        private SHIP_BOXInfo SetShipBoxByWorkOrder(WORK_ORDERInfo wInfo)
        {
            return new SHIP_BOXInfo { 
                Lines = new List<SHIP_BOX_LINEInfo>(),
                CARRIER = wInfo.CARRIER,
                FREIGHT = 0.0,
                REPORTED = SecurityHelper.GetPeriod(),
                TRACKING_ID = "",
                UPDATE_DATE = DateTime.Today,
                WAREHOUSE = "",
                WEIGHT = "",
                WEIGHT_UNIT = "EACH",
                WORK_ORDER_ID = wInfo.WORK_ORDER_ID
            };
        }

        /// <summary>
        /// Returns the procedure's scalar as an int, or 0 when it returns no rows. A DB NULL
        /// arrives as DBNull, whose empty text makes Convert.ToInt32 throw.
        /// </summary>
        public int SumShipBox(string workOrderID)
        {
            SqlParameter[] parameterArray = new SqlParameter[] { new SqlParameter("@WORK_ORDER_ID", workOrderID) };
            object sum = SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.StoredProcedure, "[up_SHIP_BOX_SumShipBoxByWorkOrderID]", parameterArray);
            if (sum != null)
            {
                return Convert.ToInt32(sum.ToString());
            }
            return 0;
        }

        /// <summary>
        /// Sets the tracking number and freight of one box and returns the number of rows changed,
        /// so 0 means no box matched the work order and box ID. A null tracking number or box ID is
        /// sent as an empty string.
        /// </summary>
        public int SetBoxFreightAndTrackingNumber(double freight, string trackingNumber, SHIP_BOXInfo box)
        {
            string cmdText = "update SHIP_BOX set TRACKING_ID =@TRACKING_ID , FREIGHT=@FREIGHT ,UPDATE_DATE =@UPDATE_DATE Where WORK_ORDER_ID=@WORK_ORDER_ID and BOX_ID=@BOX_ID";
            // The date is sent as a date, not as text, so no culture's date order applies.
            SqlParameter[] parameterArray = new SqlParameter[] { new SqlParameter("@TRACKING_ID", trackingNumber ?? ""), new SqlParameter("@FREIGHT", freight), new SqlParameter("@UPDATE_DATE", DateTime.Today), new SqlParameter("@WORK_ORDER_ID", box.WORK_ORDER_ID), new SqlParameter("@BOX_ID", box.BOX_ID ?? "") };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, cmdText, parameterArray);
        }

        /// <summary>
        /// Writes only the WEIGHT text and returns rows changed. The WEIGHT_UNIT set on the object
        /// is not stored by this update.
        /// </summary>
        public int UpdateBoxWeight(SHIP_BOXInfo box)
        {
            string cmdText = "Update SHIP_BOX set WEIGHT =@WEIGHT Where WORK_ORDER_ID=@WORK_ORDER_ID and BOX_ID=@BOX_ID";
            SqlParameter[] parameterArray = new SqlParameter[] { new SqlParameter("@WEIGHT", box.WEIGHT), new SqlParameter("@WORK_ORDER_ID", box.WORK_ORDER_ID), new SqlParameter("@BOX_ID", box.BOX_ID ?? "") };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, cmdText, parameterArray);
        }

        /// <summary>
        /// Picks a weight in pounds from the work order's packing and total quantity, not from the
        /// pieces in this box. For non-MASTER splits, the box letter separates boxes that share one
        /// total. This matches SetItemLeft: a total of 9 splits {4, 4, 1}, so A and B get 15 and C
        /// gets 3; a total of 5 splits {4, 1}, so A gets 15 and B gets 3. Totals above 12 or below
        /// 1 leave 0.
        /// </summary>
        public double GetBoxWeight(SHIP_BOXInfo box)
        {
            double weight = 0.0;
            string weightUnit = "lb.";
            int quantity = 0;
            WorkTickets tickets = new WorkTickets();
            WORK_ORDERInfo workOrder = tickets.GetAnWorkOrder(box.WORK_ORDER_ID);
            string packing = workOrder.PACKING.Trim();
            quantity = tickets.CalculateWorkOrderQuantity(workOrder.WORK_ORDER_ID);
            workOrder = null;
            if (packing == "MASTER")
            {
                if (quantity == 1)
                {
                    weight = 3.0;
                }
                if ((quantity == 2) || (quantity == 3))
                {
                    weight = 4.0;
                }
                if ((quantity >= 4) && (quantity <= 6))
                {
                    weight = 10.0;
                }
                if ((quantity >= 7) && (quantity <= 12))
                {
                    weight = 15.0;
                }
            }
            else
            {
                // These are separate ifs, but their ranges do not overlap, so at most one of them
                // sets the weight.
                if ((quantity <= 12) && (quantity >= 10))
                {
                    weight = 15.0;
                }
                if (quantity == 9)
                {
                    switch (box.BOX_ID)
                    {
                        case "A":
                        case "B":
                            weight = 15.0;
                            break;

                        case "C":
                            weight = 3.0;
                            break;
                    }
                }
                if ((quantity >= 6) && (quantity <= 8))
                {
                    weight = 15.0;
                }
                if (quantity == 5)
                {
                    switch (box.BOX_ID)
                    {
                        case "A":
                            weight = 15.0;
                            break;

                        case "B":
                            weight = 3.0;
                            break;
                    }
                }
                if ((quantity == 3) || (quantity == 4))
                {
                    weight = 15.0;
                }
                if (quantity == 2)
                {
                    weight = 3.0;
                }
                if (quantity == 1)
                {
                    weight = 3.0;
                }
            }
            // weight.ToString gives "3", "4", "10", "15" or "0" for these values. These are the
            // exact strings GetBoxDemention switches on.
            box.WEIGHT_UNIT = weightUnit;
            box.WEIGHT = weight.ToString();
            this.UpdateBoxWeight(box);
            return weight;
        }

        /// <summary>
        /// Sets length, width and height from the box's stored WEIGHT string and from the carrier
        /// preferred by the order's company, not from box.CARRIER. A weight string other than "3",
        /// "4", "10" or "15", such as "0" or "15.0", leaves L, W and H as the caller passed them.
        /// </summary>
        public void GetBoxDemention(SHIP_BOXInfo box, ref double L, ref double W, ref double H)
        {
            string carrier = "";
            string body = "";
            Customer customer = new Customer();
            WorkTickets tickets = new WorkTickets();
            Product product = new Product();
            // Loads the work order, then its order, then the company, then that company's
            // preferred carrier, with each lookup supplying the keys for the next.
            WORK_ORDERInfo workOrder = tickets.GetAnWorkOrder(box.WORK_ORDER_ID);
            Order order = new Order();
            ORDERSInfo orderInfo = order.GetAnOrder(workOrder.ORDER_ID);
            COMPANYInfo company = customer.GetACompany(orderInfo.COMPANY_ID, orderInfo.SUB_ID);
            PREFER_CARRIERInfo preferredCarrier = new Carrier().GetPrefferedCarrier(company.COMPANY_ID, company.SUB_ID);
            string sku = "";
            IList<WORK_ORDER_LINEInfo> workOrderLines = tickets.GetWorkOrderLineList(workOrder.WORK_ORDER_ID);
            // Only the first work-order line's product BODY is used. With no lines, body stays
            // empty and the non-STRAW sizes apply.
            if (workOrderLines.Count > 0)
            {
                sku = workOrderLines[0].SKU;
                product.GetAProduct(sku);
                body = product.product.BODY;
            }
            // The carrier must equal FEDEX exactly after trimming. Any other value, including a
            // different letter case, uses the second table.
            carrier = preferredCarrier.CARRIER.Trim();
            if (carrier == "FEDEX")
            {
                switch (box.WEIGHT.Trim())
                {
                    case "3":
                        L = 17.0;
                        W = 9.0;
                        H = 18.0;
                        return;

                    case "4":
                        L = 18.0;
                        W = 16.0;
                        H = 12.0;
                        return;

                    case "10":
                        L = 19.0;
                        W = 15.0;
                        H = 21.0;
                        return;

                    // For FEDEX only, a STRAW body lowers the height from 21 to 20.
                    case "15":
                        if (body != "STRAW")
                        {
                            L = 31.0;
                            W = 18.0;
                            H = 21.0;
                            return;
                        }
                        L = 31.0;
                        W = 18.0;
                        H = 20.0;
                        return;
                }
            }
            else
            {
                switch (box.WEIGHT.Trim())
                {
                    case "3":
                        L = 16.75;
                        W = 9.0;
                        H = 18.0;
                        return;

                    case "4":
                        L = 18.25;
                        W = 15.5;
                        H = 12.0;
                        return;

                    case "10":
                        L = 18.5;
                        W = 15.0;
                        H = 20.5;
                        return;

                    case "15":
                        L = 30.5;
                        W = 18.25;
                        H = 20.5;
                        return;
                }
            }
        }

        /// <summary>
        /// Marks one box shipped with the literal 'Y' and returns the number of rows changed. A
        /// null BoxID is sent as an empty string.
        /// </summary>
        public int SetShipBoxShipped(int WorkOrderID, string BoxID)
        {
            string cmdText = "update SHIP_BOX set SHIPPED='Y' where Work_order_id=@WORK_ORDER_ID and Box_id=@BOX_ID";
            SqlParameter[] parameterArray = new SqlParameter[] { new SqlParameter("@WORK_ORDER_ID", WorkOrderID), new SqlParameter("@BOX_ID", BoxID ?? "") };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, cmdText, parameterArray);
        }

        /// <summary>
        /// A null or empty workOrderID adds no filter, so every box is listed.
        /// </summary>
        public System.Data.DataSet GetShipBoxContentList(string workOrderID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string cmdText = this.GenSqlForGetShipBoxContentList(workOrderID, parameters);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, cmdText, parameters.ToArray());
        }

        /// <summary>
        /// Unlike GenSql, this checks workOrderID without trimming, so a value of only spaces still
        /// adds the work-order filter.
        /// </summary>
        private string GenSqlForGetShipBoxContentList(string workOrderID, List<SqlParameter> parameters)
        {
            string selectString = "select WORK_ORDER_ID,BOX_ID,FREIGHT,CARRIER,SHIPPED,INVOICED,REPORTED,WEIGHT_UNIT,WEIGHT,WAREHOUSE,TRACKING_ID from SHIP_BOX p ";
            string conditionString = " where 1=1 ";
            if (!string.IsNullOrEmpty(workOrderID))
            {
                conditionString = conditionString + " and p.WORK_ORDER_ID=@WORK_ORDER_ID";
                parameters.Add(new SqlParameter("@WORK_ORDER_ID", workOrderID));
            }
            return (selectString + conditionString);
        }
    }
}
