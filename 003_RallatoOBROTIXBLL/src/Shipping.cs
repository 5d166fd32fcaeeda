using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Xml;
using System.Text;
using Rallato.OBROTIX.Model;

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// Abstract a class of shipping
    /// </summary>
    public  class Shipping
    {
        public Shipping()
        { 
        
        }
        
        public bool IsPrintSuccess = false;

        private SHIP_BOXInfo box;

        public SHIP_BOXInfo Box
        {
            get { return box; }
            set { box = value; }
        }

        public DateTime ShipDateTime;

        //send the default company info
        protected COMPANYInfo company
        {
            get
            {
                Customer custOnly = new Customer();
                WorkTickets ticket = new WorkTickets();
                // Each read of company makes three lookups: box to work order, work order to
                // order, order to company. Box must be set first, or this throws a null reference.
                WORK_ORDERInfo workOrderInfo = ticket.GetAnWorkOrder(box.WORK_ORDER_ID);
                Order order = new Order();
                ORDERSInfo orderInfo = order.GetAnOrder(workOrderInfo.ORDER_ID);
                return custOnly.GetACompany(orderInfo.COMPANY_ID,orderInfo.SUB_ID);
            }
        }
        protected PREFER_CARRIERInfo preCarrier
        {
            get
            {
                Carrier carrier = new Carrier();
                // Reading preCarrier runs the whole company lookup chain again before the carrier
                // lookup.
                COMPANYInfo c = this.company;
                return carrier.GetPrefferedCarrier(c.COMPANY_ID, c.SUB_ID);
            }
        }
        /// <summary>
        /// The label folder must already exist. File.Create does not create folders, so a
        /// missing folder shows up only as the caught exception message.
        /// </summary>
        private const string LABELFOLDER = @"C:\Label\";
        protected Hashtable AccountInfo;

        protected string url;
        protected string labelContentPath = "//OutboundLabel";
        protected string exeName=".png";
        
        //encoder
        protected Encoding encoding = new UTF8Encoding();

        #region virtual method that should be overrident

        /// <summary>
        /// send the  PostData and return the prepared message
        /// </summary>
        /// <param name="PostData"></param>
        /// <returns></returns>
        public virtual string SendShipping(byte[] requestData) 
        {
            // url must be set before this call, or WebRequest.Create throws. Subclasses set it
            // just before sending.
            HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);

            httpRequest.Method = "POST";
            // The content type is sent as given, even though the body is XML text.
            httpRequest.ContentType = "image/gif";
            httpRequest.ContentLength = requestData.Length;
            httpRequest.Referer = "OBROTIX Server";

            Stream requestStream = httpRequest.GetRequestStream();
            requestStream.Write(requestData, 0, requestData.Length);
            requestStream.Close();

            using (HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse())
            using (StreamReader responseStreamReader = new StreamReader(httpResponse.GetResponseStream(),
                System.Text.Encoding.Default))
            {
                // The reply is decoded with the machine's default code page, so non-ASCII text in the
                // reply depends on the server's settings.
                return responseStreamReader.ReadToEnd();
            }
        }

        /// <summary>
        ///convert PostData to the request datagram
        /// </summary>
        /// <param name="PostData"></param>
        /// <returns></returns>
        public virtual byte[] SetShipping(string PostData)
        {
            //convert to response binary data.
            byte[] bp = new byte[PostData.Length];
            // UTF-8 unless a subclass sets another encoding, so an accented name in an address
            // is sent as written, as the request's UTF-8 declaration says.
            bp = encoding.GetBytes(PostData);

            return bp;
        }

        /// <summary>
        /// parse the reply datagram and print the label with encoded image data
        /// </summary>
        /// <param name="replyXml"></param>
        /// <returns></returns>
        public virtual string PrintLable(string replyXml)
        {
            string result = "";
            //convert string data to xmldoc, get http response stream.
            XmlDocument replyDoc = new XmlDocument();
            // LoadXml throws on a reply that is not well-formed XML, so an HTML error page from
            // the carrier shows up as an XmlException.
            replyDoc.LoadXml(replyXml);

            if (IsSendSucessfully(replyDoc))
            {
                //change the XML label data to image 
                XmlNode graphicNode = replyDoc.SelectSingleNode(this.labelContentPath);
                //convert xmlnode to string.
                string graphicPrint = graphicNode.InnerText;
                replyDoc = null;
                graphicNode = null;
                byte[] bi = new byte[graphicPrint.Length];
                // The label node text must be valid base64, or FromBase64String throws. That
                // exception is not caught here.
                bi = Convert.FromBase64String(graphicPrint);

                //get the label file name.
                string fileN = this.box.WORK_ORDER_ID.ToString() + this.box.BOX_ID.ToString() + exeName;
                
                //open and write name to local disk folder.
                
                FileStream fs = null;
                try
                {
                    // Create truncates an existing file, so a reprinted label replaces the old one
                    // whole.
                    fs = File.Create(LABELFOLDER+fileN);
                    fs.Write(bi, 0, bi.Length);

                    result = "Please Check Labels in C:\\Label\\,Labels are there!";
                    this.IsPrintSuccess = true;
                }
                catch (Exception e)
                {
                    result = e.Message;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Flush();
                        fs.Close();
                    }
                }

            }
            else
            {
                result = replyDoc.OuterXml;
            }
            return result;
        }

        /// <summary>
        /// check the sendShipment reply is succssfull or not
        /// </summary>
        /// <param name="replyDoc"></param>
        /// <returns></returns>
        protected virtual bool IsSendSucessfully(XmlDocument replyDoc) 
        {
            // This throws unless a subclass overrides it, which forces each carrier to supply its
            // own success test.
            throw new Exception("did not override the  mehtod for special company");
        }

        /// <summary>
        /// get the frieght from reply xml
        /// </summary>
        /// <param name="replyXml"></param>
        /// <returns></returns>
        public virtual double GetFreight(string replyXml) 
        {
            return 0.0;
        }

        /// <summary>
        /// get the tracking number from reply xml
        /// </summary>
        /// <param name="replyXml"></param>
        /// <returns></returns>
        public virtual string GetTrackingNumber(string replyXml) 
        {
            return "";
        }

        /// <summary>
        /// Get the Post Data string 
        /// </summary>
        /// <returns></returns>
        public virtual string GetPostData() 
        {
            return "";
        }
        #endregion
    }
}
