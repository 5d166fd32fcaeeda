/*
 * Loads, checks and adjusts single order lines, keeping the current line in the public orderline
 * field. GetAnOrderLine fills that field from the ORDER_LINE table or sets it to null.
 * SetLineQuatity and SetQTY_BALANCE then change it only in memory, so a non-null line must be
 * loaded first. IsCanBuy checks a SKU through Product and returns warnings instead of throwing,
 * while GetOrderLines and DelOrderLine query or delete rows directly.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RalroVo.Utility;
using System.Collections.Generic;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;

namespace Rallato.OBROTIX.BLL
{
    public class OrderLine
    {
        /// <summary>
        /// 行项目类(model)
        /// </summary>
        public ORDER_LINEInfo orderline;

        /// <summary>
        /// 获得项目中的每一个订单
        /// </summary>
        /// <param name="OrderID">所属的订单单号</param>
        /// <param name="OrderLineID">该项目的LINE_ID</param>
        public void GetAnOrderLine(int OrderID, int OrderLineID)
        {
            String SQLQuery;
            // Both values are ints, so the query text holds only digits and signs. The ORDER_ID
            // and ORDER_LINE_ID pair selects one line.
            SQLQuery = "SELECT * FROM ORDER_LINE WHERE ORDER_ID=" + OrderID + " AND ORDER_LINE_ID=" + OrderLineID;

            SqlDataReader mydr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, SQLQuery);

            try
            {
                // Only the first row is read. If none comes back, orderline becomes null rather
                // than keeping a previously loaded line.
                if (mydr.Read())
                {
                    orderline = new ORDER_LINEInfo();

                    orderline.COLOR = mydr["Color"].ToString();
                    // A database null converts to an empty string, so a missing completion date is
                    // skipped and COMPLETE_DATE keeps whatever ORDER_LINEInfo starts it with.
                    if (!string.IsNullOrEmpty(mydr["COMPLETE_DATE"].ToString().Trim()))
                        orderline.COMPLETE_DATE = DateTime.Parse(mydr["COMPLETE_DATE"].ToString());
                    orderline.COOL_LOC = mydr["COOL_LOC"].ToString();

                    if (!Convert.IsDBNull(mydr["DISCOUNT"]))
                        orderline.DISCOUNT = double.Parse(mydr["DISCOUNT"].ToString());
                    // The reader yields DBNull, not null, for a null column, so this test passes
                    // for a null column too and a null EDIGE_TRIM is stored as an empty string.
                    if (mydr["EDIGE_TRIM"] != null)
                        orderline.EDIGE_TRIM = mydr["EDIGE_TRIM"].ToString();

                    // Each numeric column is parsed from its string form only when it is not
                    // DBNull. Null columns leave the model's initial value in place.
                    if (!Convert.IsDBNull(mydr["ORDER_ID"]))
                        orderline.ORDER_ID = int.Parse(mydr["ORDER_ID"].ToString());
                    if (!Convert.IsDBNull(mydr["ORDER_LINE_ID"]))
                        orderline.ORDER_LINE_ID = int.Parse(mydr["ORDER_LINE_ID"].ToString());
                    if (!Convert.IsDBNull(mydr["QTY_BALANCE"]))
                        orderline.QTY_BALANCE = int.Parse(mydr["QTY_BALANCE"].ToString());
                    if (!Convert.IsDBNull(mydr["QUANTITY"]))
                        orderline.QUANTITY = int.Parse(mydr["QUANTITY"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE63"]))
                        orderline.SIZE63 = int.Parse(mydr["SIZE63"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE64"]))
                        orderline.SIZE64 = int.Parse(mydr["SIZE64"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE65"]))
                        orderline.SIZE65 = int.Parse(mydr["SIZE65"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE66"]))
                        orderline.SIZE66 = int.Parse(mydr["SIZE66"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE67"]))
                        orderline.SIZE67 = int.Parse(mydr["SIZE67"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE70"]))
                        orderline.SIZE70 = int.Parse(mydr["SIZE70"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE71"]))
                        orderline.SIZE71 = int.Parse(mydr["SIZE71"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE72"]))
                        orderline.SIZE72 = int.Parse(mydr["SIZE72"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE73"]))
                        orderline.SIZE73 = int.Parse(mydr["SIZE73"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE74"]))
                        orderline.SIZE74 = int.Parse(mydr["SIZE74"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE75"]))
                        orderline.SIZE75 = int.Parse(mydr["SIZE75"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZE76"]))
                        orderline.SIZE76 = int.Parse(mydr["SIZE76"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZES"]))
                        orderline.SIZES = int.Parse(mydr["SIZES"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZEM"]))
                        orderline.SIZEM = int.Parse(mydr["SIZEM"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZEL"]))
                        orderline.SIZEL = int.Parse(mydr["SIZEL"].ToString());
                    if (!Convert.IsDBNull(mydr["SIZEXL"]))
                        orderline.SIZEXL = int.Parse(mydr["SIZEXL"].ToString());

                    // SKU and UNIT are copied as text with no null test, so a null column becomes
                    // an empty string.
                    orderline.SKU = mydr["SKU"].ToString();

                    if (!Convert.IsDBNull(mydr["SOLD_PRICE"]))
                        orderline.SOLD_PRICE = double.Parse(mydr["SOLD_PRICE"].ToString());
                    if (!Convert.IsDBNull(mydr["SUBTOTAL"]))
                        orderline.SUBTOTAL = double.Parse(mydr["SUBTOTAL"].ToString());
                    if (!Convert.IsDBNull(mydr["UNIT_PRICE"]))
                        orderline.UNIT_PRICE = double.Parse(mydr["UNIT_PRICE"].ToString());

                    orderline.UNIT = mydr["UNIT"].ToString();

                }
                else
                {
                    orderline = null;
                }
            }
            finally
            {
                // Closing in finally releases the reader even when one of the Parse calls throws.
                mydr.Close();
            }
        }

        /// <summary>
        /// 得到所有OrderLines
        /// </summary>
        /// <param name="OrderID"></param>
        /// <returns></returns>
        public DataSet GetOrderLines(int OrderID)
        {
            String SQLQuery;
            // Returns every column of every line of one order. There is no ORDER BY, so the rows
            // come in whatever order the database produces.
            SQLQuery = "SELECT * FROM ORDER_LINE WHERE ORDER_ID=" + OrderID;

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, SQLQuery);
        }

        /// <summary>
        /// 检查每一个行项目是否现在可以购买
        /// </summary>
        /// <param name="sku"></param>
        /// <param name="orderLineID"></param>
        /// <returns></returns>
        public IList<OrderLineWarn> IsCanBuy(String sku, Int32 orderLineID)
        {
            // The checks run in sequence, and each later one runs only while isCanBuy is still
            // true. The list therefore holds at most one warning, and p.product is never read when
            // it is null.
            bool isCanBuy = true;
            IList<OrderLineWarn> iw = new List<OrderLineWarn>();

            Product p = new Product();
            p.GetAProduct(sku);             //获得在行项目表中的对应产品
            if (p.product != null)
                isCanBuy = true;
            else
            {
                isCanBuy = false;
                iw.Add(new OrderLineWarn(orderLineID, "The Product does not exist!"));
            }
            
            if (isCanBuy)   //检查该产品是否过期无效
            {
                // Today's date is tested against the product's START_DATE and END_DATE by
                // SecurityHelper.IsInTimeSpan. Outside that span, the line gets the over-time
                // warning.
                if (SecurityHelper.IsInTimeSpan(DateTime.Today, p.product.START_DATE, p.product.END_DATE))
                {
                    isCanBuy = true;
                }
                else
                {
                    isCanBuy = false;
                    iw.Add(new OrderLineWarn(orderLineID, "The Product is over time"));
                }
            }

            if (isCanBuy)   //检查该产品是否可销售
            {
                // Only the exact string Y counts as sellable. Any other value, including
                // lower-case y, adds a warning.
                if (p.product.SELLABLE == "Y")
                    isCanBuy = true;
                else
                {
                    isCanBuy = false;
                    iw.Add(new OrderLineWarn(orderLineID, "The Product is not sellable!"));
                }
            }

            // An empty list means the SKU passed all three checks.
            return iw;
        }

        /// <summary>
        /// 设置行项目中的总数量，并赋给当前项目
        /// </summary>
        public void SetLineQuatity()
        {
            // QUANTITY is overwritten, not added to: it becomes the sum of all sixteen size
            // fields. Example: SIZE63 = 2, SIZEM = 3 and the rest 0 give QUANTITY 5.
            orderline.QUANTITY = orderline.SIZE63;
            orderline.QUANTITY += orderline.SIZE64;
            orderline.QUANTITY += orderline.SIZE65;
            orderline.QUANTITY += orderline.SIZE66;
            orderline.QUANTITY += orderline.SIZE67;
            orderline.QUANTITY += orderline.SIZE70;
            orderline.QUANTITY += orderline.SIZE71;
            orderline.QUANTITY += orderline.SIZE72;
            orderline.QUANTITY += orderline.SIZE73;
            orderline.QUANTITY += orderline.SIZE74;
            orderline.QUANTITY += orderline.SIZE75;
            orderline.QUANTITY += orderline.SIZE76;
            orderline.QUANTITY += orderline.SIZES;
            orderline.QUANTITY += orderline.SIZEM;
            orderline.QUANTITY += orderline.SIZEL;
            orderline.QUANTITY += orderline.SIZEXL;
        }

        /// <summary>
        /// 根据新未发货数量设置剩余数量
        /// </summary>
        /// <param name="newBanlanceNo"></param>
        public void SetQTY_BALANCE(int newBanlanceNo)
        {
            // Example: a QTY_BALANCE of 10 with argument 4 leaves 6 and sets no date. A later
            // argument of 6 leaves 0 and stamps COMPLETE_DATE with today. Only an exact 0 sets the
            // date, so a balance that goes below 0 gets none.
            orderline.QTY_BALANCE -= newBanlanceNo;
            if (orderline.QTY_BALANCE == 0)     //如果此时已经发货为0,则完成日期设置为当前日期
                orderline.COMPLETE_DATE =DateTime.Today;
        }

        /// <summary>
        /// 删除某项订单行项目
        /// </summary>
        /// <param name="orderID"></param>
        /// <param name="orderLineID"></param>
        /// <returns></returns>
        public bool DelOrderLine(int orderID, int orderLineID)
        {
            try
            {
                // Any failure, whether connecting or inside the procedure, is swallowed and
                // reported as false.
                SqlParameter[] param = new SqlParameter[2];
                param[0] = new SqlParameter("@ORDER_ID", orderID);
                param[1] = new SqlParameter("@ORDER_LINE_ID", orderLineID);
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_ORDER_LINE_Del]", param);
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
