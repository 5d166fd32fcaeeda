/*
 * Data-access and file helpers for EDI order lines. The lookups resolve an EDI customer code to
 * its company row, a UPC to a product-with-size row, and a sub-ID plus SKU to an EDI order line.
 * Lines are inserted whole with AddEDIOrderLine or grown size by size with UpdEDIOrderLine.
 * GetSubIDList followed by GetOrderLineListBySubID reads them back grouped by sub-ID, and two file
 * helpers list a directory and read a file's text. The three single-row lookups return null when
 * nothing matches; nothing here catches exceptions, so database, conversion and IO errors reach
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;
using System.IO;

namespace Rallato.OBROTIX.BLL
{
    public class EDIUtility
    {
        public static string OBROTIXVendorCode = "755236";

        public EDI_CUSTOMER GetCompanyIDByEDICustomerID(string ediCustID)
        {
            EDI_CUSTOMER ec = null;

            SqlParameter[] paras = { new SqlParameter("@CUSTOMER_EDI_CODE", ediCustID) };

            using (SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_EDI_CUSTOMER_GetByEDICode]", paras))
            {
                // Only the first row is mapped, and the result stays null when the code has no
                // match, so callers must check before reading COMPANY_ID. Every field is trimmed,
                // so padded values compare by content afterwards.
                if (dr.Read())
                {
                    ec = new EDI_CUSTOMER();
                    ec.COMPANY_ID = dr["COMPANY_ID"].ToString().Trim();
                    ec.CUSTOMER_EDI_CODE = dr["CUSTOMER_EDI_CODE"].ToString().Trim();
                    ec.EDI_VENDOR = dr["EDI_VENDOR"].ToString().Trim();
                    ec.MY_EDI_CODE = dr["MY_EDI_CODE"].ToString().Trim();
                }
            }

            return ec;
        }


        public PRODUCT_WITH_SIZEInfo GetProductWithSizeByUPC(string upc)
        {
            PRODUCT_WITH_SIZEInfo pwsi = null;

            SqlParameter[] paras = { new SqlParameter("@UPC_CODE", upc) };

            using (SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "up_PRODUCT_WITH_SIZE_GetByUPC", paras))
            {
                // Returns null for an unknown UPC; otherwise only the first matching row is used.
                if (dr.Read())
                {
                    pwsi = new PRODUCT_WITH_SIZEInfo();

                    pwsi.CHECKSUM = dr["CHECKSUM"].ToString().Trim();
                    // COST, PRICE and UPDATE_DATE are parsed from their string forms, so a NULL in
                    // any of them throws FormatException out of the method; the using block still
                    // disposes the reader.
                    pwsi.COST = Convert.ToDouble(dr["COST"].ToString().Trim());
                    pwsi.PRICE = Convert.ToDouble(dr["PRICE"].ToString().Trim());
                    pwsi.SIZE = dr["SIZE"].ToString().Trim();
                    pwsi.SIZE_NAME = dr["SIZE_NAME"].ToString().Trim();
                    pwsi.SIZE_TYPE_CODE = dr["SIZE_TYPE_CODE"].ToString().Trim();
                    pwsi.SKU = dr["SKU"].ToString().Trim();
                    pwsi.UNIT = dr["UNIT"].ToString().Trim();
                    pwsi.UPC_CODE = dr["UPC_CODE"].ToString().Trim();
                    pwsi.UPDATE_DATE = Convert.ToDateTime(dr["UPDATE_DATE"].ToString().Trim());
                }
            }

            return pwsi;
        }

        public EDI_ORDER_LINEInfo GetOne(int subID, string sku)
        {
            EDI_ORDER_LINEInfo la = null;

            SqlParameter[] paras = { new SqlParameter("@SUB_ID", subID), new SqlParameter("@SKU", sku) };

            using (SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_EDI_ORDER_LINE_GetOne]", paras))
            { 
                // Null means no line exists for this sub-ID and SKU pair; otherwise only the first
                // matching row is mapped.
                if(dr.Read())
                {
                    la = new EDI_ORDER_LINEInfo();
                    la.COLOR = dr["COLOR"].ToString().Trim();
                    // Every numeric and date column is converted from text, so a NULL in any of
                    // them throws FormatException rather than giving zero.
                    la.COMPLETE_DATE = Convert.ToDateTime(dr["COMPLETE_DATE"].ToString().Trim());
                    la.COOL_LOC = dr["COOL_LOC"].ToString().Trim();
                    la.DISCOUNT = Convert.ToDouble(dr["DISCOUNT"].ToString().Trim());
                    la.EDIGE_TRIM = dr["EDIGE_TRIM"].ToString().Trim();
                    la.ORDER_ID = Convert.ToInt32(dr["ORDER_ID"].ToString().Trim());
                    la.ORDER_LINE_ID = Convert.ToInt32(dr["ORDER_LINE_ID"].ToString().Trim());
                    la.QTY_BALANCE = Convert.ToInt32(dr["QTY_BALANCE"].ToString().Trim());
                    la.QUANTITY = Convert.ToInt32(dr["QUANTITY"].ToString().Trim());
                    la.SIZE63 = Convert.ToInt32(dr["SIZE63"].ToString().Trim());
                    la.SIZE64 = Convert.ToInt32(dr["SIZE64"].ToString().Trim());
                    la.SIZE65 = Convert.ToInt32(dr["SIZE65"].ToString().Trim());
                    la.SIZE66 = Convert.ToInt32(dr["SIZE66"].ToString().Trim());
                    la.SIZE67 = Convert.ToInt32(dr["SIZE67"].ToString().Trim());
                    la.SIZE70 = Convert.ToInt32(dr["SIZE70"].ToString().Trim());
                    la.SIZE71 = Convert.ToInt32(dr["SIZE71"].ToString().Trim());
                    la.SIZE72 = Convert.ToInt32(dr["SIZE72"].ToString().Trim());
                    la.SIZE73 = Convert.ToInt32(dr["SIZE73"].ToString().Trim());
                    la.SIZE74 = Convert.ToInt32(dr["SIZE74"].ToString().Trim());
                    la.SIZE75 = Convert.ToInt32(dr["SIZE75"].ToString().Trim());
                    la.SIZE76 = Convert.ToInt32(dr["SIZE76"].ToString().Trim());
                    la.SIZEL = Convert.ToInt32(dr["SIZEL"].ToString().Trim());
                    la.SIZEM = Convert.ToInt32(dr["SIZEM"].ToString().Trim());
                    la.SIZES = Convert.ToInt32(dr["SIZES"].ToString().Trim());
                    la.SIZEXL = Convert.ToInt32(dr["SIZEXL"].ToString().Trim());
                    la.SKU = dr["SKU"].ToString().Trim();
                    la.SOLD_PRICE = Convert.ToDouble(dr["SOLD_PRICE"].ToString().Trim());
                    la.SUB_ID = Convert.ToInt32(dr["SUB_ID"].ToString().Trim());
                    la.SUBTOTAL = Convert.ToDouble(dr["SUBTOTAL"].ToString().Trim());
                    la.UNIT = dr["UNIT"].ToString().Trim();
                    la.UNIT_PRICE = Convert.ToDouble(dr["UNIT_PRICE"].ToString().Trim());

                }
            }

            return la;
        }

        public bool CheckSKU(string sku)
        {
            return true;
        }

        public void AddEDIOrderLine(EDI_ORDER_LINEInfo line)
        {
            // Each SqlParameter infers its database type from the runtime value of the property,
            // and the names must match the insert procedure's parameters. A null string property
            // leaves its parameter unsupplied, and the procedure call then throws.
            SqlParameter[] paras = {
                        new SqlParameter("@ORDER_ID",line.ORDER_ID),
                        new SqlParameter("@ORDER_LINE_ID",line.ORDER_LINE_ID),
                        new SqlParameter("@SUB_ID",line.SUB_ID),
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
                        new SqlParameter("@SIZE62",line.SIZE62),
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
                        new SqlParameter("@COMPLETE_DATE",line.COMPLETE_DATE)
                    };
            SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure,"[up_EDI_ORDER_LINE_Add]", paras);
        }

        public void UpdEDIOrderLine(int subID,string sku,string size,int quantity,double subTotal)
        {
            // The size string becomes a bracket-quoted column name, and any ']' is doubled so the
            // text stays one identifier: "SIZE63" gives [SIZE63] and "A]B" gives [A]]B]. A column
            // name cannot be passed as a SqlParameter, so it is quoted into the statement instead.
            string column = "[" + (size ?? string.Empty).Replace("]", "]]") + "]";

            StringBuilder sb = new StringBuilder();
            sb.Append("update EDI_ORDER_LINE set ");
            //加上对应尺码的数量
            sb.Append(column + "=" + column + "+" + quantity + ", ");
            // All four columns are increased, not overwritten. With SIZE63=3, QUANTITY=10 and a
            // call for size SIZE63 with quantity 2, the row ends with SIZE63=5 and QUANTITY=12,
            // and QTY_BALANCE also rises by 2. A negative quantity renders as "+-2", which
            // subtracts.
            sb.Append("QUANTITY=QUANTITY+" + quantity + ", ");
            sb.Append("SUBTOTAL=SUBTOTAL+@SUBTOTAL, ");
            sb.Append("QTY_BALANCE=QTY_BALANCE+" + quantity + " ");
            // subID and quantity are ints, so joining them into the text gives plain numeric
            // literals, while SKU and the subtotal travel as parameters. Every row matching both
            // keys is updated.
            sb.Append("where SUB_ID=" + subID + " and SKU=@SKU");

            SqlParameter[] paras = {
                        new SqlParameter("@SUBTOTAL", subTotal),
                        new SqlParameter("@SKU", (object)sku ?? DBNull.Value)
                    };
 
            // Runs as CommandType.Text because the statement is built at run time instead of
            // naming a stored procedure.
            SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.Text, sb.ToString(), paras);
        }

        public IList<string> GetSubIDList()
        {
            IList<string> subIDList = new List<string>();

            using (SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_EDI_ORDER_LINE_GetDistSubID]"))
            {
                while (dr.Read())
                {
                    // Each row adds one trimmed string, in the order the procedure returns them.
                    // The list is empty, not null, when there are no rows.
                    subIDList.Add (dr["SUB_ID"].ToString().Trim());
                }
            }

            return subIDList;
        }

        public IList<ORDER_LINEInfo> GetOrderLineListBySubID(string subID)
        {
            IList<ORDER_LINEInfo> list = new List<ORDER_LINEInfo>();
            // The sub-ID string, as produced by GetSubIDList, is turned back into an int here;
            // text that is not numeric throws FormatException before any query runs.
            SqlParameter[] paras = { new SqlParameter("@SUB_ID", Convert.ToInt32(subID)) };
            using (SqlDataReader dr = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_EDI_ORDER_LINE_GetBySubID]", paras))
            {
                while (dr.Read())
                {
                    // Rows map onto ORDER_LINEInfo rather than EDI_ORDER_LINEInfo. ORDER_ID,
                    // ORDER_LINE_ID and SUB_ID are not copied, so they keep whatever the
                    // constructor gives them.
                    ORDER_LINEInfo loi = new ORDER_LINEInfo();

                    loi.SKU = dr["SKU"].ToString().Trim();
                    loi.SIZE63 = Convert.ToInt32(dr["SIZE63"].ToString().Trim());
                    loi.SIZE64 = Convert.ToInt32(dr["SIZE64"].ToString().Trim());
                    loi.SIZE65 = Convert.ToInt32(dr["SIZE65"].ToString().Trim());
                    loi.SIZE66 = Convert.ToInt32(dr["SIZE66"].ToString().Trim());
                    loi.SIZE67 = Convert.ToInt32(dr["SIZE67"].ToString().Trim());
                    loi.SIZE70 = Convert.ToInt32(dr["SIZE70"].ToString().Trim());
                    loi.SIZE71 = Convert.ToInt32(dr["SIZE71"].ToString().Trim());
                    loi.SIZE72 = Convert.ToInt32(dr["SIZE72"].ToString().Trim());
                    loi.SIZE73 = Convert.ToInt32(dr["SIZE73"].ToString().Trim());
                    loi.SIZE74 = Convert.ToInt32(dr["SIZE74"].ToString().Trim());
                    loi.SIZE75 = Convert.ToInt32(dr["SIZE75"].ToString().Trim());
                    loi.SIZE76 = Convert.ToInt32(dr["SIZE76"].ToString().Trim());
                    loi.SIZES = Convert.ToInt32(dr["SIZES"].ToString().Trim());
                    loi.SIZEM = Convert.ToInt32(dr["SIZEM"].ToString().Trim());
                    loi.SIZEL = Convert.ToInt32(dr["SIZEL"].ToString().Trim());
                    loi.SIZEXL = Convert.ToInt32(dr["SIZEXL"].ToString().Trim());
                    loi.COLOR = dr["COLOR"].ToString().Trim();
                    loi.EDIGE_TRIM = dr["EDIGE_TRIM"].ToString().Trim();
                    loi.COOL_LOC = dr["COOL_LOC"].ToString().Trim();
                    loi.QUANTITY = Convert.ToInt32(dr["QUANTITY"].ToString().Trim());
                    loi.SOLD_PRICE = Convert.ToDouble(dr["SOLD_PRICE"].ToString().Trim());
                    loi.DISCOUNT = Convert.ToDouble(dr["DISCOUNT"].ToString().Trim());
                    loi.SUBTOTAL = Convert.ToDouble(dr["SUBTOTAL"].ToString().Trim());
                    loi.UNIT_PRICE = Convert.ToDouble(dr["UNIT_PRICE"].ToString().Trim());
                    loi.UNIT = dr["UNIT"].ToString().Trim();
                    loi.QTY_BALANCE = Convert.ToInt32(dr["QTY_BALANCE"].ToString().Trim());
                    loi.COMPLETE_DATE = Convert.ToDateTime(dr["COMPLETE_DATE"].ToString().Trim());
                      
                    list.Add(loi);
                }
            }

            return list;
        }

        /// <summary>
        /// 获取指定路径文件目录
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public FileInfo[] GetFileFromDirectory(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);

            // GetFiles lists only the top level of the directory, not its subdirectories, and a
            // missing path throws DirectoryNotFoundException at this call.
            return dir.GetFiles();
        }

        /// <summary>
        /// 读取指定文件全部内容
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public string GetStringFromFile(string path)
        {
            // File.OpenText decodes the file as UTF-8, and ReadToEnd loads the whole file into one
            // string, so memory use grows with file size.
            StreamReader sr = File.OpenText(path);
            string pack = sr.ReadToEnd();
            sr.Close();

            return pack;
        }


    }
}
