/*
 * Reads and writes three kinds of price record (promotional, per-customer and extra-charge)
 * through SqlHelper stored-procedure and text queries, and computes line, order and invoice totals
 * from them. The public fields are the object's working records. Each GetA/GetAn loader fills its
 * field from the first row returned, or sets it to null, while the Add and Update methods send
 * whatever the caller last put there, so a field must be set before those are called. The pricing
 * methods reuse the loaders, so MinPrice replaces custPrice and any call that prices extras or
 * dropship replaces extraPrice. A line sells at the lowest of the product price, the promotional
 * price in force and the customer special price; order and invoice totals sum line amounts, apply
 * a percentage discount and add the dropship charge.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using System.Collections.Generic;

namespace Rallato.OBROTIX.BLL
{
    //Price
    public class Price
    {
        #region ≥∫∞æ
        /// <summary>
        /// Working promotional record. GetAPromotionPrice fills it. AddPromotionPrice sends all its
        /// columns, and UpdateAPromotionPrice sends every column except the SKU and PROMOTION key.
        /// </summary>
        public PROMOTIONAL_PRICEInfo promotionPrice;
        /// <summary>
        /// Working customer-price record. GetACustomerPrice fills it, and MinPrice also replaces it
        /// as a side effect. AddCustomerPrice and UpdateCustomerPrice read from it.
        /// </summary>
        public CUSTOMER_PRICEInfo custPrice;
        /// <summary>
        /// Working extra-charge record. It is replaced each time GetAnExtraPrice runs, which
        /// includes dropship pricing and CalculateExtraPrice. Locals named extraPrice elsewhere
        /// shadow it, which is why the field is reached through this.
        /// </summary>
        public EXTRA_PRICEInfo extraPrice;
        public string sku;
        #endregion

        #region PromotionalPrice
        /// <summary>
        /// Inserts a row built wholly from promotionPrice, key columns included, and returns the
        /// affected-row count from ExecuteNonQuery. promotionPrice must be non-null or a
        /// NullReferenceException is thrown while the parameters are built.
        /// </summary>
        public int AddPromotionPrice()
        {
            SqlParameter[] parameters = new SqlParameter[]{
			        new SqlParameter("@SKU", promotionPrice.SKU),
			        new SqlParameter("@PROMOTION", promotionPrice.PROMOTION),
			        new SqlParameter("@SIZE_TYPE_CODE", promotionPrice.SIZE_TYPE_CODE),
			        new SqlParameter("@SIZE", promotionPrice.SIZE),
			        new SqlParameter("@COLOR_TYPE_CODE", promotionPrice.COLOR_TYPE_CODE),
			        new SqlParameter("@COLOR", promotionPrice.COLOR),
			        new SqlParameter("@UNIT", promotionPrice.UNIT),
			        new SqlParameter("@PRICE", promotionPrice.PRICE),
			        new SqlParameter("@APPROVED_BY", promotionPrice.APPROVED_BY),
			        new SqlParameter("@START_DATE", promotionPrice.START_DATE),
			        new SqlParameter("@END_DATE", promotionPrice.END_DATE),
			        new SqlParameter("@UPDATE_DATE", promotionPrice.UPDATE_DATE),
			        new SqlParameter("@USER_ID", promotionPrice.USER_ID)};
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTIONAL_PRICE_Add]", parameters);
        }

        /// <summary>
        /// Loads the promotion row keyed by the promotion and SKU pair into promotionPrice. Only
        /// the first row read is used.
        /// </summary>
        public void GetAPromotionPrice(string promotion, string sku)
        {
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@SKU", sku),
				new SqlParameter("@PROMOTION", promotion)};

            using (SqlDataReader rd = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTIONAL_PRICE_GetOne]", parameters))
            {
                if (rd.Read())
                {
                    this.promotionPrice = new PROMOTIONAL_PRICEInfo();
                    this.promotionPrice.APPROVED_BY = rd["APPROVED_BY"].ToString().Trim();
                    this.promotionPrice.COLOR = rd["COLOR"].ToString().Trim();
                    this.promotionPrice.COLOR_TYPE_CODE = rd["COLOR_TYPE_CODE"].ToString().Trim();
                    this.promotionPrice.END_DATE = Convert.ToDateTime(rd["END_DATE"].ToString().Trim());
                    this.promotionPrice.PRICE = Convert.ToDouble(rd["PRICE"].ToString().Trim());
                    this.promotionPrice.PROMOTION = rd["PROMOTION"].ToString().Trim();
                    this.promotionPrice.SIZE = rd["SIZE"].ToString().Trim();
                    this.promotionPrice.SIZE_TYPE_CODE = rd["SIZE_TYPE_CODE"].ToString().Trim();
                    this.promotionPrice.SKU = rd["SKU"].ToString().Trim();
                    this.promotionPrice.START_DATE = Convert.ToDateTime(rd["START_DATE"].ToString().Trim());
                    this.promotionPrice.UNIT = rd["UNIT"].ToString().Trim();
                    this.promotionPrice.UPDATE_DATE = Convert.ToDateTime(rd["UPDATE_DATE"].ToString().Trim());
                    this.promotionPrice.USER_ID = rd["USER_ID"].ToString().Trim();
                }
                else
                {
                    // Null is the not-found signal, so callers test promotionPrice for null rather
                    // than catching an exception.
                    this.promotionPrice = null;
                }
            }
        }

        /// <summary>
        /// Returns the price of the promotion in force for the SKU at the current local time, or
        /// the sentinel -1 when the procedure returns no row. MinPrice relies on that -1 to tell
        /// "no promotion" apart from a price.
        /// </summary>
        public double GetPromotionalPrice(string sku)
        {
            double promPrice = -1;
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@SKU", sku),
                new SqlParameter("@Time",DateTime.Now)};
            using (SqlDataReader rd = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTIONAL_PRICE_GetBySkuTime]", parameters))
            {
                if (rd.Read())
                {
                    promPrice = Convert.ToDouble(rd["PRICE"].ToString().Trim());
                }
            }
            return promPrice;
        }

        /// <summary>
        /// The key comes from the arguments and every other value comes from promotionPrice, so
        /// GetAPromotionPrice or a manual assignment must come first. APPROVED_BY is not passed, so
        /// this call cannot change it.
        /// </summary>
        public int UpdateAPromotionPrice(string promotion, string sku)
        {
            SqlParameter[] parameters = new SqlParameter[]{
						new SqlParameter("@SKU", sku),
						new SqlParameter("@PROMOTION", promotion),
						new SqlParameter("@SIZE_TYPE_CODE", promotionPrice.SIZE_TYPE_CODE),
						new SqlParameter("@SIZE", promotionPrice.SIZE),
						new SqlParameter("@COLOR_TYPE_CODE", promotionPrice.COLOR_TYPE_CODE),
						new SqlParameter("@COLOR", promotionPrice.COLOR),
						new SqlParameter("@UNIT", promotionPrice.UNIT),
						new SqlParameter("@PRICE", promotionPrice.PRICE),
						new SqlParameter("@START_DATE", promotionPrice.START_DATE),
						new SqlParameter("@END_DATE", promotionPrice.END_DATE),
						new SqlParameter("@UPDATE_DATE", promotionPrice.UPDATE_DATE),
						new SqlParameter("@USER_ID", promotionPrice.USER_ID)};
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTIONAL_PRICE_Update]", parameters);
        }

        /// <summary>
        /// Deletes by the promotion and SKU key pair and returns the affected-row count, which is 0
        /// when nothing matched.
        /// </summary>
        public int DelAPromotionPrice(string promotion, string sku)
        {
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@SKU", sku),
				new SqlParameter("@PROMOTION", promotion)};

            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTIONAL_PRICE_Del]", parameters);
        }

        /// <summary>
        /// Returns every promotional row for one promotion as a DataSet for list display.
        /// </summary>
        public DataSet GetPromotionPriceByPromotion(string promotion)
        {
            SqlParameter[] parameters ={ new SqlParameter("@PROMOTION", promotion) };
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_PROMOTIONAL_PRICE_GetByPromotion]", parameters);
        }
        #endregion

        #region Customer Price
        /// <summary>
        /// Inserts a row built wholly from custPrice, including its COMPANY_ID, SUB_ID and SKU key.
        /// </summary>
        public int AddCustomerPrice()
        {
            SqlParameter[] parameters = new SqlParameter[]{
			        new SqlParameter("@COMPANY_ID", custPrice.COMPANY_ID),
			        new SqlParameter("@SUB_ID", custPrice.SUB_ID),
			        new SqlParameter("@SKU", custPrice.SKU),
			        new SqlParameter("@SIZE", custPrice.SIZE),
                    new SqlParameter("@UPC_CODE",custPrice.UPC_CODE),
			        new SqlParameter("@UNIT", custPrice.UNIT),
			        new SqlParameter("@SPECIAL_PRICE", custPrice.SPECIAL_PRICE),
			        new SqlParameter("@RETAIL_PRICE", custPrice.RETAIL_PRICE),
			        new SqlParameter("@APPROVED_BY", custPrice.APPROVED_BY),
			        new SqlParameter("@START_DATE", custPrice.START_DATE),
			        new SqlParameter("@END_DATE", custPrice.END_DATE),
			        new SqlParameter("@UPDATE_DATE", custPrice.UPDATE_DATE),
			        new SqlParameter("@USER_ID", custPrice.USER_ID)};
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CUSTOMER_PRICE_Add]", parameters);
        }

        /// <summary>
        /// The COMPANY_ID, SUB_ID and SKU key is taken from the arguments, and the remaining
        /// columns are taken from custPrice.
        /// </summary>
        public int UpdateCustomerPrice(string companyID, string subID, string sku)
        {
            SqlParameter[] parameters = new SqlParameter[]{
						new SqlParameter("@COMPANY_ID", companyID),
						new SqlParameter("@SUB_ID", subID),
						new SqlParameter("@SKU", sku),
						new SqlParameter("@SIZE", custPrice.SIZE),
                        new SqlParameter("@UPC_CODE",custPrice.UPC_CODE),
						new SqlParameter("@UNIT", custPrice.UNIT),
						new SqlParameter("@SPECIAL_PRICE", custPrice.SPECIAL_PRICE),
						new SqlParameter("@RETAIL_PRICE", custPrice.RETAIL_PRICE),
						null,
						new SqlParameter("@START_DATE", custPrice.START_DATE),
						new SqlParameter("@END_DATE", custPrice.END_DATE),
						new SqlParameter("@UPDATE_DATE", custPrice.UPDATE_DATE),
						new SqlParameter("@USER_ID", custPrice.USER_ID)};
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CUSTOMER_PRICE_Update]", parameters);
        }

        public int DelCustomerPrice(string companyID, string subID, string sku)
        {
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@COMPANY_ID", companyID),
				new SqlParameter("@SUB_ID", subID),
				new SqlParameter("@SKU", sku)};

            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CUSTOMER_PRICE_Del]", parameters);
        }

        /// <summary>
        /// Loads the customer-price row for one company, sub-account and SKU into custPrice, or
        /// sets custPrice to null when no row comes back.
        /// </summary>
        public void GetACustomerPrice(string companyID, string subID, string sku)
        {
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@COMPANY_ID", companyID),
				new SqlParameter("@SUB_ID", subID),
				new SqlParameter("@SKU", sku)};
            using (SqlDataReader rd = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_CUSTOMER_PRICE_GetOne]", parameters))
            {
                if (rd.Read())
                {
                    this.custPrice = new CUSTOMER_PRICEInfo();
                    this.custPrice.APPROVED_BY = rd["APPROVED_BY"].ToString().Trim();
                    this.custPrice.COMPANY_ID = rd["COMPANY_ID"].ToString().Trim();
                    this.custPrice.END_DATE = Convert.ToDateTime(rd["END_DATE"].ToString().Trim());
                    this.custPrice.RETAIL_PRICE = Convert.ToDouble(rd["RETAIL_PRICE"].ToString().Trim());
                    this.custPrice.SIZE = rd["SIZE"].ToString().Trim();
                    this.custPrice.SKU = rd["SKU"].ToString().Trim();
                    this.custPrice.SPECIAL_PRICE = Convert.ToDouble(rd["SPECIAL_PRICE"].ToString().Trim());
                    this.custPrice.START_DATE = Convert.ToDateTime(rd["START_DATE"].ToString().Trim());
                    // SUB_ID is parsed with Convert.ToInt32, so a stored value that is not numeric
                    // text throws FormatException here.
                    this.custPrice.SUB_ID = Convert.ToInt32(rd["SUB_ID"].ToString().Trim());
                    this.custPrice.UNIT = rd["UNIT"].ToString().Trim();
                    custPrice.UPC_CODE = rd["UPC_CODE"].ToString().Trim();
                    this.custPrice.UPDATE_DATE = Convert.ToDateTime(rd["UPDATE_DATE"].ToString().Trim());
                    this.custPrice.USER_ID = rd["USER_ID"].ToString().Trim();
                }
                else
                {
                    this.custPrice = null;
                }
            }
        }

        /// <summary>
        /// Passing an empty SKU makes GenSearchSql skip the SKU filter, so this returns every SKU
        /// for the company and sub-account filters.
        /// </summary>
        public DataSet GetCustomerPrices(string companyID, string subID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string sql = GenSearchSql(companyID, subID, "", parameters);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql, parameters.ToArray());
        }

        public DataSet GetCustomerPrices(string companyID, string subID, string sku)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string sql = GenSearchSql(companyID, subID, sku, parameters);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql, parameters.ToArray());
        }

        /// <summary>
        /// Builds a text query on CUSTOMER_PRICE and adds one parameter to the caller's list for
        /// each filter it uses. "where 1=1" lets each filter be appended the same way with " and".
        /// A null or empty argument adds no filter, so all three empty returns the whole table.
        /// Values are wrapped in % for a substring LIKE match and go in as parameters, not as SQL
        /// text. For example, companyID "AC" and sku "12" give two clauses with "%AC%" and "%12%".
        /// SUB_ID is also matched as text, so "1" matches 1, 10 and 21.
        /// </summary>
        private String GenSearchSql(string companyID, string subID, string sku, List<SqlParameter> parameters)
        {
            string sql = "select * from CUSTOMER_PRICE p ";
            string where = " where 1=1 ";
            // The list is filled as a side effect, and the caller must run the returned SQL with
            // this same list or the @ placeholders will be unbound.
            if (!string.IsNullOrEmpty(companyID)) { where += " and p.COMPANY_ID like @COMPANY_ID"; parameters.Add(new SqlParameter("@COMPANY_ID", "%" + companyID + "%")); }
            if (!string.IsNullOrEmpty(subID)) { where += " and p.SUB_ID like @SUB_ID"; parameters.Add(new SqlParameter("@SUB_ID", "%" + subID + "%")); }
            if (!string.IsNullOrEmpty(sku)) { where += " and p.SKU like @SKU"; parameters.Add(new SqlParameter("@SKU", "%" + sku + "%")); }
            sql += where;
            return sql;
        }

        #endregion

        #region Extra Price
        /// <summary>
        /// Inserts from extraPrice, but UPDATE_DATE is always the current time rather than the
        /// field's value.
        /// </summary>
        public int AddExtraPrice()
        {
            SqlParameter[] parameters = new SqlParameter[]{
			        new SqlParameter("@EXTRA_ID", extraPrice.EXTRA_ID),
			        new SqlParameter("@PRICE", extraPrice.PRICE),
			        new SqlParameter("@APPROVED_BY", extraPrice.APPROVED_BY),
			        new SqlParameter("@START_DATE", extraPrice.START_DATE),
			        new SqlParameter("@END_DATE", extraPrice.END_DATE),
			        new SqlParameter("@UPDATE_DATE", DateTime.Now),
			        new SqlParameter("@USER_ID", extraPrice.USER_ID)};
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_EXTRA_PRICE_Add]", parameters);
        }

        /// <summary>
        /// Updates the charge named by extraID using values from extraPrice. UPDATE_DATE is stamped
        /// with the current time, and APPROVED_BY is left out.
        /// </summary>
        public int UpdateExtraPrice(string extraID)
        {
            SqlParameter[] parameters = new SqlParameter[]{
						new SqlParameter("@EXTRA_ID", extraID),
						new SqlParameter("@PRICE", extraPrice.PRICE),
						new SqlParameter("@START_DATE", extraPrice.START_DATE),
						new SqlParameter("@END_DATE", extraPrice.END_DATE),
						new SqlParameter("@UPDATE_DATE", DateTime.Now),
						new SqlParameter("@USER_ID", extraPrice.USER_ID)};
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_EXTRA_PRICE_Update]", parameters);
        }

        public int DelExtraPrice(string extraID)
        {
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@EXTRA_ID", extraID)};

            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_EXTRA_PRICE_Del]", parameters);
        }

        /// <summary>
        /// Loads one extra charge by id into the extraPrice field, or null when absent. The pricing
        /// code calls it with the ids DROPSHIP, EDGETRIM and COOL_LOC.
        /// </summary>
        public void GetAnExtraPrice(string extraID)
        {
            SqlParameter[] parameters = new SqlParameter[]{
				new SqlParameter("@EXTRA_ID", extraID)};
            using (SqlDataReader rd = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_EXTRA_PRICE_GetOne]", parameters))
            {
                if (rd.Read())
                {
                    this.extraPrice = new EXTRA_PRICEInfo();
                    this.extraPrice.EXTRA_ID = rd["EXTRA_ID"].ToString().Trim();
                    this.extraPrice.PRICE = Convert.ToDouble(rd["PRICE"].ToString().Trim());
                    this.extraPrice.APPROVED_BY = rd["APPROVED_BY"].ToString().Trim();
                    this.extraPrice.START_DATE = Convert.ToDateTime(rd["START_DATE"].ToString().Trim());
                    this.extraPrice.END_DATE = Convert.ToDateTime(rd["END_DATE"].ToString().Trim());
                    this.extraPrice.UPDATE_DATE = Convert.ToDateTime(rd["UPDATE_DATE"].ToString().Trim());
                    this.extraPrice.USER_ID = rd["USER_ID"].ToString().Trim();
                }
                else
                {
                    this.extraPrice = null;
                }
            }
        }

        /// <summary>
        /// Returns every extra-charge row through a procedure that takes no parameters.
        /// </summary>
        public DataSet GetAllExtraPrice()
        {
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_EXTRA_PRICE_Select]");
        }

        public DataSet GetExtraPriceByCondition(string extraID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string sql = GenSearchSql2(extraID, parameters);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql, parameters.ToArray());
        }

        /// <summary>
        /// Same pattern as GenSearchSql for EXTRA_PRICE with a single optional substring filter; an
        /// empty extraID returns all rows.
        /// </summary>
        private String GenSearchSql2(string extraID, List<SqlParameter> parameters)
        {
            string sql = "select * from EXTRA_PRICE p ";
            string where = " where 1=1 ";
            if (!string.IsNullOrEmpty(extraID)) { where += " and p.EXTRA_ID like @EXTRA_ID"; parameters.Add(new SqlParameter("@EXTRA_ID", "%" + extraID + "%")); }
            sql += where;
            return sql;
        }
        #endregion

        #region Price
        /// <summary>
        /// Each call creates a new Product and loads the SKU through it, then returns the PRICE on
        /// the loaded product record as the list price.
        /// </summary>
        public double OriginalPrice(string sku)
        {
            Product pl = new Product();
            pl.GetAProduct(sku);
            return pl.product.PRICE;
        }

        /// <summary>
        /// Returns the lowest applicable price for a SKU. A missing promotion or customer price
        /// stays at Double.MaxValue so it can never win the minimum. For example, list 20,
        /// promotion 18 and no customer row give Min(20, 18, MaxValue) = 18.
        /// </summary>
        public double MinPrice(string comID, int subID, string sku)
        {
            double oriPrice = OriginalPrice(sku);
            double proPrice = Double.MaxValue;
            double cusPrice = Double.MaxValue;
            // Compares against the -1 sentinel from GetPromotionalPrice; when a promotion exists,
            // the lookup runs again to fetch the value.
            if (GetPromotionalPrice(sku) != -1)
            {
                proPrice = GetPromotionalPrice(sku);
            }

            // subID is turned to text to match GetACustomerPrice. This call overwrites the
            // custPrice field for the whole object.
            GetACustomerPrice(comID, subID.ToString(), sku);
            if (custPrice != null)
            {
                cusPrice = custPrice.SPECIAL_PRICE;
            }

            return GetMin(oriPrice, proPrice, cusPrice);
        }

        /// <summary>
        /// Two chained Math.Min calls give the smallest of the three values.
        /// </summary>
        private double GetMin(double a, double b, double c)
        {
            double tempmin = Math.Min(a, b);
            tempmin = Math.Min(tempmin, c);
            return tempmin;
        }

        /// <summary>
        /// Fills UNIT_PRICE, SOLD_PRICE and SUBTOTAL on the passed line. A lookup that finds no
        /// product leaves that price at 0 instead of propagating, so a line for an unknown SKU still
        /// gets a subtotal of only its extras; any other failure propagates.
        /// </summary>
        public void GetLinePrice(ORDER_LINEInfo oliInfo, string customerID, int subID)
        {
            // This local holds the per-unit extras total and hides the extraPrice field within
            // this method.
            double extraPrice = 0;

            try
            {
                // UNIT_PRICE keeps the plain list price, while SOLD_PRICE below holds the lowest
                // price, so the line carries both.
                oliInfo.UNIT_PRICE = OriginalPrice(oliInfo.SKU);
            }
            catch (NullReferenceException)
            {
                oliInfo.UNIT_PRICE = 0;
            }

            try
            {
                // MinPrice loads the product again through OriginalPrice, and it also replaces
                // custPrice.
                oliInfo.SOLD_PRICE = MinPrice(customerID, subID, oliInfo.SKU);
            }
            catch (NullReferenceException)
            {
                oliInfo.SOLD_PRICE = 0;
            }

            // Extras are per unit and are added to the sold price before quantity and discount
            // apply.
            extraPrice = CalculateExtraPrice(oliInfo);

            // For example, sold 10, extras 2, quantity 3 and discount 10 give (10 + 2) × 3 × 0.9 =
            // 32.4.
            oliInfo.SUBTOTAL = CalculateSubTotal(oliInfo.SOLD_PRICE, extraPrice, oliInfo.QUANTITY, oliInfo.DISCOUNT);
        }

        /// <summary>
        /// Totals an order from lines whose SUBTOTAL is already filled, as GetLinePrice does. The
        /// overload below sums quantity and subtotals, then the order discount percentage and any
        /// dropship charge are applied.
        /// </summary>
        public void GetWholePrice(ORDERSInfo oInfo, IList<ORDER_LINEInfo> olInfos)
        {
            int Quantity = 0;
            double Amount = 0;
            GetWholePrice(ref Quantity, ref Amount, olInfos);

            oInfo.QUANTITY = Quantity;
            double dropshipCost = 0;
            // The flag must be exactly "Y"; any other value, including lowercase, means no
            // dropship charge.
            if (oInfo.DROPSHIP == "Y")
            {
                GetAnExtraPrice("DROPSHIP");
                // Needs an EXTRA_PRICE row with id DROPSHIP. If there is none, GetAnExtraPrice
                // sets the field to null and this line throws NullReferenceException.
                dropshipCost = extraPrice.PRICE;
            }
            oInfo.AMOUNT = Amount * ((100 - oInfo.DISCOUNT) / 100) + dropshipCost;
        }

        /// <summary>
        /// Sums QUANTITY and SUBTOTAL over the lines into the ref arguments, so an empty list sets
        /// both to 0.
        /// </summary>
        public void GetWholePrice(ref int Quantity, ref double Amount, IList<ORDER_LINEInfo> olInfos)
        {
            int totalQuantity = 0;
            double totalPrice = 0;
            foreach (ORDER_LINEInfo olInfo in olInfos)
            {
                totalQuantity += olInfo.QUANTITY;
                totalPrice += olInfo.SUBTOTAL;
            }

            Quantity = totalQuantity;
            Amount = totalPrice;
        }

        /// <summary>
        /// Prices an invoice from order lines. It sums their SUBTOTALs, applies the invoice
        /// discount, works out TOTAL_AMOUNT from the invoice's charges, then sets FREIGHT from
        /// ship-box sums.
        /// </summary>
        public void GetWholePriceFormOrderLine(INVOICEInfo i, IList<ORDER_LINEInfo> line, IList<string> oList, IList<string> lList)
        {
            double dropshipCost = GetExtraPriceForInvoice(i);



            double invoiceAmount = 0;
            foreach (ORDER_LINEInfo olInfo in line)
            {
                invoiceAmount += olInfo.SUBTOTAL;
            }
            i.AMOUNT = invoiceAmount * ((100 - i.DISCOUNT) / 100);

            i.TOTAL_AMOUNT = i.FREIGHT + i.AMOUNT + i.TAX + i.HANDLING_FEE + dropshipCost - i.PAID_AMOUNT;
            double ShipBoxFreight = 0;
            // oList and lList are parallel. Entry a pairs an order id with an order-line id, both
            // must parse as int, and lList must be at least as long as oList.
            for (int a = 0; a < oList.Count; a++)
            {
                SqlParameter[] parameters = { new SqlParameter("@ORDER_ID", Convert.ToInt32(oList[a])), new SqlParameter("@ORDER_LINE_ID", Convert.ToInt32(lList[a])) };
                DataSet ds = SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_V_WorkAndLine_GetWorkOrderIDByOrderAndLine]", parameters);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // One order line can map to several work orders, and the ship-box freight of
                    // each one is added.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        int workOrderID = Convert.ToInt32(dr["WORK_ORDER_ID"].ToString().Trim());
                        SqlParameter[] para = { new SqlParameter("@WORK_ORDER_ID", workOrderID) };
                        double boxFreight = Convert.ToDouble(SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.StoredProcedure, "[up_SHIP_BOX_GetSumByWorkOrderID]", para));
                        ShipBoxFreight += boxFreight;
                    }
                }
            }
            i.FREIGHT = ShipBoxFreight;
        }

        public void GetWholePriceFormWorkOrderLine(INVOICEInfo i, IList<WORK_ORDER_LINEInfo> line, IList<string> workList)
        {
        }

        /// <summary>
        /// Prices an invoice from shipped-box lines. Each line is quantity × sold price, reduced by
        /// its own discount percentage. The summed amount is then reduced by the invoice discount,
        /// and freight is the sum over the parallel work and box lists.
        /// </summary>
        public void GetWholePriceFormShipBoxLine(INVOICEInfo i, IList<SHIP_BOX_LINEInfo> line, IList<string> work, IList<string> box)
        {
            double dropshipCost = GetExtraPriceForInvoice(i);

            double price = 0;
            double invoiceAmount = 0;

            foreach (SHIP_BOX_LINEInfo sbLineInfo in line)
            {
                price = sbLineInfo.QUANTITY * sbLineInfo.SOLD_PRICE * (1 - sbLineInfo.DISCOUNT / 100);
                invoiceAmount += price;
            }

            i.AMOUNT = invoiceAmount * ((100 - i.DISCOUNT) / 100);

            i.TOTAL_AMOUNT = i.FREIGHT + i.AMOUNT + i.TAX + i.HANDLING_FEE + dropshipCost - i.PAID_AMOUNT;

            double ShipBoxFreight = 0;
            PackingBox pb = new PackingBox();
            // work[k] and box[k] together name one ship box, so box must be at least as long as
            // work.
            for (int k = 0; k < work.Count; k++)
            {
                ShipBoxFreight += pb.GetAShipBox(work[k], box[k]).FREIGHT;
            }
            i.FREIGHT = ShipBoxFreight;
        }

        /// <summary>
        /// Loads the invoice's order and returns its dropship charge, or 0 when the order's flag is
        /// not "Y". As a side effect, this replaces the extraPrice field.
        /// </summary>
        private double GetExtraPriceForInvoice(INVOICEInfo i){

            Order o = new Order();
            ORDERSInfo oInfo = o.GetAnOrder(i.ORDER_ID);

            double dropshipCost = 0;
            if (oInfo.DROPSHIP == "Y")
            {
                GetAnExtraPrice("DROPSHIP");
                dropshipCost = extraPrice.PRICE;
            }

            return dropshipCost;
        
        }


        public double GetInvoiceActurePaid(int OrderID)
        {
            double result = 0;
            Invoice i = new Invoice();
            DataSet invs = i.GetInvoiceByOrderID(OrderID);
            if (invs != null && invs.Tables.Count > 0 && invs.Tables[0].Rows.Count > 0)
            {
                for (int j = 0; j < invs.Tables[0].Rows.Count; j++)
                {
                    result += Convert.ToDouble(invs.Tables[0].Rows[j]["PAID_AMOUNT"].ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// For example, item 100, discount 10, freight 10, handling 5, tax 8 and paid 20 give 100 ×
        /// 0.9 + 10 + 5 + 8 − 20 = 93.
        /// </summary>
        public double CalculateTotalAmountForInvoice(double itemAmount, double freight, double handingFee, double discount, double tax, double paidAmount)
        {
            return itemAmount * (1 - discount / 100) + freight + handingFee + tax - paidAmount;
        }

        /// <summary>
        /// The discount is a percentage applied after the per-unit extras are multiplied by
        /// quantity; see the worked line in GetLinePrice.
        /// </summary>
        public double CalculateSubTotal(double soldPrice, double extraPrice, int quantity, double discount)
        {
            return ((soldPrice + extraPrice) * quantity * (1 - discount / 100));
        }

        /// <summary>
        /// Adds the EDGETRIM charge when EDIGE_TRIM is "Y" and the COOL_LOC charge when COOL_LOC is
        /// "Y". For example, both flags with charges 1.5 and 2 give 3.5. Each charge id needs a
        /// stored row, and afterward this.extraPrice holds the last charge loaded.
        /// </summary>
        public double CalculateExtraPrice(ORDER_LINEInfo oliInfo)
        {
            double extraPrice = 0;
            if (oliInfo.EDIGE_TRIM == "Y")
            {
                GetAnExtraPrice("EDGETRIM");
                extraPrice = extraPrice + this.extraPrice.PRICE;
            }
            if (oliInfo.COOL_LOC == "Y")
            {
                GetAnExtraPrice("COOL_LOC");
                extraPrice = extraPrice + this.extraPrice.PRICE;
            }
            return extraPrice;
        }
        #endregion
    }
}
