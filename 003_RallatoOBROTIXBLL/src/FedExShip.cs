/*
 * Builds a carrier ship request as XML for one packed box, sends it, and reads the carrier's
 * reply. The constructor fills AccountInfo with fixed account, origin and label settings.
 * GenerateShipRequest merges those settings with data fetched for the box: the work order, the
 * customer's SHIP address and phone, a drop-ship address, the shipping contact and the payment
 * method. GetPostData serializes the request, SetShipping and SendShipping set the encoding and
 * gateway address before handing off to the Shipping base, and the remaining overrides read
 * success, freight and tracking number from the reply XML.
 */
using System.Collections;
using System.Data.SqlClient;
using System.Xml;
using System.IO;

namespace Rallato.OBROTIX.BLL
{
	/// <summary>
	/// Specialises the Shipping base for one carrier; AccountInfo, ShipDateTime, Box, company,
	/// preCarrier, url and encoding come from that base.
	/// </summary>
	public class FedExShip:Shipping
	{
		
		/// <summary>
		/// Replaces AccountInfo with a new table of fixed settings; each key is added once, since
		/// Hashtable.Add throws on a duplicate. GenerateShipRequest reads these entries by exact
		/// key, so a renamed key here must be renamed at its lookup too.
		/// </summary>
		public FedExShip()
		{
			AccountInfo = new Hashtable();
			AccountInfo.Add("CustomerTraditionalIdentifer","OBROTIX");
			AccountInfo.Add("AccountNumber","YOUR_FEDEX_ACCOUNT_NUMBER");
			AccountInfo.Add("MeterNumber","YOUR_FEDEX_METER_NUMBER");
			AccountInfo.Add("CarrierCode","FDXG");
			AccountInfo.Add("DropoffType","REGULARPICKUP");
			AccountInfo.Add("Service","FEDEXGROUND");
			AccountInfo.Add("Packaging","YOURPACKAGING");
			AccountInfo.Add("WeightUnits","LBS");
			AccountInfo.Add("CurrencyCode","USD");
			AccountInfo.Add("PersonName","Alex");
			AccountInfo.Add("CompanyName","OBROTIX");
			AccountInfo.Add("PhoneNumber","2125550100");
			AccountInfo.Add("Line1","OBROTIX Line1");
			AccountInfo.Add("Line2","OBROTIX Line1");
			AccountInfo.Add("City","OBROTIX Line1");
			AccountInfo.Add("StateOrProvinceCode","TX");
			AccountInfo.Add("PostalCode","00000");
			AccountInfo.Add("CountryCode","US");
			AccountInfo.Add("Units","IN");
			AccountInfo.Add("ImageType","PNG");
		}
		/// <summary>
		/// Builds the request tree in memory; elements appear in the output in the order of the
		/// AppendChild calls, so moving a block changes the order sent. Each AccountInfo lookup
		/// needs its key set in the constructor, or ToString throws on the null entry.
		/// </summary>
		private XmlDocument GenerateShipRequest()
		{
			XmlDocument xmlDoc = new XmlDocument();
			//文件指定使用首选空白编码
			xmlDoc.PreserveWhitespace =true;
			// The declaration names UTF-8, which SetShipping matches when the text is turned into
			// bytes.
			XmlDeclaration dec = xmlDoc.CreateXmlDeclaration("1.0","UTF-8","no"); 
			xmlDoc.AppendChild(dec); 
			//根节点
			XmlElement node1 = xmlDoc.CreateElement("FDXShipRequest");
			node1.SetAttribute("xmlns:api","http://www.fedex.com/fsmapi");
			node1.SetAttribute("xmlns:xsi","http://www.w3.org/2001/XMLSchema-instance");
			// The schema-location attribute points at the request schema file and is placed in the
			// xsi namespace declared just above.
			XmlAttribute xsiNode = xmlDoc.CreateAttribute("xsi:noNamespaceSchemaLocation","http://www.w3.org/2001/XMLSchema-instance");
			xsiNode.Prefix = "xsi";
			xsiNode.Value = "FDXShipRequest.xsd";
			node1.Attributes.Append(xsiNode);
			xmlDoc.AppendChild(node1);
			//Request header
			XmlElement childNode1 = xmlDoc.CreateElement("RequestHeader");
			// Only the identifier, account, meter and carrier elements go inside RequestHeader;
			// the later elements are siblings under the root.
			node1.AppendChild(childNode1);
			//Customer Transaction Identifier
			XmlElement childNode2 = xmlDoc.CreateElement("CustomerTransactionIdentifier");
			childNode2.InnerText = AccountInfo["CustomerTraditionalIdentifer"].ToString();
			childNode1.AppendChild(childNode2);	
			//Account Number
			XmlElement childNode3 = xmlDoc.CreateElement("AccountNumber");
			childNode3.InnerText = AccountInfo["AccountNumber"].ToString();
			childNode1.AppendChild(childNode3);	
			//Meter Number
			XmlElement childNode4 = xmlDoc.CreateElement("MeterNumber");
			childNode4.InnerText = AccountInfo["MeterNumber"].ToString();
			childNode1.AppendChild(childNode4);	
			//Carrier Code
			XmlElement childNode5 = xmlDoc.CreateElement("CarrierCode");
			childNode5.InnerText = AccountInfo["CarrierCode"].ToString();
			childNode1.AppendChild(childNode5);	
			//Ship Date 
			XmlElement childNode6 = xmlDoc.CreateElement("ShipDate");
			// The custom pattern always gives year-month-day with dashes, e.g. 2024-03-05 for the
			// fifth of March.
			childNode6.InnerText = ShipDateTime.Date.ToString("yyyy-MM-dd");
			node1.AppendChild(childNode6);	
			//Ship Time
			XmlElement childNode7 = xmlDoc.CreateElement("ShipTime");
			// TimeSpan.ToString gives hours, minutes and seconds, so 2:30 PM becomes 14:30:00.
			childNode7.InnerText = ShipDateTime.TimeOfDay.ToString();
			node1.AppendChild(childNode7);	
			//Drop off Type
			XmlElement childNode8 = xmlDoc.CreateElement("DropoffType");
			childNode8.InnerText = AccountInfo["DropoffType"].ToString();
			node1.AppendChild(childNode8);	
			//Service Type
			XmlElement childNode9 = xmlDoc.CreateElement("Service");
			childNode9.InnerText = AccountInfo["Service"].ToString();
			node1.AppendChild(childNode9);	
			//Packaging
			XmlElement childNode10 = xmlDoc.CreateElement("Packaging");
			childNode10.InnerText = AccountInfo["Packaging"].ToString();
			node1.AppendChild(childNode10);	
			//Weight Units
			XmlElement childNode11 = xmlDoc.CreateElement("WeightUnits");
			childNode11.InnerText = AccountInfo["WeightUnits"].ToString();
			node1.AppendChild(childNode11);				
			//Weight
			PackingBox pb= new PackingBox();
			XmlElement childNode12= xmlDoc.CreateElement("Weight");
			// The weight gets a decimal part appended, so a whole-number weight of 12 is sent as
			// 12.0.
			childNode12.InnerText = pb.GetBoxWeight(Box).ToString()+".0";
			node1.AppendChild(childNode12);	
			//Currency Code
			XmlElement childNode13= xmlDoc.CreateElement("CurrencyCode");
			childNode13.InnerText = AccountInfo["CurrencyCode"].ToString();
			node1.AppendChild(childNode13);
			//Origin
			XmlElement childNode14 = xmlDoc.CreateElement("Origin");
			node1.AppendChild(childNode14);	
			//Contact
			XmlElement childNode15 = xmlDoc.CreateElement("Contact");
			childNode14.AppendChild(childNode15);	
			//Attention Name
			XmlElement childNode15_1 = xmlDoc.CreateElement("PersonName");
			childNode15_1.InnerText = AccountInfo["PersonName"].ToString();
			childNode15.AppendChild(childNode15_1);
			//CompanyName
			XmlElement childNode15_2 = xmlDoc.CreateElement("CompanyName");
			childNode15_2.InnerText = AccountInfo["CompanyName"].ToString();
			childNode15.AppendChild(childNode15_2);				
			//Phone Number
			XmlElement childNode15_3 = xmlDoc.CreateElement("PhoneNumber");
			childNode15_3.InnerText = AccountInfo["PhoneNumber"].ToString();
			childNode15.AppendChild(childNode15_3);		
			//Address
			XmlElement childNode16 = xmlDoc.CreateElement("Address");
			childNode14.AppendChild(childNode16);	
			// The box's work order decides, through its DROPSHIP flag, where the destination
			// address is read from below.
			int workOrderID=Box.WORK_ORDER_ID ;
			WorkTickets wt= new WorkTickets();
			Rallato.OBROTIX.Model.WORK_ORDERInfo woInfo = wt.GetAnWorkOrder(workOrderID);


			// Only a trimmed value of exactly "N" takes this branch; any other text, including "n"
			// or an empty string, takes the drop-ship branch.
			if(woInfo.DROPSHIP.Trim()=="N")
			{
				Customer cus= new Customer();
				Rallato.OBROTIX.Model.ADDRESSInfo addressInfo = cus.GetAddress(company.COMPANY_ID,company.SUB_ID.ToString(),"SHIP");
				//Line1
				XmlElement node15_ = xmlDoc.CreateElement("Line1");
				node15_.InnerText = AccountInfo["Line1"].ToString();
				childNode16.AppendChild(node15_);				
				//Line2
				XmlElement node16_ = xmlDoc.CreateElement("Line2");
				node16_.InnerText = AccountInfo["Line2"].ToString();
				childNode16.AppendChild(node16_);
				//City
				XmlElement node17_ = xmlDoc.CreateElement("City");
				node17_.InnerText = AccountInfo["City"].ToString();
				childNode16.AppendChild(node17_);										
				//StateOrProvinceCode
				XmlElement node18_ = xmlDoc.CreateElement("StateOrProvinceCode");
				node18_.InnerText = AccountInfo["StateOrProvinceCode"].ToString();
				childNode16.AppendChild(node18_);
				//PostalCode
				XmlElement node19_ = xmlDoc.CreateElement("PostalCode");
				node19_.InnerText = AccountInfo["PostalCode"].ToString();
				childNode16.AppendChild(node19_);
				//CountryCode
				XmlElement node20_ = xmlDoc.CreateElement("CountryCode");
				node20_.InnerText = AccountInfo["CountryCode"].ToString();
				childNode16.AppendChild(node20_);
			}
			else
			{
				DropShipAddress dsa = new DropShipAddress();
				Rallato.OBROTIX.Model.DROP_SHIP_ADDRESSInfo dsaInfo =  dsa.GetByOrderID(woInfo.ORDER_ID);
				//Line1
				XmlElement node15_ = xmlDoc.CreateElement("Line1");
				node15_.InnerText = AccountInfo["Line1"].ToString();;
				childNode16.AppendChild(node15_);				
				//Line2
				XmlElement node16_ = xmlDoc.CreateElement("Line2");
				node16_.InnerText = AccountInfo["Line2"].ToString();;
				childNode16.AppendChild(node16_);
				//City
				XmlElement node17_ = xmlDoc.CreateElement("City");
				node17_.InnerText = AccountInfo["City"].ToString();
				childNode16.AppendChild(node17_);										
				//StateOrProvinceCode
				XmlElement node18_ = xmlDoc.CreateElement("StateOrProvinceCode");
				node18_.InnerText = AccountInfo["StateOrProvinceCode"].ToString();
				childNode16.AppendChild(node18_);
				//PostalCode
				XmlElement node19_ = xmlDoc.CreateElement("PostalCode");
				node19_.InnerText = AccountInfo["PostalCode"].ToString();;
				childNode16.AppendChild(node19_);
				//CountryCode
				XmlElement node20_ = xmlDoc.CreateElement("CountryCode");
				node20_.InnerText = AccountInfo["CountryCode"].ToString();;
				childNode16.AppendChild(node20_);
			}

			//Destination
			XmlElement childNode17 = xmlDoc.CreateElement("Destination");
			node1.AppendChild(childNode17);	
			//Contact
			XmlElement childNode18 = xmlDoc.CreateElement("Contact");
			childNode17.AppendChild(childNode18);	
			//Attention Name
			XmlElement childNode18_1 = xmlDoc.CreateElement("PersonName");
			childNode18_1.InnerText = GetAttentionName();
			childNode18.AppendChild(childNode18_1);
			//Company Name
			XmlElement childNode18_2 = xmlDoc.CreateElement("CompanyName");
			// The destination company is the customer company the box is for.
			childNode18_2.InnerText = company.NAME;
			childNode18.AppendChild(childNode18_2);				
			//Phone Number
			XmlElement childNode18_3 = xmlDoc.CreateElement("PhoneNumber");
			string phoneLine="",phoneDia="",phoneExt="" ;
			// Starts from three empty strings, which stay empty if GetPhone finds no SHIP phone;
			// the text is access code, then line, then extension, joined with no separator.
			GetPhone(ref phoneDia,ref phoneLine,ref phoneExt);
			childNode18_3.InnerText =phoneDia+phoneLine+phoneExt;
			childNode18.AppendChild(childNode18_3);
			//Address
			XmlElement childNode19 = xmlDoc.CreateElement("Address");
			childNode17.AppendChild(childNode19);
			
			// This Customer instance is also used for the payor country lookup.
			Customer cust = new Customer();
			// Same test as the origin block: "N" reads the customer's SHIP address, anything else
			// reads the drop-ship address stored for the work order's order.
			if(woInfo.DROPSHIP.Trim()=="N")
			{

				Rallato.OBROTIX.Model.ADDRESSInfo addressInfo = cust.GetAddress(company.COMPANY_ID,company.SUB_ID.ToString(),"SHIP");

				//Line1
				XmlElement childNode20 = xmlDoc.CreateElement("Line1");
				childNode20.InnerText = addressInfo.ADDRESS_1;
				childNode19.AppendChild(childNode20);

				//Line2
				XmlElement childNode21 = xmlDoc.CreateElement("Line2");
				childNode21.InnerText = addressInfo.ADDRESS_2;
				childNode19.AppendChild(childNode21);

				//City
				XmlElement childNode22 = xmlDoc.CreateElement("City");
				childNode22.InnerText = addressInfo.CITY;
				childNode19.AppendChild(childNode22);										

				//StateOrProvinceCode
				XmlElement childNode23 = xmlDoc.CreateElement("StateOrProvinceCode");
				// Only the province is trimmed, since it is sent as a state or province code.
				childNode23.InnerText = addressInfo.PROVINCE.Trim();
				childNode19.AppendChild(childNode23);

				//PostalCode
				XmlElement childNode24 = xmlDoc.CreateElement("PostalCode");
				childNode24.InnerText = addressInfo.ZIP;
				childNode19.AppendChild(childNode24);
	
				//CountryCode
				XmlElement childNode25 = xmlDoc.CreateElement("CountryCode");
				childNode25.InnerText = addressInfo.COUNTRY;
				childNode19.AppendChild(childNode25);
			}
			else
			{
				DropShipAddress dsa = new DropShipAddress();
				// The drop-ship address is found by the order ID taken from the work order, not by
				// the work order ID.
				Rallato.OBROTIX.Model.DROP_SHIP_ADDRESSInfo dsInfo =  dsa.GetByOrderID (woInfo.ORDER_ID);

				//Line1
				XmlElement childNode20 = xmlDoc.CreateElement("Line1");
				childNode20.InnerText = dsInfo.ADDRESS_1;
				childNode19.AppendChild(childNode20);

				//Line2
				XmlElement childNode21 = xmlDoc.CreateElement("Line2");
				childNode21.InnerText =dsInfo.ADDRESS_2 ;
				childNode19.AppendChild(childNode21);

				//City
				XmlElement childNode22 = xmlDoc.CreateElement("City");
				childNode22.InnerText = dsInfo.CITY;
				childNode19.AppendChild(childNode22);										

				//StateOrProvinceCode
				XmlElement childNode23 = xmlDoc.CreateElement("StateOrProvinceCode");
				childNode23.InnerText = dsInfo.PROVINCE .Trim();
				childNode19.AppendChild(childNode23);

				//PostalCode
				XmlElement childNode24 = xmlDoc.CreateElement("PostalCode");
				childNode24.InnerText = dsInfo.ZIP;
				childNode19.AppendChild(childNode24);
	
				//CountryCode
				XmlElement childNode25 = xmlDoc.CreateElement("CountryCode");
				childNode25.InnerText = dsInfo.COUNTRY;
				childNode19.AppendChild(childNode25);
			}

			//Payment
			XmlElement childNode26 = xmlDoc.CreateElement("Payment");
			node1.AppendChild(childNode26);	
			string fedExPaymentMethod="";
			// Maps the stored payment method to the carrier's payor type: "3PARTY" becomes
			// THIRDPARTY, the other three names pass through unchanged, and an unknown or empty
			// value falls back to SENDER. The value is trimmed first, so padded database text
			// still matches.
			switch(preCarrier.PAYMENT_METHOD.Trim())
			{
				case "SENDER":
					fedExPaymentMethod="SENDER";
					break;
				case "RECIPIENT":
					fedExPaymentMethod="RECIPIENT";
					break;
				case "3PARTY":
					fedExPaymentMethod="THIRDPARTY";
					break;
				case "COLLECT":
					fedExPaymentMethod="COLLECT";
					break;
				default:
					fedExPaymentMethod="SENDER";
					break;
			}
			XmlElement childNode27 = xmlDoc.CreateElement("PayorType");
			childNode27.InnerText =fedExPaymentMethod ;
			childNode26.AppendChild(childNode27);	

			//Payor
			XmlElement childNode28 = xmlDoc.CreateElement("Payor");
			childNode26.AppendChild(childNode28);	
			//Account Number
			XmlElement childNode29 = xmlDoc.CreateElement("AccountNumber");
			// The payor account is the one stored with the payment method.
			childNode29.InnerText = preCarrier.ACCOUNT;
			childNode28.AppendChild(childNode29);	
			//Country Code
			XmlElement childNode30 = xmlDoc.CreateElement("CountryCode");
			// The payor country is taken from the customer company's SHIP address.
			Rallato.OBROTIX.Model.ADDRESSInfo companyAdd= cust.GetAddress(company.COMPANY_ID,company.SUB_ID.ToString(),"SHIP");
			childNode30.InnerText = companyAdd.COUNTRY;
			childNode28.AppendChild(childNode30);	

			//Dimensions
			XmlElement childNode31 = xmlDoc.CreateElement("Dimensions");
			node1.AppendChild(childNode31);	
			//Length
			double length=0,width=0,height=0;
			// Length, width and height start at 0 and are filled through ref parameters.
			pb.GetBoxDemention(Box,ref length,ref width,ref height);
			XmlElement childNode32 = xmlDoc.CreateElement("Length");
			childNode32.InnerText = length.ToString();
			childNode31.AppendChild(childNode32);
			//Width
			XmlElement childNode33 = xmlDoc.CreateElement("Width");
			childNode33.InnerText = width.ToString();
			childNode31.AppendChild(childNode33);
			//Height
			XmlElement childNode34 = xmlDoc.CreateElement("Height");
			childNode34.InnerText = height.ToString();
			childNode31.AppendChild(childNode34);
			//Units
			XmlElement childNode35 = xmlDoc.CreateElement("Units");
			childNode35.InnerText = AccountInfo["Units"].ToString();
			childNode31.AppendChild(childNode35);

			//Reference Information 
			XmlElement childNode36 = xmlDoc.CreateElement("ReferenceInfo");
			node1.AppendChild(childNode36);
			//Customer Reference
			XmlElement childNode37 = xmlDoc.CreateElement("CustomerReference");
			// The work order ID goes out as the customer reference, so it can be matched to the
			// shipment.
			childNode37.InnerText = Box.WORK_ORDER_ID.ToString();
			childNode36.AppendChild(childNode37);
			
			//Label 
			XmlElement childNode38 = xmlDoc.CreateElement("Label");
			node1.AppendChild(childNode38);
            //Label type
			XmlElement childNode39 = xmlDoc.CreateElement("Type");
			// The label type is fixed here, while the image type comes from AccountInfo.
			childNode39.InnerText = "2DCOMMON";
			childNode38.AppendChild(childNode39);

			//Image Type
			XmlElement childNode40 = xmlDoc.CreateElement("ImageType");
			childNode40.InnerText = AccountInfo["ImageType"].ToString();
			childNode38.AppendChild(childNode40);

			return xmlDoc;
		}

