/*
 * Reads all rows of the Test table into a DataSet over the connection string named in config. It
 * also turns one stored order line into work order lines for a new work order ID, by loading the
 * line with OrderLine and handing it to WorkTickets.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Rallato.OBROTIX.Model;


namespace Rallato.OBROTIX.BLL
{
    public class Class1
    {

        public DataSet GetDataSet()
        {
            string strSql = "select * from Test";
            SqlConnection conn = new SqlConnection();
            // Throws NullReferenceException if the OBROTIXConnectionString entry is missing from
            // config.
            conn.ConnectionString = ConfigurationManager.ConnectionStrings["OBROTIXConnectionString"].ConnectionString;
            SqlDataAdapter da = new SqlDataAdapter(strSql, conn);
            DataSet ds = new DataSet();
            da.Fill(ds);
            return ds;
        }


        public IList<WORK_ORDER_LINEInfo> GetWorkOrderLineByOrderLine(int OrderID, int OrderLineID, int newWorkOrderID)
        {
            OrderLine ol = new OrderLine();
            // This fills ol.orderline, which the next line reads, so it has to run first.
            ol.GetAnOrderLine(OrderID, OrderLineID);
            return new WorkTickets().GetWorkOrderLineByOrderLine(ol.orderline, newWorkOrderID);
        }

        private string genWKTicketID()
        {
            return "";
        }
    }
}
