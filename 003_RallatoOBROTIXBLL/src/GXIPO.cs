/*
 * Imports an X12 850 purchase-order file and turns it into saved sales orders, one per sub ID that
 * the file lists quantities for. The constructor loads and parses the file, and ProcessEDIOrder
 * then runs the steps in a fixed order. It first empties the EDI_ORDER_LINE work table, then reads
 * header fields (sender, order date, PO number, dates, message) into one ORDERSInfo. Next, each
 * item's PO1/SDQ lines are written into that work table per sub ID and SKU. Finally, the
 * work-table lines are read back per sub ID and each group is saved as an order, reusing the same
 * ORDERSInfo instance each time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using RalroVo.Utility;
using EDI.ASCX12;
using Rallato.OBROTIX.DBUtility;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// Import EDI order from ...*.edi(850)
    /// </summary>
    public class GXIPO
    {
        public static string sourPath = @"c:\GXI850\";
        public static string distPath = @"c:\GXI850Dis\";

        #region Private Members
        private string fileStr;
        private EDIASCX12Document doc;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="str">EDI file path</param>
        public GXIPO(string str)
        {
            // Parsing happens here, so a missing or malformed file fails at construction, before
            // any database work; every Process method reads the parsed this.doc.
            Inital(str);
        }

        private void Inital(string str)
        {
            this.fileStr = str;

            this.doc = new EDIASCX12Document();
            this.doc.Separator = "*";
            this.doc.Load(this.fileStr);
        }

        /// <summary>
        /// The four header passes only set independent fields on the new order, so their order is
        /// free, but ISA must run for COMPANY_ID to be set before FillOrderDefault and the pricing
        /// lookups use it.
        /// </summary>
        private ORDERSInfo GetOrderInfoFromEDI()
        {
            ORDERSInfo order = new ORDERSInfo();
            //fill Interchange Control Header
            ProcessISA(order, this.doc);
            ProcessBEG(order, this.doc);
            ProcessDTM(order, this.doc);
            ProcessMSG(order, this.doc);
            return order;
        }

        /// <summary>
        /// Called once per sub ID, after COMPANY_ID and SUB_ID are set, because every lookup below
        /// is keyed on that pair. Each call also draws a fresh ORDER_ID, so every sub ID gets its
        /// own order number.
        /// </summary>
        private void FillOrderDefault(ORDERSInfo order, IList<ORDER_LINEInfo> orderLineList)
        {
            //NOT null
            order.CASH_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
            order.COMPLETE_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
            order.UPDATE_DATE = DateTime.Now;

            order.ORDER_TYPE = "SALE";
            order.ORDER_METHOD = "EDI";

            order.ORDER_ID = Convert.ToInt32(GenerateID.GenOrderID());
            //SALES info.
            CoveredCompany com = new CoveredCompany();
            // When the lookup returns no row, the sales person stays "0"; the same fallback is
            // used for the second sales person.
            using (SqlDataReader sdr = com.GetPrimary(order.COMPANY_ID, order.SUB_ID))
            {
                order.PRIMARY_SALES = "0";
                if (sdr.Read())
                {
                    order.PRIMARY_SALES = sdr["PERSON_ID"].ToString().Trim();
                }
            }
            using (SqlDataReader sdr = com.GetSecond(order.COMPANY_ID, order.SUB_ID))
            {
                order.SECOND_SALES = "0";
                if (sdr.Read())
                {
                    order.SECOND_SALES = sdr["PERSON_ID"].ToString().Trim();
                }
            }
            //Commission info.
            Commission commission = new Commission();
            using (SqlDataReader sdr = commission.GetPrimary(order.COMPANY_ID, order.SUB_ID))
            {
                order.PRIMARY_COMMISSION = 0f;
                if (sdr.Read())
                {
                    order.PRIMARY_COMMISSION = Convert.ToDouble(sdr["PERCENTAGE"].ToString().Trim());
                }
            }
            using (SqlDataReader sdr = commission.GetSecond(order.COMPANY_ID, order.SUB_ID))
            {
                order.SECOND_COMMISSION = 0f;
                if (sdr.Read())
                {
                    order.SECOND_COMMISSION = Convert.ToDouble(sdr["PERCENTAGE"].ToString().Trim());
                }
            }
            //calc the amount of order
            Price p = new Price();
            double amount = 0f;
            int qty = 0;
            // GetWholePrice fills qty and amount through ref from the lines of this sub ID only,
            // so each order's totals cover just its own lines.
            p.GetWholePrice(ref qty, ref amount, orderLineList);
            order.AMOUNT = amount;
            order.QUANTITY = qty;
            //Other info.

            order.FREIGHT = 0f;

            //get carrier
            Carrier carrier = new Carrier();
            PREFER_CARRIERInfo pre = carrier.GetPrefferedCarrier(order.COMPANY_ID, order.SUB_ID);
            // With no preferred carrier on file the order ships "FEDEX"; likewise, a customer with
            // no credit rating gets the "CASH" term below.
            if (pre == null)
            {
                order.CARRIER = "FEDEX";
            }
            else
            {
                order.CARRIER = pre.CARRIER;
            }

            order.DISCOUNT = 0f;

            Customer customer = new Customer();
            //get term
            CREDIT_RATINGInfo credit = customer.GetCreditRatingByCust(order.COMPANY_ID, order.SUB_ID.ToString());
            if (credit == null)
            {
                order.TERM = "CASH";
            }
            else
            {
                order.TERM = credit.TERM;
            }

            order.PAID_AMOUNT = 0f;
            order.PRIORITY = "REGULAR";
            order.PACKING = "MASTER";
            order.STOCK = "QUICK";
            order.DROPSHIP = "N";
            order.EXPO_ID = string.Empty;
            order.STATUS = "ACTIVE";

            order.ENTERED_BY = Security.LoginUser;
            order.COMPLETE_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
            order.UPDATE_DATE = DateTime.Now;
            order.USER_ID = Security.LoginUser;
        }

        /// <summary>
        /// Only the first ISA line in the interchange envelope is used. Its sender field is mapped
        /// to a company, and its date field becomes ORDER_DATE.
        /// </summary>
        private void ProcessISA(ORDERSInfo orderPara, EDIASCX12Document docPara)
        {
            string ediID = string.Empty;
            string shipDate = string.Empty;

            //get data from EDI Structure
            for (int i = 0; i < docPara.InterchangeEnvelop.LineList.Count; i++)
            {
                if (docPara.InterchangeEnvelop.LineList[i].Line.FieldList[0].Trim()
                    == InterchangeEnvelopType.ISA)
                {
                    ediID = docPara.InterchangeEnvelop.LineList[i].Line.FieldList[(int)ISA.SENDER].Trim();
                    shipDate = docPara.InterchangeEnvelop.LineList[i].Line.FieldList[(int)ISA.ORDERDATE].Trim();
                    break;
                }
            }

            // An unmapped sender yields an empty COMPANY_ID, and the order is still built with it.
            orderPara.COMPANY_ID = GetCustomerIDFromEDIID(ediID);
            // A missing date falls back to the default date rather than failing; a present date is
            // parsed in the short format, unlike the DTM dates below.
            if (string.IsNullOrEmpty(shipDate))
            {
                orderPara.ORDER_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
            }
            else
            {
                orderPara.ORDER_DATE = SecurityHelper.ConvertToDateTimeFormShort(shipDate);
            }
        }

        /// <summary>
        /// Reads only the first transaction set; the first BEG line found supplies the customer PO,
        /// which stays empty if there is none.
        /// </summary>
        private void ProcessBEG(ORDERSInfo orderPara, EDIASCX12Document docPara)
        {
            string custPO = string.Empty;

            //get data from EDI Structure
            for (int i = 0; i < docPara.TransationalSets[0].Header.LineList.Count; i++)
            {
                if (docPara.TransationalSets[0].Header.LineList[i].Line.FieldList[0].Trim()
                    == TransationalSetHeaderType.BEG)
                {
                    custPO = docPara.TransationalSets[0].Header.LineList[i].Line.FieldList[(int)BEG.BEGPO].Trim();

                    break;
                }
            }

            orderPara.CUSTOMER_PO = custPO;
        }

        /// <summary>
        /// Scans every header DTM line of the first transaction set. Qualifier "001" feeds
        /// CANCEL_DATE and "037" feeds SHIP_DATE, so if a qualifier repeats, the last one wins.
        /// Other qualifiers are ignored.
        /// </summary>
        private void ProcessDTM(ORDERSInfo orderPara, EDIASCX12Document docPara)
        {
            string cancelDate = string.Empty;
            string shipDate = string.Empty;

            //get data from EDI Structure
            for (int i = 0; i < docPara.TransationalSets[0].Header.LineList.Count; i++)
            {
                if (docPara.TransationalSets[0].Header.LineList[i].Line.FieldList[0].Trim()
                    == TransationalSetHeaderType.DTM)
                {
                    string dateQul = docPara.TransationalSets[0].Header.LineList[i].Line.FieldList[(int)DTM.DTMCODE].Trim();
                    switch (dateQul)
                    {
                        case "001":
                            cancelDate = docPara.TransationalSets[0].Header.LineList[i].Line.FieldList[(int)DTM.DTMDATE].Trim();
                            break;
                        case "037":
                            shipDate = docPara.TransationalSets[0].Header.LineList[i].Line.FieldList[(int)DTM.DTMDATE].Trim();
                            break;
                    }
                }
            }

            //always
            if (string.IsNullOrEmpty(cancelDate))
            {
                orderPara.CANCEL_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
            }
            else
            {
                orderPara.CANCEL_DATE = SecurityHelper.ConvertToDateTimeFormNoSeparator(cancelDate);
            }

            if (string.IsNullOrEmpty(shipDate))
            {
                orderPara.SHIP_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
            }
            else
            {
                orderPara.SHIP_DATE = SecurityHelper.ConvertToDateTimeFormNoSeparator(shipDate);
            }
        }

        /// <summary>
        /// Field 1 of the first MSG line becomes the order instruction; with no MSG line the
        /// instruction is empty.
        /// </summary>
        private void ProcessMSG(ORDERSInfo orderPara, EDIASCX12Document docPara)
        {
            string instruction = string.Empty;

            //get data from EDI Structure
            for (int i = 0; i < docPara.TransationalSets[0].Header.LineList.Count; i++)
            {
                if (docPara.TransationalSets[0].Header.LineList[i].Line.FieldList[0].Trim()
                    == TransationalSetHeaderType.MSG)
                {
                    instruction = docPara.TransationalSets[0].Header.LineList[i].Line.FieldList[1].Trim();

                    break;
                }
            }

            orderPara.INSTRUCTION = instruction;
        }

        private void AddToOrder(ORDERSInfo order)
        {
            EDIUtility edi = new EDIUtility();
            IList<string> subIDList = edi.GetSubIDList();
            for (int i = 0; i < subIDList.Count; i++)
            {
                string subID = subIDList[i];
                IList<ORDER_LINEInfo> list = edi.GetOrderLineListBySubID(subID);
                //make cross-reference -- table orders , order_line
                order.SUB_ID = Convert.ToInt32(subID);
                FillOrderDefault(order, list);
                for (int j = 0; j < list.Count; j++)
                {
                    list[j].ORDER_ID = order.ORDER_ID;
                    list[j].ORDER_LINE_ID = j + 1;
                }
                AddAnOrder(order, list);
            }
        }

        /// <summary>
        /// Walks each item group of the first transaction set. A PO1 line sets the UPC, SKU, size
        /// and edge trim, and every later SDQ line in the same group is split by sub ID using those
        /// values. An SDQ line that comes before any PO1 in its group uses empty values.
        /// </summary>
        private void ProcessEDIOrderLine(ORDERSInfo order)
        {
            for (int i = 0; i < (this.doc.TransationalSets[0].Items.Count); i++)
            {
                EDIItemCollection item = doc.TransationalSets[0].Items[i];

                string upc = string.Empty;
                string sku = string.Empty;
                double price = 0;
                string size = string.Empty;
                string edgeTrim = string.Empty;

                for (int j = 0; j < item.LineList.Count; j++)
                {
                    string str = item.LineList[j].Line.FieldList[0].Trim();
                    if (str == TransationalSetItemType.PO1)
                    {
                        upc = item.LineList[j].Line.FieldList[(int)PO1.PO1UPCCODE].Trim();
                        // The first six UPC characters are compared with the vendor code; a UPC
                        // shorter than six characters makes Substring throw here.
                        string ven = upc.Substring(0, 6);
                        if (ven == EDIUtility.OBROTIXVendorCode)
                        {
                            sku = item.LineList[j].Line.FieldList[(int)PO1.PO1SKU].Trim();
                            if (checkSKU(sku))
                            {
                                EDIUtility eu = new EDIUtility();
                                PRODUCT_WITH_SIZEInfo proInfo = eu.GetProductWithSizeByUPC(upc);
                                string sizeCode = string.Empty;
                                if (proInfo != null)
                                {
                                    sizeCode = proInfo.SIZE;
                                }
                                else
                                {
                                    sizeCode = string.Empty;
                                }
                                size = GetSize(sizeCode);
                                edgeTrim = GetEdgeTrim(upc);
                            }
                            else
                            {
                                // A vendor UPC whose SKU fails the check is kept with a "?"
                                // prefix, and a UPC from another vendor gets a "#" prefix. Both
                                // still reach the work table with a blank size, so they are marked
                                // there rather than dropped.
                                sku = "?" + upc;//not find upc in data base
                                size = GetSize(string.Empty);
                            }
                        }
                        else
                        {
                            sku = "#" + upc;//not this vendor's
                            price = 0;
                            size = GetSize(string.Empty);
                        }
                    }
                    if (str == TransationalSetItemType.SDQ)
                    {
                        // SDQ fields come in pairs of sub ID and quantity that step by two. For
                        // example, if the first pair is at fields 3 and 4 and the line has 8
                        // fields, pairs (3,4) and (5,6) are read; then i1 becomes 8 and the loop
                        // stops. Non-numeric fields make Convert.ToInt32 throw.
                        int i0 = (int)SDQ.SDQSUBID;
                        int i1 = (int)SDQ.SDQQTY;
                        int max = item.LineList[j].Line.FieldList.Count;
                        while (i1 < max)
                        {
                            int subID = Convert.ToInt32(item.LineList[j].Line.FieldList[i0].Trim());
                            int quantity = Convert.ToInt32(item.LineList[j].Line.FieldList[i1].Trim());
                            AddToEDIOrderLine(order, subID, quantity, upc, sku, price, size, edgeTrim);

                            i0 += 2;
                            i1 += 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// if EDI line is not exist, add it; 
        /// otherwise, update it
        /// </summary>
        /// <param name="order"></param>
        /// <param name="subID"></param>
        /// <param name="upc"></param>
        /// <param name="sku"></param>
        /// <param name="price"></param>
        /// <param name="size"></param>
        private void AddToEDIOrderLine(ORDERSInfo order, int subID, int quantity, string upc, string sku,
            double price, string size, string edgeTrim)
        {
            // Looks up the work-table row for this sub ID and SKU. The ORDER_LINEInfo built here
            // exists only to be priced for this company and sub ID; its SOLD_PRICE, UNIT_PRICE and
            // SUBTOTAL are whatever GetLinePrice leaves on it.
            EDIUtility edi = new EDIUtility();
            EDI_ORDER_LINEInfo oneEDI = edi.GetOne(subID, sku);
            ORDER_LINEInfo line = new ORDER_LINEInfo();
            {
                line.SKU = sku;
                line.QUANTITY = quantity;
                line.EDIGE_TRIM = edgeTrim;
                line.COOL_LOC = "N";
                line.DISCOUNT = 0;
            }
            Price p = new Price();
            p.GetLinePrice(line, order.COMPANY_ID, subID);
            if (oneEDI == null)
            {
                //Edi line is not exist
                EDI_ORDER_LINEInfo insertLine = new EDI_ORDER_LINEInfo();
                insertLine.ORDER_ID = 0;
                insertLine.ORDER_LINE_ID = 0;
                insertLine.SUB_ID = subID;
                insertLine.SKU = sku;
                insertLine.SIZE63 = 0;
                insertLine.SIZE64 = 0;
                insertLine.SIZE65 = 0;
                insertLine.SIZE66 = 0;
                insertLine.SIZE67 = 0;
                insertLine.SIZE70 = 0;
                insertLine.SIZE71 = 0;
                insertLine.SIZE72 = 0;
                insertLine.SIZE73 = 0;
                insertLine.SIZE74 = 0;
                insertLine.SIZE75 = 0;
                insertLine.SIZE76 = 0;
                insertLine.SIZEL = 0;
                insertLine.SIZEM = 0;
                insertLine.SIZES = 0;
                insertLine.SIZEXL = 0;
                insertLine.SIZE62 = 0;
                insertLine.COLOR = string.Empty;
                insertLine.EDIGE_TRIM = edgeTrim;
                insertLine.COOL_LOC = "N";
                insertLine.QUANTITY = 0;
                insertLine.DISCOUNT = 0;
                insertLine.UNIT = "EACH";
                insertLine.QTY_BALANCE = 0;
                insertLine.COMPLETE_DATE = Convert.ToDateTime(SecurityHelper.DefaultDate);
                insertLine.SOLD_PRICE = line.SOLD_PRICE;
                insertLine.UNIT_PRICE = line.UNIT_PRICE;
                insertLine.SUBTOTAL = 0;
                edi.AddEDIOrderLine(insertLine);
                edi.UpdEDIOrderLine(subID, sku, size, quantity, line.SUBTOTAL);
            }
            else
            {
                //exist
                edi.UpdEDIOrderLine(subID, sku, size, quantity, line.SUBTOTAL);
            }
        }

        /// <summary>
        /// Size.DeSize turns the product's size code into the size passed to UpdEDIOrderLine; an
        /// empty code is passed when the product or SKU is unknown.
        /// </summary>
        private string GetSize(string sizeCode)
        {
            return Size.DeSize(sizeCode);
        }

        private bool checkSKU(string sku)
        {
            EDIUtility edi = new EDIUtility();
            return edi.CheckSKU(sku);
        }

        /// <summary>
        /// Get edge trim status (of flooring)
        /// </summary>
        /// <param name="upc"></param>
        private string GetEdgeTrim(string upc)
        {
            // Products not found by UPC default to "N".
            string edgeTrim = "N";
            Product pro = new Product();
            PRODUCTInfo proInfo = pro.GetAProductByUPC(upc);
            if (proInfo != null)
            {
                edgeTrim = proInfo.EDGE_TRIM;
            }
            return edgeTrim;
        }

        /// <summary>
        /// Returns an empty string when the EDI sender has no customer mapping.
        /// </summary>
        private string GetCustomerIDFromEDIID(string ediID)
        {
            string companyID = string.Empty;
            EDIUtility edi = new EDIUtility();
            EDI_CUSTOMER edicustomer = edi.GetCompanyIDByEDICustomerID(ediID);
            if (edicustomer != null)
            {
                companyID = edicustomer.COMPANY_ID;
            }

            return companyID;
        }

        /// <summary>
        /// Saves the order header and its lines in one call to Order.Add, passing null for its
        /// third argument.
        /// </summary>
        private void AddAnOrder(ORDERSInfo order, IList<ORDER_LINEInfo> lines)
        {
            Order o = new Order();
            o.Add(order, lines, null);
        }

        /// <summary>
        /// Del unbalanced lines
        /// </summary>
        private bool DelEDIOrderLine()
        {
            // Any exception from the delete procedure is swallowed and reported as false, and the
            // caller turns that into an abort.
            try
            {
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_EDI_ORDER_LINE_Del]");
                return true;
            }
            catch
            {
                return false;
            }

        }
        #endregion

        #region Public Method
        /// <summary>
        /// The steps must run in this order. The work table is cleared first so that lines from
        /// earlier imports cannot be saved with this file. The header is read before the lines
        /// because pricing needs COMPANY_ID. AddToOrder runs last because it reads back what
        /// ProcessEDIOrderLine wrote.
        /// </summary>
        public void ProcessEDIOrder()
        {
            //Clear Temptable EDI_ORDER_LINE; if it stays full, import nothing rather than merge its lines
            if (!DelEDIOrderLine())
            {
                throw new ApplicationException("EDI_ORDER_LINE could not be cleared; the 850 is not imported.");
            }
            //Proccess ISA, BEG, DTM, MSG
            ORDERSInfo order = GetOrderInfoFromEDI();
            //process ST
            ProcessEDIOrderLine(order);
            //Add to DataBase
            AddToOrder(order);
        }
        #endregion
    }
}