		/// <summary>
		/// Looks up the company's SHIPPING contact, then that contact's person row, and returns
		/// first and last name joined. It returns an empty string when there is no contact or no
		/// matching row, and closes the reader on both paths that open it.
		/// </summary>
		private string GetAttentionName()
		{
			Rallato.OBROTIX.BLL.Contact contact = new Contact();
			Rallato.OBROTIX.Model.CONTACTInfo contactInfo = contact.GetAContactPerson(company.COMPANY_ID,company.SUB_ID,"SHIPPING");
			if(contactInfo!=null)
			{
				Rallato.OBROTIX.BLL.Person person = new Person();
				SqlDataReader sr = person.GetPersonByPersonID(contactInfo.PERSON_ID);
			
				if(sr.Read())
				{
					
					string attentionName =  sr["FIRST_NAME"].ToString()+sr["LAST_NAME"].ToString();
					sr.Close();
					return attentionName;
				}
				else
				{
					sr.Close();
					return "";
				}
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Fills the three ref strings from the company's SHIP phone; if none is found they are
		/// left as the caller passed them.
		/// </summary>
		private void GetPhone(ref string phoneDia, ref string phoneLine,ref string phoneExt)
		{
			Rallato.OBROTIX.BLL.Customer cus= new Customer();
			Rallato.OBROTIX.Model.PHONEInfo phineInfo= cus.GetPhone(company.COMPANY_ID,company.SUB_ID.ToString(),"SHIP");
			if(phineInfo!=null)
			{
				phoneLine=phineInfo.PHONE_NUMBER;
				phoneDia=phineInfo.ACCESS_CODE ;
				phoneExt=phineInfo.EXTENSION ;
			}
		}

		/// <summary>
		/// Sends the request data to the FedEx gateway.
		/// </summary>
		/// <param name="requestData">The encoded request.</param>
		/// <returns></returns>
		public override string SendShipping(byte[] requestData) 
		{
			// The gateway address comes from the FedExGatewayUrl app setting, and the built-in
			// address is used only when that key is absent. It is assigned before delegating to
			// the base send.
			url=System.Configuration.ConfigurationManager.AppSettings["FedExGatewayUrl"] ?? "https://gatewaybeta.fedex.com:443/GatewayDC";
			return base.SendShipping(requestData);
		}

		public override byte[] SetShipping(string PostData) 
		{
			// UTF-8, as the request's XML declaration says, so accented names and addresses are sent as they are.
			encoding = new System.Text.UTF8Encoding();
			return base.SetShipping(PostData); 
		}

		/// <summary>
		/// Serializes the request as indented text into a StringBuilder; closing the writer flushes
		/// it before the text is read.
		/// </summary>
		public override string GetPostData()
		{
			System.Text.StringBuilder sb= new System.Text.StringBuilder();
			XmlDocument xmlDoc = GenerateShipRequest();
			XmlTextWriter xtw = new XmlTextWriter(new StringWriter(sb));
			xtw.Formatting = Formatting.Indented;
			xmlDoc.WriteTo(xtw);
			xtw.Close();
			return sb.ToString();
		}

		/// <summary>
		/// A reply counts as failed only if some Error element anywhere has non-blank text, so a
		/// reply with no Error element or an empty one counts as success.
		/// </summary>
		protected override bool IsSendSucessfully(XmlDocument replyDoc)
		{
			XmlNode temp = replyDoc.SelectSingleNode("//Error");
			if (temp!=null && temp.InnerText.Trim()!="" )
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// LoadXml throws on a reply that is not well-formed XML, so callers must pass the raw
		/// reply text.
		/// </summary>
		public override double GetFreight(string  confirmReturn)
		{
			double freight = 0;
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(confirmReturn);
			// XPath ignores the space after the slash, so this selects the BaseCharge element
			// under EstimatedCharges/DiscountedCharges. If that node is missing, temp is null and
			// the next line throws. The value is parsed with the invariant culture, as the gateway writes it.
			string path="//EstimatedCharges/ DiscountedCharges/BaseCharge";
			XmlNode temp= xmlDoc.SelectSingleNode(path);
			freight = double.Parse(temp.InnerText.Trim(), System.Globalization.CultureInfo.InvariantCulture);
			xmlDoc =null;
			return freight;
		}
		/// <summary>
		/// Returns the first TrackingNumber element anywhere in the reply, trimmed. If the reply
		/// has none, temp is null and the read below throws.
		/// </summary>
		public override string GetTrackingNumber(string confirmReturn)
		{
			string trackingNumber = "";
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml (confirmReturn);
			string path="//TrackingNumber";
			XmlNode temp= xmlDoc.SelectSingleNode(path);
			trackingNumber = temp.InnerText.Trim();
			xmlDoc =null;
			return trackingNumber;
		}

	}
}
