using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;
using System.Reflection;


namespace Rallato.OBROTIX.BLL
{
    public class Class1
    {

        public DataSet GetDataSet()
        {
            // Uses the fixed configured connection string, not the per-user session string that
            // the other BLL classes use.
            string strSql = "select * from Test";
            SqlConnection conn = new SqlConnection();
            // Throws NullReferenceException if the OBROTIXConnectionString entry is missing from
            // config.
            conn.ConnectionString = ConfigurationManager.ConnectionStrings["OBROTIXConnectionString"].ConnectionString;
            SqlDataAdapter da = new SqlDataAdapter(strSql, conn);
            DataSet ds = new DataSet();
            // Fill opens and closes the connection itself when it starts out closed.
            da.Fill(ds);
            return ds;
        }


        public IList<WORK_ORDER_LINEInfo> GetWorkOrderLineByOrderLine(int OrderID, int OrderLineID, int newWorkOrderID)
        {
            IList<WORK_ORDER_LINEInfo> listWorkOrderLine = new List<WORK_ORDER_LINEInfo>();

            OrderLine ol = new OrderLine();
            ol.GetAnOrderLine(OrderID, OrderLineID);
            ORDER_LINEInfo olInfo = ol.orderline;

            // A quantity of 12 or less becomes a single work-order line covering sequence numbers
            // 1 through QUANTITY.
            if (olInfo.QUANTITY <= 12)
            {
                WORK_ORDER_LINEInfo wolInfo = new WORK_ORDER_LINEInfo();
                SetWorkOrderLineByOrderLine(wolInfo, olInfo, 1, olInfo.QUANTITY); 
                listWorkOrderLine.Add(wolInfo);
            }
            else
            {
                WORK_ORDER_LINEInfo wolInfo = new WORK_ORDER_LINEInfo();
                // Integer division gives the number of full blocks of 12, for example 30 / 12 = 2;
                // the remainder is covered by the call after the loop.
                int WKCount = olInfo.QUANTITY / 12;
                int i = 0;
                for (; i < WKCount; i++)
                {
                    SetWorkOrderLineByOrderLine(wolInfo, olInfo, 12 * (i - 1) + 1, 12 * i);
                    listWorkOrderLine.Add(wolInfo);
                }
                SetWorkOrderLineByOrderLine(wolInfo, olInfo, 12 * (i - 1) + 1, olInfo.QUANTITY);
                listWorkOrderLine.Add(wolInfo);
            }
            return listWorkOrderLine;
        }

        /// <summary>
        /// 通过起止序号来设置Work_Ticket_Line信息
        /// </summary>
        /// <param name="wolInfo"></param>
        /// <param name="olInfo"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        private void SetWorkOrderLineByOrderLine(WORK_ORDER_LINEInfo wolInfo,ORDER_LINEInfo olInfo, int start, int end)
        {
            int SizeNameNo1=0,SizeNo1=0;
            int SizeNameNo2 = 0, SizeNo2 = 0;

            TransNoToSizeNo(start, olInfo, ref SizeNameNo1, ref SizeNo1);
            TransNoToSizeNo(end, olInfo, ref SizeNameNo2, ref SizeNo2);

            CopyToWorkOrderLineFromOrderLine(olInfo, wolInfo,SizeNameNo1,SizeNo1,SizeNameNo2,SizeNo2);

        }

        /// <summary>
        /// 复制OrderLine数据到WorkOrderLine
        /// </summary>
        /// <param name="olInfo"></param>
        /// <param name="wolInfo"></param>
        /// <param name="starSizeNameNo"></param>
        /// <param name="startSizeNo"></param>
        /// <param name="endSizeNameNo"></param>
        /// <param name="endSizeNo"></param>
        private void CopyToWorkOrderLineFromOrderLine(ORDER_LINEInfo olInfo, WORK_ORDER_LINEInfo wolInfo, int starSizeNameNo, int startSizeNo,
            int endSizeNameNo, int endSizeNo)
        {
            // The first size slot gets its own count less the start offset plus one; slots
            // strictly between the start and end slots are copied whole; the end slot is not
            // written here.
            int size0 = GetPropertyValueByName(starSizeNameNo, olInfo)-startSizeNo + 1;
            SetWorkTicketValue(starSizeNameNo, size0, wolInfo);

            for (int i = starSizeNameNo + 1; i < endSizeNameNo; i++)
            {
                SetWorkTicketValue(i, GetPropertyValueByName(i, olInfo), wolInfo);
            }
        }

        /// <summary>
        /// 根据尺码Name序号设置属性值SetValue
        /// </summary>
        /// <param name="SizeNameNo"></param>
        /// <param name="SizeValue"></param>
        /// <param name="wolInfo"></param>
        private void SetWorkTicketValue(int SizeNameNo, int SizeValue, WORK_ORDER_LINEInfo wolInfo)
        {
            PropertyInfo[] ps = wolInfo.GetType().GetProperties();
            // This uses the same +3 property offset as GetPropertyValueByName, so slot n of
            // WORK_ORDER_LINEInfo must line up with slot n of ORDER_LINEInfo. Setting a non-int
            // property throws ArgumentException.
            ps[SizeNameNo + 3].SetValue(wolInfo, SizeValue, null);
        }

        /// <summary>
        /// 通过序号设定得到SizeName与Size
        /// </summary>
        /// <param name="No"></param>
        /// <param name="olInfo"></param>
        /// <param name="sizeNameNo"></param>
        /// <param name="SizeNo"></param>
        private void TransNoToSizeNo(int No, ORDER_LINEInfo olInfo,ref int sizeNameNo, ref int SizeNo)
        {
            // Scans the 16 size slots for the first one whose running total before it exceeds No.
            // If none matches, both ref values keep whatever the caller passed in, which is 0 from
            // SetWorkOrderLineByOrderLine.
            for (int i = 0; i < 16; i++)
			{
                if (GetQuatitySizeNameNo(i, olInfo) > No)
                {
                    sizeNameNo = i;
                    SizeNo = GetPropertyValueByName(sizeNameNo, olInfo) - (20 - GetQuatitySizeNameNo(i - 1, olInfo));
                    return;
                }
            }
        }

        /// <summary>
        /// 先找尺码名的序号得到其数量,再根据其传出数量名的数量
        /// </summary>
        /// <param name="SizeNameNo"></param>
        /// <param name="olInfo"></param>
        /// <returns></returns>
        private int GetQuatitySizeNameNo(int SizeNameNo, ORDER_LINEInfo olInfo)
        {
            int Quatity = 0;
            // Sums the slots before SizeNameNo, not including it. With slot counts 3, 5, 4, the
            // value for 2 is 8. For 0 or less, the loop does not run and the result is 0.
            for (int i = 0; i < SizeNameNo; i++)
            {
                Quatity = Quatity + GetPropertyValueByName(i, olInfo);
            }
            return Quatity;

        }

        /// <summary>
        /// 根据属性序号得到olInfo的属性值
        /// </summary>
        /// <param name="SizeNameNo"></param>
        /// <param name="olInfo"></param>
        /// <returns></returns>
        private int GetPropertyValueByName(int SizeNameNo, ORDER_LINEInfo olInfo)
        {
            PropertyInfo[] ps = olInfo.GetType().GetProperties();
            // Size slot n is read from the (n+3)th public property, so the first three properties
            // are skipped. This depends on the order GetProperties returns, which reflection does
            // not promise. The cast throws InvalidCastException unless the property holds a boxed
            // int.
            return (int)ps[SizeNameNo + 3].GetValue(olInfo, null);
        }

        private string genWKTicketID()
        {
            return "";
        }
    }
}
