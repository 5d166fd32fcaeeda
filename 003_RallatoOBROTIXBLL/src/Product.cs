/*
 * Loads, saves, deletes and searches product records through stored procedures run by SqlHelper,
 * and builds plain-text report queries over the PRODUCT table. Two public fields carry state
 * between calls: product holds the record that GetAProduct fills and that AddProduct and
 * UpdateProduct write, and size holds one sized variant that GetASize fills and UpdateASize
 * writes. AddProduct inserts the product and, for a sizeable product, sixteen size rows in one
 * transaction, deriving each size row's code and check digit from the product's UPC code through
 * GenCheckSum. DelProduct removes the product and its size rows in one transaction. Callers must
 * set product, and size for sizeable inserts, before the write methods; GetProductMaterial
 * replaces product as a side effect.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;

using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;

using RalroVo.Utility;

#endregion

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// Keeps no open connection between calls. Each method opens its own, either through SqlHelper
    /// with Security.ConnectString or through a transaction it creates. The two public fields are
    /// the only state kept, so calls on one instance see and overwrite each other's product and
    /// size.
    /// </summary>
    public class Product
    {
        /// <summary>
        /// Current product record. GetAProduct sets it to a new object or to null, and AddProduct
        /// and UpdateProduct read it. If it is null, AddProduct returns false and UpdateProduct
        /// throws.
        /// </summary>
        public PRODUCTInfo product = null;
        /// <summary>
        /// Current size variant. GetASize fills it and UpdateASize reads it, and AddProduct copies
        /// its SIZE_TYPE_CODE onto every size row it creates.
        /// </summary>
        public PRODUCT_WITH_SIZEInfo size = null;

        #region constructor
        public Product()
        {
        }
        #endregion

        #region public GetAProduct
        /// <summary>
        /// Replaces product with the first row returned for the trimmed SKU, or with null when no
        /// row comes back, so callers must check product for null afterwards. A null sku throws on
        /// Trim before any query runs.
        /// </summary>
        public void GetAProduct(string sku)
        {
            product = new PRODUCTInfo();

            SqlParameter[] param = { new SqlParameter("@SKU", sku.Trim()) };
            System.Data.SqlClient.SqlDataReader objResult = null;
            objResult = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_PRODUCT_Select_BY_SKU]", param);
            // Only the first row is read; any further rows for the same SKU are ignored.
            if (objResult.Read())
            {
                // A database NULL becomes an empty string through DBNull.ToString, so NULL text
                // columns come out as "" rather than null.
                product.SKU = objResult["SKU"].ToString();
                product.UPC_CODE = objResult["UPC_CODE"].ToString();
                product.CHECKSUM = objResult["CHECKSUM"].ToString();
                product.SUPPLIER = objResult["SUPPLIER"].ToString();
                product.SUPPLIER_SKU = objResult["SUPPLIER_SKU"].ToString();
                product.PRODUCT_LINE = objResult["PRODUCT_LINE"].ToString();
                product.BRAND = objResult["BRAND"].ToString();
                product.BODY = objResult["BODY"].ToString();
                product.BLOCK = objResult["BLOCK"].ToString();
                product.FLANGE = objResult["FLANGE"].ToString();
                product.BRIM = objResult["BRIM"].ToString();
                product.BAND = objResult["BAND"].ToString();
                product.EDGE_TRIM = objResult["EDGE_TRIM"].ToString();
                product.NAME = objResult["NAME"].ToString();
                product.SELLABLE = objResult["SELLABLE"].ToString();
                product.SIZEABLE = objResult["SIZEABLE"].ToString();
                product.COLORED = objResult["COLORED"].ToString();
                product.A_SET = objResult["A_SET"].ToString();
                // Numeric columns are parsed only when they hold non-blank text. A NULL or blank
                // PIECES leaves the property at the value PRODUCTInfo starts with, and a
                // non-numeric value throws FormatException.
                if (!string.IsNullOrEmpty(objResult["PIECES"].ToString().Trim()))
                {
                    product.PIECES = int.Parse(objResult["PIECES"].ToString().Trim());
                }
                product.PACKAGING = objResult["PACKAGING"].ToString();
                product.MEASUREMENT = objResult["MEASUREMENT"].ToString();
                product.UNIT = objResult["UNIT"].ToString();
                // PRICE, COST and AVERAGE_COST follow the same rule. double.Parse reads the text
                // that ToString produced under the same current culture, so for example 12.50 is
                // read back as 12.5.
                if (!string.IsNullOrEmpty(objResult["PRICE"].ToString().Trim()))
                {
                    product.PRICE = double.Parse(objResult["PRICE"].ToString().Trim());
                }
                
                if (!string.IsNullOrEmpty(objResult["COST"].ToString().Trim()))
                {
                    product.COST = double.Parse(objResult["COST"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(objResult["AVERAGE_COST"].ToString().Trim()))
                {
                    product.AVERAGE_COST = double.Parse(objResult["AVERAGE_COST"].ToString().Trim());
                }
                
                product.SELL_UNIT = objResult["SELL_UNIT"].ToString();
                // Empty dates fall back to SecurityHelper.DefaultDate parsed as a DateTime. On a
                // found row the three date properties are therefore always assigned, unlike the
                // numeric ones.
                if (!string.IsNullOrEmpty(objResult["START_DATE"].ToString()))
                {
                    product.START_DATE = DateTime.Parse(objResult["START_DATE"].ToString());
                }
                else
                    product.START_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
                if (!string.IsNullOrEmpty(objResult["END_DATE"].ToString()))
                {
                    product.END_DATE = DateTime.Parse(objResult["END_DATE"].ToString());
                }
                else
                    product.END_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
                if (!string.IsNullOrEmpty(objResult["UPDATE_DATE"].ToString()))
                {
                    product.UPDATE_DATE = DateTime.Parse(objResult["UPDATE_DATE"].ToString());
                }
                else
                    product.UPDATE_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
                product.USER_ID = objResult["USER_ID"].ToString();
                // IMAGE is taken as raw bytes. The as cast yields null for a NULL column instead
                // of throwing.
                product.IMAGE = objResult["IMAGE"] as byte[];
                product.TAG_LINE_1 = objResult["TAG_LINE_1"].ToString();
                product.TAG_LINE_2 = objResult["TAG_LINE_2"].ToString();
                product.DESCRIPTION = objResult["DESCRIPTION"].ToString();
                product.COMMENT = objResult["COMMENT"].ToString();
            }
            else
            {
                // Clearing the field is the not-found signal. GetProductMaterial reads
                // product.BODY directly after this call and throws when product is null.
                product = null;
            }
            objResult.Close();
        }
        #endregion

        #region public AddProduct
        /// <summary>
        /// Inserts product and, when SIZEABLE is exactly "Y", its sixteen size rows inside one
        /// transaction. Returns true on commit. On any exception it rolls back, so no product row
        /// or partial size set remains, and returns false.
        /// </summary>
        public bool AddProduct()
        {
            System.Data.SqlClient.SqlConnection objConn = null;
            System.Data.SqlClient.SqlTransaction objTran = null;

            try
            {
                objConn = new System.Data.SqlClient.SqlConnection(Security.ConnectString);
                objConn.Open();
                // Every insert below runs on objTran, so the product row and its size rows are
                // committed or rolled back together.
                objTran = objConn.BeginTransaction();

                SqlParameter[] param = { 
                                         new SqlParameter("@SKU", product.SKU),
                                         new SqlParameter("@UPC_CODE", product.UPC_CODE),
                                         new SqlParameter("@CHECKSUM", product.CHECKSUM),
                                         new SqlParameter("@SUPPLIER", product.SUPPLIER),
                                         new SqlParameter("@SUPPLIER_SKU", product.SUPPLIER_SKU),
                                         new SqlParameter("@PRODUCT_LINE", product.PRODUCT_LINE),
                                         new SqlParameter("@BRAND", product.BRAND),
                                         new SqlParameter("@BODY", product.BODY),
                                         new SqlParameter("@BLOCK", product.BLOCK),
                                         new SqlParameter("@FLANGE", product.FLANGE),
                                         new SqlParameter("@BRIM", product.BRIM),
                                         new SqlParameter("@BAND", product.BAND),
                                         new SqlParameter("@EDGE_TRIM", product.EDGE_TRIM),
                                         new SqlParameter("@NAME", product.NAME),
                                         new SqlParameter("@SELLABLE", product.SELLABLE),
                                         new SqlParameter("@SIZEABLE", product.SIZEABLE),
                                         new SqlParameter("@COLORED", product.COLORED),
                                         new SqlParameter("@A_SET", product.A_SET),
                                         new SqlParameter("@PIECES", product.PIECES),
                                         new SqlParameter("@PACKAGING", product.PACKAGING),
                                         new SqlParameter("@MEASUREMENT", product.MEASUREMENT),
                                         new SqlParameter("@UNIT", product.UNIT),
                                         new SqlParameter("@PRICE", product.PRICE),
                                         new SqlParameter("@COST", product.COST),
                                         new SqlParameter("@AVERAGE_COST", product.AVERAGE_COST),
                                         new SqlParameter("@SELL_UNIT", product.SELL_UNIT),
                                         new SqlParameter("@START_DATE", product.START_DATE),
                                         new SqlParameter("@END_DATE", product.END_DATE),
                                         new SqlParameter("@UPDATE_DATE", product.UPDATE_DATE),
                                         new SqlParameter("@USER_ID", product.USER_ID),
                                         new SqlParameter("@IMAGE", SqlDbType.Image), 
                                         new SqlParameter("@TAG_LINE_1", product.TAG_LINE_1),
                                         new SqlParameter("@TAG_LINE_2", product.TAG_LINE_2),
                                         new SqlParameter("@DESCRIPTION", product.DESCRIPTION),
                                         new SqlParameter("@COMMENT", product.COMMENT)
                                         
                                     };
                // Index 30 is the @IMAGE entry, which is declared with SqlDbType.Image so the byte
                // array binds as image data. Adding or removing a parameter before it in the list
                // shifts this index.
                param[30].Value = product.IMAGE;
                SqlHelper.ExecuteNonQuery(objTran, CommandType.StoredProcedure, "[up_PRODUCT_Add]", param);

                // The comparison is case-sensitive, so "y" or " Y" skips the size rows. In this
                // branch size must already be set because its SIZE_TYPE_CODE is read. A null size
                // throws, which the catch turns into a rollback and false.
                if (product.SIZEABLE == "Y")
                {
                    // There are twelve numeric sizes from 6 3/8 to 7 3/4, followed by S, M, L and
                    // XL. The loop bound 16 must match this array's length.
                    string[] arr_Size ={ "6 3/8", "6 1/2", "6 5/8", "6 3/4", "6 7/8", "7", "7 1/8", "7 1/4", "7 3/8", "7 1/2", "7 5/8", "7 3/4", "S", "M", "L", "XL" };
                    for (int i = 0; i < 16; i++)
                    {
                        // Each size row's UPC code is the first three characters of the product's
                        // code followed by the two-digit index. For a product code starting "482"
                        // and i = 7, {0:0#} gives "07" and the code is "48207". The same string is
                        // parsed as Int64 and passed to GenCheckSum to get that row's check digit.
                        // A product UPC_CODE shorter than three characters, or not numeric in
                        // those characters, throws and rolls back the whole insert. SIZE and
                        // SIZE_NAME both take the same label, and UNIT, PRICE and COST are copied
                        // from the product.
                        SqlParameter[] param_size ={
                                            new SqlParameter("@SKU", product.SKU),
                                            new SqlParameter("@SIZE_TYPE_CODE", size.SIZE_TYPE_CODE),
                                            new SqlParameter("@SIZE", arr_Size[i]),
                                            new SqlParameter("@SIZE_NAME", arr_Size[i]),
                                            new SqlParameter("@UNIT", product.UNIT),
                                            new SqlParameter("@PRICE", product.PRICE),
                                            new SqlParameter("@COST", product.COST),
                                            new SqlParameter("@UPC_CODE", product.UPC_CODE.Substring(0, 3) + string.Format("{0:0#}", i)),
                                            new SqlParameter("@CHECKSUM", GenCheckSum(Int64.Parse(product.UPC_CODE.Substring(0, 3) + string.Format("{0:0#}", i)))),
                                            new SqlParameter("@UPDATE_DATE", product.UPDATE_DATE)
                                         };
                        SqlHelper.ExecuteNonQuery(objTran, CommandType.StoredProcedure, "[up_PRODUCT_WITH_SIZE_Add]", param_size);
                    }
                }
                objTran.Commit();

                return true;
            }
            catch
            {
                // objTran is still null when the failure happened while opening the connection or
                // beginning the transaction, so there is nothing to roll back then.
                if (objTran != null)
                {
                    objTran.Rollback();
                }
                return false;
            }
            finally
            {
                // Runs on both the success and failure paths, so the connection is released
                // whether the method returns true or false.
                if (objConn != null && objConn.State == ConnectionState.Open)
                {
                    objConn.Close();
                }
                if (objConn != null)
                {
                    objConn.Dispose();
                }
            }
        }
        #endregion

        #region public UpdateProduct
        public int UpdateProduct(string sku)
        {
            // Here @IMAGE is given product.IMAGE directly, so its type is inferred from the value.
            // AddProduct instead declares it as SqlDbType.Image.
            SqlParameter[] param = { 
                                         new SqlParameter("@F_SKU", product.SKU),
                                         new SqlParameter("@UPC_CODE", product.UPC_CODE),
                                         new SqlParameter("@CHECKSUM", product.CHECKSUM),
                                         new SqlParameter("@SUPPLIER", product.SUPPLIER),
                                         new SqlParameter("@SUPPLIER_SKU", product.SUPPLIER_SKU),
                                         new SqlParameter("@PRODUCT_LINE", product.PRODUCT_LINE),
                                         new SqlParameter("@BRAND", product.BRAND),
                                         new SqlParameter("@BODY", product.BODY),
                                         new SqlParameter("@BLOCK", product.BLOCK),
                                         new SqlParameter("@FLANGE", product.FLANGE),
                                         new SqlParameter("@BRIM", product.BRIM),
                                         new SqlParameter("@BAND", product.BAND),
                                         new SqlParameter("@EDGE_TRIM", product.EDGE_TRIM),
                                         new SqlParameter("@NAME", product.NAME),
                                         new SqlParameter("@SELLABLE", product.SELLABLE),
                                         new SqlParameter("@SIZEABLE", product.SIZEABLE),
                                         new SqlParameter("@COLORED", product.COLORED),
                                         new SqlParameter("@A_SET", product.A_SET),
                                         new SqlParameter("@PIECES", product.PIECES),
                                         new SqlParameter("@PACKAGING", product.PACKAGING),
                                         new SqlParameter("@MEASUREMENT", product.MEASUREMENT),
                                         new SqlParameter("@UNIT", product.UNIT),
                                         new SqlParameter("@PRICE", product.PRICE),
                                         new SqlParameter("@COST", product.COST),
                                         new SqlParameter("@AVERAGE_COST", product.AVERAGE_COST),
                                         new SqlParameter("@SELL_UNIT", product.SELL_UNIT),
                                         new SqlParameter("@START_DATE", product.START_DATE),
                                         new SqlParameter("@END_DATE", product.END_DATE),
                                         new SqlParameter("@UPDATE_DATE", product.UPDATE_DATE),
                                         new SqlParameter("@USER_ID", product.USER_ID),
                                         new SqlParameter("@IMAGE", product.IMAGE), 
                                         new SqlParameter("@TAG_LINE_1", product.TAG_LINE_1),
                                         new SqlParameter("@TAG_LINE_2", product.TAG_LINE_2),
                                         new SqlParameter("@DESCRIPTION", product.DESCRIPTION),
                                         new SqlParameter("@COMMENT", product.COMMENT) 
                                     };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PRODUCT_Update_BY_SKU]", param);
        }
        #endregion

        #region public DelProduct
        /// <summary>
        /// Deletes the product and, if it is sizeable, its size rows in one transaction. Returns
        /// true on commit, or false after a rollback on any exception. A SKU with no matching row
        /// is not an error here: isSizeable stays "N" and the product delete still runs.
        /// </summary>
        public bool DelProduct(string sku)
        {
            System.Data.SqlClient.SqlConnection objConn = null;
            System.Data.SqlClient.SqlTransaction objTran = null;

            try
            {
                objConn = new System.Data.SqlClient.SqlConnection(Security.ConnectString);
                objConn.Open();
                objTran = objConn.BeginTransaction();

                SqlParameter[] param = { new SqlParameter("@SKU", sku) };

                //check if it is Sizeable
                SqlDataReader objResult = SqlHelper.ExecuteReader(objTran, CommandType.StoredProcedure, "[up_PRODUCT_Select_BY_SKU]", param);
                // SIZEABLE must be read before the PRODUCT row is deleted, because afterwards it
                // can no longer be looked up. The default "N" means the size rows are not deleted
                // when no product row is found.
                string isSizeable = "N";
                if (objResult.Read())
                {
                    isSizeable = objResult["SIZEABLE"].ToString();
                }
                // The reader is closed before the next command because a connection can have only
                // one open reader unless multiple active result sets are enabled.
                objResult.Close();

                //delete them from table PRODUCT
                SqlHelper.ExecuteNonQuery(objTran, CommandType.StoredProcedure, "[up_PRODUCT_Del_BY_SKU]", param);

                //delete it from table PRODUCT_WITH_SIZE if the product is sizeable
                if (isSizeable == "Y")
                {
                    // The size procedure takes its key as @F_SKU, so a new parameter array is
                    // built instead of reusing the @SKU one.
                    param = new SqlParameter[] {
                        new SqlParameter("@F_SKU", sku)
                    };
                    SqlHelper.ExecuteNonQuery(objTran, CommandType.StoredProcedure, "[up_PRODUCT_WITH_SIZE_Del_BY_SKU]", param);
                }

                objTran.Commit();
                return true;
            }
            catch
            {
                if (objTran != null)
                {
                    objTran.Rollback();
                }
                return false;
            }
            finally
            {
                if (objConn != null && objConn.State == ConnectionState.Open)
                {
                    objConn.Close();
                }
                if (objConn != null)
                {
                    objConn.Dispose();
                }
            }
        }
        #endregion

        #region GetProductBySKU_UPC_NAME
        /// <summary>
        /// Passes the trimmed SKU, UPC code and name to the search procedure and returns its result
        /// set. How blank values act as filters is decided inside the procedure. A null argument
        /// throws on Trim.
        /// </summary>
        public DataSet GetProductBySKU_UPC_NAME(string sku, string upc, string name)
        {
            SqlParameter[] param = {
                new SqlParameter("@SKU", sku.Trim()),
                new SqlParameter("@UPC_CODE", upc.Trim()),
                new SqlParameter("@NAME", name.Trim())
            };
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_PRODUCT_Select_BY_SKU_UPC_NAME]", param);
        }
        #endregion

        #region GetProductForSearch
        /// <summary>
        /// Takes the same inputs with the same trimming as GetProductBySKU_UPC_NAME but runs the
        /// separate _FOR_SEARCH procedure, so the two results can differ in columns or matching.
        /// </summary>
        public DataSet GetProductForSearch(string sku, string upc, string name)
        {
            SqlParameter[] param = {
                new SqlParameter("@SKU", sku.Trim()),
                new SqlParameter("@UPC_CODE", upc.Trim()),
                new SqlParameter("@NAME", name.Trim())
            };
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_PRODUCT_Select_BY_SKU_UPC_NAME_FOR_SEARCH]", param);
        }
        #endregion

        #region GetProductSize

        /// <summary>
        /// Returns the size rows that the procedure selects for the trimmed SKU as a DataSet,
        /// without touching the size field.
        /// </summary>
        public DataSet GetProductSize(string sku)
        {
            SqlParameter[] param ={ new SqlParameter("@F_SKU", sku.Trim()) };

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_PRODUCT_WITH_SIZE_Select_BY_SKU]", param);
        }
        #endregion

        #region GetASize
        /// <summary>
        /// Replaces size with a new PRODUCT_WITH_SIZEInfo and fills it from the first row matching
        /// the SKU and size. Unlike GetAProduct, a missing row leaves size as an empty object
        /// rather than null, so null cannot be used to detect not-found.
        /// </summary>
        public void GetASize(string sku, string size)
        {
            this.size = new PRODUCT_WITH_SIZEInfo();

            SqlParameter[] param = { 
                                     new SqlParameter("@F_SKU", sku),
                                     new SqlParameter("F_SIZE",size)
                                   };
            SqlDataReader objResult= SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_PRODUCT_WITH_SIZE_Select_BY_SKU_SIZE]", param);
            if (objResult.Read())
            {
                this.size.CHECKSUM = objResult["CHECKSUM"].ToString();
                // COST, PRICE and UPDATE_DATE are parsed only when non-blank; otherwise they keep
                // the new object's initial values.
                if (!string.IsNullOrEmpty(objResult["COST"].ToString().Trim()))
                {
                    this.size.COST = double.Parse(objResult["COST"].ToString().Trim());
                }
                if (!string.IsNullOrEmpty(objResult["PRICE"].ToString().Trim()))
                {
                    this.size.PRICE = double.Parse(objResult["PRICE"].ToString().Trim());
                }
                this.size.SIZE = objResult["SIZE"].ToString();
                this.size.SIZE_NAME = objResult["SIZE_NAME"].ToString();
                this.size.SIZE_TYPE_CODE = objResult["SIZE_TYPE_CODE"].ToString();
                this.size.SKU = objResult["SKU"].ToString();
                this.size.UNIT= objResult["UNIT"].ToString();
                this.size.UPC_CODE = objResult["UPC_CODE"].ToString();
                if (!string.IsNullOrEmpty(objResult["UPDATE_DATE"].ToString().Trim()))
                {
                    this.size.UPDATE_DATE = DateTime.Parse(objResult["UPDATE_DATE"].ToString().Trim());
                }
            }
            objResult.Close();
        }
        #endregion

        #region public UpdateASize
        /// <summary>
        /// Updates the size row keyed by the sku and size arguments, writing SIZE_TYPE_CODE and
        /// SIZE_NAME taken from the size field. That field must be set first or a null reference is
        /// thrown. Returns what SqlHelper.ExecuteNonQuery reports.
        /// </summary>
        public int UpdateASize(string sku, string size)
        {
            SqlParameter[] param = { 
                                     new SqlParameter("@F_SKU", sku),
                                         new SqlParameter("@F_SIZE", size),
                                         new SqlParameter("@SIZE_TYPE_CODE", this.size.SIZE_TYPE_CODE),
                                         new SqlParameter("@SIZE_NAME", this.size.SIZE_NAME)
                                     
                                   };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PRODUCT_WITH_SIZE_Update_BY_SKU_SIZE]", param);
 
        }
        #endregion


        #region public AssignRootUPC
        /// <summary>
        /// Builds a root code by appending "00" to RandomHelper.GetRandomInt, so a random 482 gives
        /// "48200". No lookup is made here to compare the result with codes already stored.
        /// </summary>
        public string AssignRootUPC()
        {
            return Rallato.OBROTIX.Utility.RandomHelper.GetRandomInt()+"00";
        }
        #endregion

        #region public GenCheckSum
        /// <summary>
        /// Checksum Value(calculated base on 11 digits Barcode)
        /// </summary>
        public string GenCheckSum(Int64 iBarcode)
        {
            // The vendor code is prefixed to the barcode, which {0:0000#} pads to at least five
            // digits: 48207 stays "48207", while 7 becomes "00007". Every character of the
            // combined string must be a digit, or int.Parse in the loops throws. Positions are
            // counted from the left of the combined string.
            string sRootNbr = EDIUtility.OBROTIXVendorCode;
            string sTempA = sRootNbr + string.Format("{0:0000#}", iBarcode);

            int sumA = 0;
            int sumB = 0;

            // Digits at even positions are summed and tripled. Then the odd-position digits are
            // added.
            for (int i = 0; i < sTempA.Length; i += 2)
                sumA += int.Parse(sTempA.Substring(i, 1));
            sumA *= 3;
            for (int i = 1; i < sTempA.Length; i += 2)
                sumA += int.Parse(sTempA.Substring(i, 1));

            // These steps give the digit that raises the sum to the next multiple of ten. For a
            // combined string "12345", the even-index digits 1+3+5 = 9, tripled to 27, plus 2+4
            // gives 33. Then 33 % 10 = 3 and 10 - 3 = 7, so "7" is returned. A sum already ending
            // in 0 gives 10, which the next check turns into 0, so the result is one digit.
            sumB = sumA % 10;
            sumB = 10 - sumB;
            if (sumB == 10)
                sumB = 0;

            return sumB.ToString();
        }
        #endregion

        #region public GetProductMaterial
        /// <summary>
        /// Loads the product with GetAProduct, replacing the product field, and returns its trimmed
        /// BODY value. When no product matches, product is null and this line throws
        /// NullReferenceException.
        /// </summary>
        public string GetProductMaterial(string sku)
        {
            GetAProduct(sku);
            return product.BODY.Trim();
        }
        #endregion

        #region public IsStraw
        /// <summary>
        /// Returns true only when the trimmed SKU has at least three characters and its second and
        /// third characters pass SecurityHelper.IsInt and equal 29. For example, "H29X" gives "29"
        /// and true, "H30X" gives false, and "AB" is too short.
        /// </summary>
        public bool IsStraw(string sku)
        {
            bool isStraw = true;
            // The length check must come first, since Substring(1, 2) throws on a string shorter
            // than three characters.
            if (sku.Trim().Length < 3)
                isStraw = false;
            string strCode = "";
            if (isStraw)
            {
                strCode = sku.Trim().Substring(1, 2);
                // IsInt is checked before int.Parse so that parsing runs only on text that passed
                // it; anything rejected makes the result false.
                if (!SecurityHelper.IsInt(strCode))
                    isStraw = false;
            }
            if (isStraw)
            {
                int code = int.Parse(strCode);
                if (code == 29)
                    isStraw = true;
                else
                    isStraw = false;
            }
            return isStraw;
        }
        #endregion

        #region GetAProductByUPC
        /// <summary>
        /// Looks up a product by UPC code into a new PRODUCTInfo without touching the product
        /// field, and returns null when no row matches. Unlike GetAProduct, it parses PIECES,
        /// PRICE, COST, AVERAGE_COST and the three dates without blank checks, so a NULL in any of
        /// them throws FormatException. IMAGE is not read.
        /// </summary>
        public PRODUCTInfo GetAProductByUPC(string upc)
        {
            PRODUCTInfo p = null;
            SqlParameter[] param = { new SqlParameter("@UPC_CODE", upc) };
            // The using block disposes the reader even when one of the parses throws.
            using (SqlDataReader objResult = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_PRODUCT_Select_BY_UPC]", param))
            {
                if (objResult.Read())
                {
                    p = new PRODUCTInfo();
                    p.SKU = objResult["SKU"].ToString();
                    p.UPC_CODE = objResult["UPC_CODE"].ToString();
                    p.CHECKSUM = objResult["CHECKSUM"].ToString();
                    p.SUPPLIER = objResult["SUPPLIER"].ToString();
                    p.SUPPLIER_SKU = objResult["SUPPLIER_SKU"].ToString();
                    p.PRODUCT_LINE = objResult["PRODUCT_LINE"].ToString();
                    p.BRAND = objResult["BRAND"].ToString();
                    p.BODY = objResult["BODY"].ToString();
                    p.BLOCK = objResult["BLOCK"].ToString();
                    p.FLANGE = objResult["FLANGE"].ToString();
                    p.BRIM = objResult["BRIM"].ToString();
                    p.BAND = objResult["BAND"].ToString();
                    p.EDGE_TRIM = objResult["EDGE_TRIM"].ToString();
                    p.NAME = objResult["NAME"].ToString();
                    p.SELLABLE = objResult["SELLABLE"].ToString();
                    p.SIZEABLE = objResult["SIZEABLE"].ToString();
                    p.COLORED = objResult["COLORED"].ToString();
                    p.A_SET = objResult["A_SET"].ToString();
                    p.PIECES = int.Parse(objResult["PIECES"].ToString().Trim());
                    p.PACKAGING = objResult["PACKAGING"].ToString();
                    p.MEASUREMENT = objResult["MEASUREMENT"].ToString();
                    p.UNIT = objResult["UNIT"].ToString();
                    p.PRICE = double.Parse(objResult["PRICE"].ToString().Trim());
                    p.COST = double.Parse(objResult["COST"].ToString().Trim());
                    p.AVERAGE_COST = double.Parse((objResult["AVERAGE_COST"]).ToString().Trim());
                    p.SELL_UNIT = objResult["SELL_UNIT"].ToString();
                    p.START_DATE = DateTime.Parse(objResult["START_DATE"].ToString());
                    p.END_DATE = DateTime.Parse(objResult["END_DATE"].ToString());
                    p.UPDATE_DATE = DateTime.Parse(objResult["UPDATE_DATE"].ToString());
                    p.USER_ID = objResult["USER_ID"].ToString();
                    p.TAG_LINE_1 = objResult["TAG_LINE_1"].ToString();
                    p.TAG_LINE_2 = objResult["TAG_LINE_2"].ToString();
                    p.DESCRIPTION = objResult["DESCRIPTION"].ToString();
                    p.COMMENT = objResult["COMMENT"].ToString();
                }
            }
            return p;
        }
        #endregion

        #region GetBlockingReport

        #region GetBlockingReport
        /// <summary>
        /// Runs the SQL text from GenSqlForGetBlockingReport as a text command, not a stored
        /// procedure, and returns the matching PRODUCT rows.
        /// </summary>
        public System.Data.DataSet GetBlockingReport(string block)
        {
            string strSql = GenSqlForGetBlockingReport(block);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql);
        }
        #endregion

        #region GenSqlForGetBlockingReport
        /// <summary>
        /// Builds a SELECT over PRODUCT in which START_DATE and END_DATE are converted with SQL
        /// Server style 101 to mm/dd/yyyy text. A null or empty block returns every row; otherwise
        /// a BLOCK equality filter is added.
        /// </summary>
        public string GenSqlForGetBlockingReport(string block)
        {
            string strSql = "select SKU,UPC_CODE,CHECKSUM,SUPPLIER,SUPPLIER_SKU,PRODUCT_LINE,BRAND,BODY,BLOCK,FLANGE,BRIM,BAND,EDGE_TRIM,NAME,SELLABLE,SIZEABLE,COLORED,A_SET,PIECES,PACKAGING,MEASUREMENT,UNIT,PRICE,COST,AVERAGE_COST,SELL_UNIT,CONVERT(VARCHAR(30),START_DATE,101) AS START_DATE,CONVERT(VARCHAR(30),END_DATE,101) AS END_DATE,TAG_LINE_1,TAG_LINE_2 from PRODUCT p ";
            // "where 1=1" is true for every row and lets the optional filter be appended starting
            // with " and", whether or not it is used.
            string strWhere = " where 1=1 ";
            if (!string.IsNullOrEmpty(block))
            {
                // Single quotes in the value are doubled so the value stays inside the quoted
                // literal; for example, it's becomes 'it''s'.
                strWhere += " and BLOCK='" + block.Replace("'", "''") + "'";
            }
            return strSql + strWhere;
        }
        #endregion

        #endregion

        #region GetBrandReport

        #region GetBrandReport
        /// <summary>
        /// Runs the text query from GenSqlForGetBrandReport and returns its rows.
        /// </summary>
        public System.Data.DataSet GetBrandReport(string brand)
        {
            string strSql = GenSqlForGetBrandReport(brand);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql);
        }
        #endregion

        #region GenSqlForGetBrandReport
        /// <summary>
        /// Builds the same column list and date formatting as the blocking report, filtered on
        /// BRAND when brand is non-empty.
        /// </summary>
        public string GenSqlForGetBrandReport(string brand)
        {
            string strSql = "select SKU,UPC_CODE,CHECKSUM,SUPPLIER,SUPPLIER_SKU,PRODUCT_LINE,BRAND,BODY,BLOCK,FLANGE,BRIM,BAND,EDGE_TRIM,NAME,SELLABLE,SIZEABLE,COLORED,A_SET,PIECES,PACKAGING,MEASUREMENT,UNIT,PRICE,COST,AVERAGE_COST,SELL_UNIT,CONVERT(VARCHAR(30),START_DATE,101) AS START_DATE,CONVERT(VARCHAR(30),END_DATE,101) AS END_DATE,TAG_LINE_1,TAG_LINE_2 from PRODUCT p ";
            string strWhere = " where 1=1 ";
            if (!string.IsNullOrEmpty(brand))
            {
                // Quotes are doubled the same way as in the block filter.
                strWhere += " and BRAND='" + brand.Replace("'", "''") + "'";
            }
            return strSql + strWhere;
        }
        #endregion

        #endregion

        #region GetBandReport

        #region GetBandReport
        /// <summary>
        /// Runs the text query from GenSqlForGetBandReport and returns its rows.
        /// </summary>
        public System.Data.DataSet GetBandReport(string brand)
        {
            string strSql = GenSqlForGetBandReport(brand);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, strSql);
        }
        #endregion

        #region GenSqlForGetBandReport
        /// <summary>
        /// Builds the same query again, but the argument, named brand, filters the BAND column; a
        /// null or empty value returns every row.
        /// </summary>
        public string GenSqlForGetBandReport(string brand)
        {
            string strSql = "select SKU,UPC_CODE,CHECKSUM,SUPPLIER,SUPPLIER_SKU,PRODUCT_LINE,BRAND,BODY,BLOCK,FLANGE,BRIM,BAND,EDGE_TRIM,NAME,SELLABLE,SIZEABLE,COLORED,A_SET,PIECES,PACKAGING,MEASUREMENT,UNIT,PRICE,COST,AVERAGE_COST,SELL_UNIT,CONVERT(VARCHAR(30),START_DATE,101) AS START_DATE,CONVERT(VARCHAR(30),END_DATE,101) AS END_DATE,TAG_LINE_1,TAG_LINE_2 from PRODUCT p ";
            string strWhere = " where 1=1 ";
            if (!string.IsNullOrEmpty(brand))
            {
                strWhere += " and BAND='" + brand.Replace("'", "''") + "'";
            }
            return strSql + strWhere;
        }
        #endregion

        #endregion
    }
}
