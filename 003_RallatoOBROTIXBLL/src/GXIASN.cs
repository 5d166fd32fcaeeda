/*
 * Builds an outbound 856 ship-notice document as text, one segment per line, for an invoice chosen
 * by order ID, invoice ID or PO. Write loads the invoice header into fields. GenTag then emits the
 * fixed header segments, walks each matching work order's ship boxes and their lines, and closes
 * with the trailer. Every Gen method appends to the shared result builder and advances shared
 * counters, so the output is only consistent when they run in GenTag's order.
 */
using System;
using System.Data;
using Rallato.OBROTIX.DBUtility;
using System.Collections.Generic;
namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// An instance keeps its builder and counters between calls, and only hlCounter, linCounter and
    /// sn1Counter are reset. A second Write on the same instance therefore appends to the earlier
    /// text and keeps adding to the segment count.
    /// </summary>
    public class GXIASN
    {
        private string mySql=string.Empty;
        System.Text.StringBuilder result= new System.Text.StringBuilder();
        private string separator="*";
        private string custID=string.Empty;
        private int subID = 0;
        private int invoiceID = 0;
        /// <summary>
        /// Holds the number the next HL segment will get. Write sets it to 1, and GenHLS and GenHLO
        /// advance it past their literal numbers 1 and 2 without reading it.
        /// </summary>
        private int hlCounter=0;
        private int hlLevelCounter=0;
        /// <summary>
        /// Number of the most recent pack HL, which each following item HL cites as its parent.
        /// </summary>
        private int hlPack = 0;
        /// <summary>
        /// Counts every segment from ISA through the last SN1. The closing CTT, SE, GE and IEA
        /// lines are not added, and SE reports this total.
        /// </summary>
        private int cntlCounter = 0;
        //LIN segment number
        private int linCounter = 0;
        //SN1 segment number
        private int sn1Counter = 0;
        /// <summary>
        /// Number of ship boxes found for the invoice, written into the shipment TD1.
        /// </summary>
        private int boxCounter = 0;
        private string po=string.Empty;
        private string upc=string.Empty;
        private string trackID=string.Empty;
        private string boxID=string.Empty;

        public int InvoiceID
        {
            get { return invoiceID; }
        }
        
        
        /// <summary>
        /// Returns the whole text built so far. If no invoice row matches, the invoice ID,
        /// customer, sub ID and PO fields keep their earlier values (zero or empty on a new
        /// instance), and the segments are still written.
        /// </summary>
        public string Write(int argInvoiceID, int argOrderID, string argPO)
        {
            string boxSql = string.Empty;
            string boxLineSql = string.Empty;
            string whereSql = string.Empty;
            string inboxID = string.Empty;
            hlCounter = 1; //Initial HL counter for ISA,GS functional group
            whereSql=GetWhereSql(argInvoiceID, argOrderID, argPO);

            // An empty where clause selects every invoice, and only the first row returned is
            // used.
            mySql = "select INVOICE_ID,COMPANY_ID,SUB_ID,ORDER_ID,PO from INVOICE " + whereSql;
            DataSet ds = SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, mySql);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // A NULL INVOICE_ID or SUB_ID becomes an empty string, which Convert.ToInt32
                // rejects with a FormatException.
                invoiceID = Convert.ToInt32(dr["INVOICE_ID"].ToString().Trim());
                custID = dr["COMPANY_ID"].ToString().Trim();
                subID = Convert.ToInt32(dr["SUB_ID"].ToString().Trim());
                po = dr["PO"].ToString().Trim();
            }
            GenTag(argInvoiceID, whereSql, boxSql, inboxID, boxLineSql);
            return result.ToString();
        }

        /// <summary>
        /// Picks one filter by precedence: a positive order ID wins, then a positive invoice ID,
        /// then a non-empty PO. For example, order 0 with invoice 15 gives "where INVOICE_ID=15",
        /// and all three unset gives an empty string.
        /// </summary>
        private string GetWhereSql(int argInvoiceID, int argOrderID, string argPO)
        {
            string result = string.Empty;
            if (argOrderID > 0)
            {
                result = "where ORDER_ID=" + argOrderID.ToString();
            }
            else
            {
                if (argInvoiceID > 0)
                {
                    result = "where INVOICE_ID=" + argInvoiceID.ToString();
                }
                else
                {
                    if (!string.IsNullOrEmpty(argPO))
                    {
                        // Single quotes are doubled so the PO stays inside the literal; for
                        // example, O'K becomes 'O''K'.
                        result = "where PO='" + argPO.Replace("'", "''") + "'";
                    }
                }

            }
            return result;
         }

        /// <summary>
        /// Segments follow the hierarchy: shipment level (HL 1), then order level (HL 2), then a
        /// pack level for each box and an item level under it for each box line. The where clause
        /// built for INVOICE is reused against WORK_ORDER, so an order or invoice filter needs
        /// those same column names there.
        /// </summary>
        private void GenTag(int argInvoiceID ,string whereSql,string boxSql,string inboxID,string boxLineSql)
        {
            GenISA();
            GenGS();
            GenST();
            GenBSN();
            GenHLS();
            GenTD1S(invoiceID);
            GenTD5S();
            GenREFS();
            GenDTMS();
            GenN1S();
            GenHLO();
            GenPRF();
            GenREFO();
            GenN1O();
            //Initial counter for LIN segment
            linCounter = 1;
            //Initial counter for SN1 segment
            sn1Counter = 1;
            // WORK_ORDER keys the PO as CUSTOMER_PO.
            whereSql = whereSql.Replace("where PO=", "where CUSTOMER_PO=");
            // Ordering by WORK_ORDER_ID fixes the order of the boxes, and with it the HL, LIN and
            // SN1 numbering.
            mySql = "select WORK_ORDER_ID from WORK_ORDER " + whereSql + " order by WORK_ORDER_ID";
            DataSet dsWorkOrder = SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, mySql);

            if (dsWorkOrder != null && dsWorkOrder.Tables.Count > 0 && dsWorkOrder.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drWorkOrder in dsWorkOrder.Tables[0].Rows)
                {
                    string workOrderID=drWorkOrder["WORK_ORDER_ID"].ToString().Trim();
                    PackingBox packBoxBLL=new PackingBox();
                    IList<Rallato.OBROTIX.Model.SHIP_BOXInfo> shipBoxList=packBoxBLL.GetShipBoxListByWorkOrderID(Convert.ToInt32(workOrderID));
                    foreach (Rallato.OBROTIX.Model.SHIP_BOXInfo shipBox in shipBoxList)
                    {
                         inboxID = workOrderID + shipBox.BOX_ID;
                         // Tracking and box values get a leading space before going into MAN. The
                         // box value is the work order ID followed directly by the box ID, so work
                         // order 12 with box 3 gives " 123".
                         trackID = " " + shipBox.TRACKING_ID;                      
                        boxID = " " + shipBox.WORK_ORDER_ID.ToString() + shipBox.BOX_ID;
                        GenHLP();
                        GenMAN(trackID, boxID);

                        IList<Rallato.OBROTIX.Model.SHIP_BOX_LINEInfo> shipBoxLineList = packBoxBLL.GetShipBoxLineList(shipBox.BOX_ID, shipBox.WORK_ORDER_ID.ToString());
                        foreach (Rallato.OBROTIX.Model.SHIP_BOX_LINEInfo shipBoxLine in shipBoxLineList)
                        {
                            // LIN and SN1 numbers run across all boxes rather than restarting per
                            // box, so the two stay equal on each line.
                            upc = shipBoxLine.SKU;
                            GenHLI();
                            GenLIN(upc);
                            GenSN1(shipBoxLine.QUANTITY.ToString());
                        }
                    }

                }
               
            }
            
            GenCTT();
        }

        private void GenISA()
        {
            // Envelope values are fixed text. Only the date and the HHmm time come from the clock,
            // each from its own read of DateTime.Now.
            result.Append("ISA*00*          *00*          *08*5550100001     *12");
            result.Append("*5550100002     " + separator);
            result.Append(RalroVo.Utility.SecurityHelper.GetShortDateTime(DateTime.Now) + separator);
            result.Append(DateTime.Now.ToString("HHmm") + "*U*00200*         *0*P*>");
                       
            cntlCounter++;
            AppendEndTag();
        }

        public  void GenGS()
        {
            result.Append("GS*SH*08*12" + separator + RalroVo.Utility.SecurityHelper.GetDateTime(DateTime.Now) + separator + RalroVo.Utility.SecurityHelper.GetDateTime(DateTime.Now) + "**X*004010VICS");
            cntlCounter++;
            AppendEndTag();
        }

        public void GenST()
        {
            result.Append("ST*856");
            cntlCounter++;
            AppendEndTag();
        }

        public void GenBSN()
        {
            result.Append("BSN*00*" + po + "-" + invoiceID.ToString() + separator + RalroVo.Utility.SecurityHelper.GetDateTime(DateTime.Now)
                + separator + DateTime.Now.ToString("HHmm") + "*0001");
            cntlCounter++;
            AppendEndTag();
        }

        public void GenHLS()
        {
            // The shipment HL is written with the literal number 1 and no parent, matching
            // hlCounter's start value.
            result.Append("HL*1**S");
            hlCounter++;
            // hlLevelCounter reaches 2 after GenHLO, and every pack level cites that value as
            // its parent; an item level cites the carton above it.
            hlLevelCounter++;
            cntlCounter++;
            AppendEndTag();
         }
     
        /// <summary>
        /// Generate TD1 segment of Root in ASN file.
        /// </summary>
        public void GenTD1S(int argInvoiceID)
        {
            boxCounter = GetNumBoxes(argInvoiceID);
            result.Append("TD1*CTN99*" + boxCounter.ToString() + "*******0*01");
            cntlCounter++;
            AppendEndTag();
        }

        public void GenTD5S()
        {
            result.Append("TD5** 2*U");
            cntlCounter++;
            AppendEndTag();
         }

        public void GenREFS()
        {
            result.Append("REF*BM*" + invoiceID.ToString());
            cntlCounter++;
            AppendEndTag();
          }

        public void GenDTMS()
        {
            result.Append("DTM*011*" + RalroVo.Utility.SecurityHelper.GetDateTime(DateTime.Now));
            cntlCounter++;
            AppendEndTag();
        }

        public void GenN1S()
        {
            // PadLeft gives at least four digits: sub ID 7 becomes "0007", while 12345 stays
            // unchanged.
            result.Append("N1*ST**92*" + subID.ToString().PadLeft(4,'0'));
            cntlCounter++;
            AppendEndTag();
        }

        private void GenHLO()
        {
            // Also written with a literal number 2; hlLevelCounter becomes 2 here.
            result.Append("HL*2**O");
            hlCounter++;
            hlLevelCounter++;
            cntlCounter++;
            AppendEndTag();
         }
    
        private void GenPRF()
        {
            result.Append("PRF*" + po);
            cntlCounter++;
            AppendEndTag();
         }

        private void GenTD1O()
        {
            result.Append("TD1*CTN99*" + boxCounter.ToString());
            cntlCounter++;
            AppendEndTag();
        }
        
        private void GenREFO()
        {
            result.Append("REF*IV*" + invoiceID.ToString());
            cntlCounter++;
            AppendEndTag();
         }

        private void GenN1O()
        {
            result.Append("N1*BY **92*"+subID.ToString().PadLeft(4,'0'));
            cntlCounter++;
            AppendEndTag();
        }

        private void GenHLP()
        {
            hlPack = hlCounter;
            result.Append("HL" + separator+hlCounter.ToString()+separator+hlLevelCounter.ToString()+separator+"P");
            cntlCounter++;
            hlCounter++;
            AppendEndTag();
        }

        private void GenMAN(string trackID, string boxID)
        {
            result.Append( "MAN*CP*" + trackID);
            cntlCounter++;
            AppendEndTag();
            result.Append( "MAN*GM*" + boxID);
            cntlCounter++;
            AppendEndTag();
        }


        private void GenHLI()
        {
            result.Append("HL" + separator + hlCounter.ToString() + separator + hlPack.ToString() + separator + "I");
            cntlCounter++;
            hlCounter++;
            AppendEndTag();
        }

        private void GenLIN(string upc)
        {
            result.Append("LIN" + separator + linCounter.ToString() + separator + "UP" + separator+upc);
            cntlCounter++;
            linCounter++;
            AppendEndTag();
        }


        private void GenSN1(string quantity)
        {
            result.Append("SN1" + separator + sn1Counter.ToString() + separator + quantity + separator + "EA");
            cntlCounter++;
            sn1Counter++;
            AppendEndTag();
        }

        private void GenCTT()
        {
            // hlCounter is one past the last HL number written, so subtracting one gives the HL
            // count; the example above gives CTT*5.
            result.Append("CTT" + separator + Convert.ToString(hlCounter - 1));
            AppendEndTag();
            // SE carries the segment count from cntlCounter, while the GE and IEA counts are fixed
            // text.
            result.Append("SE*"+cntlCounter.ToString());
            AppendEndTag();
            result.Append("GE*000001");
            AppendEndTag();
            result.Append("IEA*00001");
            AppendEndTag();
         }

        private int GetNumBoxes(int argInvoiceID)
        {
            int result = 0;
            PackingBox packingBoxLogic = new PackingBox();
           DataSet dsShipBox= packingBoxLogic.GetShipBoxByInvoice(argInvoiceID);
           if (dsShipBox != null && dsShipBox.Tables.Count > 0 && dsShipBox.Tables[0].Rows.Count > 0)
           {
                // The count is the number of rows returned; no result set or no rows gives 0.
                result = dsShipBox.Tables[0].Rows.Count;
           }
            return result;
        }

        private void AppendEndTag()
        {
            // Every segment ends with CRLF, which is also what separates the segments in the
            // returned text.
            result.Append("\r\n");
        }

    }
}
