/*
 * Builds the UPS XML requests for one packed box and runs the two-step ship exchange: a confirm
 * request that returns charges, a tracking number and a shipment digest, then an accept request
 * that returns the label image. The constructor fills the shared AccountInfo table, which both
 * request builders read by key. A confirm body comes from GetPostData, is encoded by SetShipping
 * and is posted by SendShipping to the confirm address; the confirm reply is then read by
 * GetFreight, GetTrackingNumber and PrintLable. PrintLable switches the shared url field to the
 * accept address, posts the digest and hands the accept reply to the base label writer. Box and
 * ShipDateTime must be set before the confirm request is built, and the label element is read
 * under the active HTTP request.
 */
using System;
using System.Collections;
using System.Xml;
using System.Text;
using System.Web;
using Rallato.OBROTIX.Model;

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// UPS shipping.
    /// </summary>
    public class UPSShip:Shipping
    {
        /// <summary>
        /// Both addresses are read from the application settings when the instance is created,
        /// before the constructor body runs. When a key is absent, the built-in address after ?? is
        /// used instead.
        /// </summary>
        private readonly string CONFIRMURL = System.Configuration.ConfigurationManager.AppSettings["UPSShipConfirmUrl"] ?? "https://wwwcie.ups.com:443/ups.app/xml/ShipConfirm";
        private readonly string ACCEPTURL = System.Configuration.ConfigurationManager.AppSettings["UPSShipAcceptUrl"] ?? "https://wwwcie.ups.com/ups.app/xml/ShipAccept";
        
        /// <summary>
        /// Each value is stored under a fixed key that GenerateAccessXML and GenerateConfirmXML
        /// later read through ToString. Hashtable.Add throws on a duplicate key, so each key is
        /// added once. A key removed here would give a null lookup and a NullReferenceException
        /// when the XML is built.
        /// </summary>
        public UPSShip()
            : base()
        {
            this.AccountInfo = new Hashtable();
         
            this.AccountInfo.Add("AccessLicenseNumber", "YOUR_ACCESS_LICENSE_NUMBER");
            this.AccountInfo.Add("UserId", "YOUR_USER_ID");
            this.AccountInfo.Add("Password", "YOUR_PASSWORD");
            this.AccountInfo.Add("Name", "OBROTIX");
            this.AccountInfo.Add("AttentionName", "Jordan");
            this.AccountInfo.Add("PhoneNumber", "0005550100");
            this.AccountInfo.Add("ShipperNumber", "YOUR_SHIPPER_NUMBER");
            this.AccountInfo.Add("AddressLine1", "100 Sample Street");
            this.AccountInfo.Add("City", "Sampletown");
            this.AccountInfo.Add("StateProvinceCode", "TX");
            this.AccountInfo.Add("CountryCode", "US");
            this.AccountInfo.Add("PostalCode", "00000");

            // "Code" is the service code that GenerateConfirmXML writes into the Shipment's
            // Service element.
            this.AccountInfo.Add("Code", "03");

            // Replaces the base defaults, so the base PrintLable reads the label from the
            // GraphicImage element and names the file with WORK_ORDER_ID, then BOX_ID, then .GIF.
            this.exeName = ".GIF";
            this.labelContentPath = "//GraphicImage";

        }

        #region GenerateXML
        /// <summary>
        /// generate AccessRequest XML
        /// </summary>
        /// <returns></returns>
        XmlDocument GenerateAccessXML()
        {
            // The access request is a document of its own with its own declaration. GetPostData
            // and PrintLable put it in front of the confirm or accept document in one request
            // body.
            XmlDocument requestDoc = new XmlDocument();
            XmlDeclaration xmldecl = requestDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            requestDoc.AppendChild(xmldecl);

            //AccessRequest

            XmlElement nodeAccessDoc = requestDoc.CreateElement("AccessRequest");
            nodeAccessDoc.SetAttribute("xml:lang", "en-US");
            requestDoc.AppendChild(nodeAccessDoc);

            XmlElement nodeAccessLicenseNumber = requestDoc.CreateElement("AccessLicenseNumber");
            nodeAccessLicenseNumber.InnerText = AccountInfo["AccessLicenseNumber"].ToString();
            nodeAccessDoc.AppendChild(nodeAccessLicenseNumber);

            XmlElement nodeUserId = requestDoc.CreateElement("UserId");
            nodeUserId.InnerText = AccountInfo["UserId"].ToString();
            nodeAccessDoc.AppendChild(nodeUserId);

            XmlElement nodePassword = requestDoc.CreateElement("Password");
            nodePassword.InnerText = AccountInfo["Password"].ToString();
            nodeAccessDoc.AppendChild(nodePassword);

            return requestDoc;

        }

        /// <summary>
        /// generate shipConfirm XML
        /// </summary>
        /// <returns></returns>
        XmlDocument GenerateConfirmXML()
        {
            // Request, Shipment and LabelSpecification are created empty first and filled further
            // down, so the method can fill them in any order.
            XmlDocument requestDoc = new XmlDocument();
            XmlDeclaration xmldecl = requestDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            requestDoc.AppendChild(xmldecl);

            //ShipConfirmXML
            ///ShipmentConfirmRequest
            XmlElement nodeShipConfirmXML = requestDoc.CreateElement("ShipmentConfirmRequest");
            requestDoc.AppendChild(nodeShipConfirmXML);

            ///Request
            XmlElement nodeRequest = requestDoc.CreateElement("Request");
            nodeShipConfirmXML.AppendChild(nodeRequest);

            ///Shipment
            XmlElement nodeShipment = requestDoc.CreateElement("Shipment");
            // Shipment's children are later reached by position: Shipper is ChildNodes[0], ShipTo
            // is [1], Service is [2] and PaymentInformation is [3], because they are appended in
            // that order. Inserting another child before them would shift those indexes.
            nodeShipConfirmXML.AppendChild(nodeShipment);

            ///LabelSpecification
            XmlElement nodeLabelSpecification = requestDoc.CreateElement("LabelSpecification");
            nodeShipConfirmXML.AppendChild(nodeLabelSpecification);

            ////TransactionReference
            XmlElement nodeTransactionReference = requestDoc.CreateElement("TransactionReference");
            nodeRequest.AppendChild(nodeTransactionReference);

            /////CustomerContext
            XmlElement nodeCustomerContext = requestDoc.CreateElement("CustomerContext");
            nodeTransactionReference.AppendChild(nodeCustomerContext);
            
            XmlElement nodeInternalKey = requestDoc.CreateElement("InternalKey");
            nodeInternalKey.InnerText = "guidlikesubstance";
            nodeCustomerContext.AppendChild(nodeInternalKey);

            XmlElement nodeXpciVersion = requestDoc.CreateElement("XpciVersion");
            nodeXpciVersion.InnerText = "1.0001";
            nodeTransactionReference.AppendChild(nodeXpciVersion);

            ////RequestAction
            XmlElement nodeRequestAction = requestDoc.CreateElement("RequestAction");
            nodeRequestAction.InnerText = "ShipConfirm";
            nodeRequest.AppendChild(nodeRequestAction);

            ////RequestOption
            XmlElement nodeRequestOption = requestDoc.CreateElement("RequestOption");
            nodeRequestOption.InnerText = "nonvalidate";
            nodeRequest.AppendChild(nodeRequestOption);

            //Shipment
            ////Shipper
            nodeShipment.AppendChild(requestDoc.CreateElement("Shipper"));

            // ChildNodes[0] is the Shipper element appended just above. Every shipper field comes
            // from AccountInfo, not from the database.
            XmlElement nodeShipperName = requestDoc.CreateElement("Name");
            nodeShipperName.InnerText = AccountInfo["Name"].ToString();
            nodeShipment.ChildNodes[0].AppendChild(nodeShipperName);

            XmlElement nodeAttentionName = requestDoc.CreateElement("AttentionName");
            nodeAttentionName.InnerText = AccountInfo["AttentionName"].ToString();
            nodeShipment.ChildNodes[0].AppendChild(nodeAttentionName);

            XmlElement nodePhoneNumber = requestDoc.CreateElement("PhoneNumber");
            nodePhoneNumber.InnerText = AccountInfo["PhoneNumber"].ToString();
            nodeShipment.ChildNodes[0].AppendChild(nodePhoneNumber);

            XmlElement nodeShipperNumber = requestDoc.CreateElement("ShipperNumber");
            nodeShipperNumber.InnerText = AccountInfo["ShipperNumber"].ToString();
            nodeShipment.ChildNodes[0].AppendChild(nodeShipperNumber);

            XmlElement nodeShipperAdress = requestDoc.CreateElement("Address");
            nodeShipment.ChildNodes[0].AppendChild(nodeShipperAdress);

            XmlElement nodeShipperAdressLine1 = requestDoc.CreateElement("AddressLine1");
            nodeShipperAdressLine1.InnerText = AccountInfo["AddressLine1"].ToString();
            nodeShipperAdress.AppendChild(nodeShipperAdressLine1);

            XmlElement nodeShipperCity = requestDoc.CreateElement("City");
            nodeShipperCity.InnerText = AccountInfo["City"].ToString();
            nodeShipperAdress.AppendChild(nodeShipperCity);

            XmlElement nodeShipperStateProvinceCode = requestDoc.CreateElement("StateProvinceCode");
            nodeShipperStateProvinceCode.InnerText = AccountInfo["StateProvinceCode"].ToString();
            nodeShipperAdress.AppendChild(nodeShipperStateProvinceCode);

            XmlElement nodeShipperCountryCode = requestDoc.CreateElement("CountryCode");
            nodeShipperCountryCode.InnerText = AccountInfo["CountryCode"].ToString();
            nodeShipperAdress.AppendChild(nodeShipperCountryCode);

            XmlElement nodeShipperPostalCode = requestDoc.CreateElement("PostalCode");
            nodeShipperPostalCode.InnerText = AccountInfo["PostalCode"].ToString();
            nodeShipperAdress.AppendChild(nodeShipperPostalCode);

            ////ShipTo
            nodeShipment.AppendChild(requestDoc.CreateElement("ShipTo"));

            XmlElement nodeCompanyName = requestDoc.CreateElement("CompanyName");
            // Each read of company runs the work order, order and company lookups in the base
            // class again, so this method repeats that chain many times. A Box whose work order or
            // order cannot be found fails on the first read.
            nodeCompanyName.InnerText = this.company.NAME;
            nodeShipment.ChildNodes[1].AppendChild(nodeCompanyName);

            // The result is kept in a local because it is reused as the pickup contact name
            // further down. It is "" when no shipping contact or no person row exists.
            string attentionName = this.GetAttentionName();
            XmlElement nodeShipToAddressAttentionName = requestDoc.CreateElement("AttentionName");
            nodeShipToAddressAttentionName.InnerText = attentionName;
            nodeShipment.ChildNodes[1].AppendChild(nodeShipToAddressAttentionName);

            XmlElement nodeToPhoneNumber = requestDoc.CreateElement("PhoneNumber");
            nodeShipment.ChildNodes[1].AppendChild(nodeToPhoneNumber);
            
            XmlElement nodeToSturcturePhoneNumber = requestDoc.CreateElement("StructuredPhoneNumber");
            nodeToPhoneNumber.AppendChild(nodeToSturcturePhoneNumber);
            
            string phoneDia = "";
            string phoneLine = "";
            string phoneExt = "";
            // The three strings start as "" and GetPhone overwrites them only when a SHIP phone
            // record exists. Without one, the structured phone elements are sent empty.
            this.GetPhone(ref phoneDia, ref phoneLine, ref phoneExt);
            XmlElement nodeToDialNumber = requestDoc.CreateElement("PhoneDialPlanNumber");
            nodeToDialNumber.InnerText = phoneDia;
            nodeToSturcturePhoneNumber.AppendChild(nodeToDialNumber);
            
            XmlElement nodeToLineNumber = requestDoc.CreateElement("PhoneLineNumber");
            nodeToLineNumber.InnerText = phoneLine;
            nodeToSturcturePhoneNumber.AppendChild(nodeToLineNumber);
            

            XmlElement nodeToExtNumber = requestDoc.CreateElement("PhoneExtension");
            nodeToExtNumber.InnerText = phoneExt;
            nodeToSturcturePhoneNumber.AppendChild(nodeToExtNumber);

            XmlElement nodeShipToAddress = requestDoc.CreateElement("Address");
            nodeShipment.ChildNodes[1].AppendChild(nodeShipToAddress);
            //get work order id.
            int wOrderID = this.Box.WORK_ORDER_ID;
            WorkTickets wSupport = new WorkTickets();
            // The work order is fetched again here, apart from the company lookup, to read its
            // DROPSHIP flag and ORDER_ID.
            WORK_ORDERInfo info = wSupport.GetAnWorkOrder(wOrderID);

            // Only a flag that trims to exactly "N" uses the company's SHIP address. Any other
            // value, such as "Y", a lowercase "n" or an empty string, takes the drop ship branch.
            // A null DROPSHIP throws at Trim.
            if (info.DROPSHIP.Trim() == "N")
            {
                Customer custSup = new Customer();
                // A company whose SHIP address is gone sends an empty address, which the carrier
                // answers with its missing-address error.
                ADDRESSInfo address = custSup.GetAddress(this.company.COMPANY_ID, company.SUB_ID.ToString(), "SHIP") ?? new ADDRESSInfo();

                // Both branches append the address fields in the same order: AddressLine1,
                // AddressLine2, City, StateProvinceCode, PostalCode, CountryCode,
                // ResidentialAddress.
                XmlElement nodeShipToAddressLine1 = requestDoc.CreateElement("AddressLine1");
                nodeShipToAddressLine1.InnerText = address.ADDRESS_1;
                nodeShipToAddress.AppendChild(nodeShipToAddressLine1);

                XmlElement nodeShipToAddressLine2 = requestDoc.CreateElement("AddressLine2");
                nodeShipToAddressLine2.InnerText = address.ADDRESS_2;
                nodeShipToAddress.AppendChild(nodeShipToAddressLine2);

                XmlElement nodeShipToAddressCity = requestDoc.CreateElement("City");
                nodeShipToAddressCity.InnerText = address.CITY;
                nodeShipToAddress.AppendChild(nodeShipToAddressCity);

                XmlElement nodeShipToAddressStateProvinceCode = requestDoc.CreateElement("StateProvinceCode");
                nodeShipToAddressStateProvinceCode.InnerText = address.PROVINCE;
                nodeShipToAddress.AppendChild(nodeShipToAddressStateProvinceCode);

                XmlElement nodeShipToAddressPostalCode = requestDoc.CreateElement("PostalCode");
                nodeShipToAddressPostalCode.InnerText = address.ZIP;
                nodeShipToAddress.AppendChild(nodeShipToAddressPostalCode);

                XmlElement nodeShipToAddressCountryCode = requestDoc.CreateElement("CountryCode");
                nodeShipToAddressCountryCode.InnerText = address.COUNTRY;
                nodeShipToAddress.AppendChild(nodeShipToAddressCountryCode);

                XmlElement nodeResidentialAddress = requestDoc.CreateElement("ResidentialAddress");
                nodeResidentialAddress.InnerText = address.NAME;
                nodeShipToAddress.AppendChild(nodeResidentialAddress);

            }
            else
            {
                DropShipAddress dShipAdd = new DropShipAddress();
                // The drop ship address is looked up by the work order's ORDER_ID. There is no
                // empty fallback as in the other branch, so a missing row throws a
                // NullReferenceException at the first field read.
                DROP_SHIP_ADDRESSInfo dShipInfo = dShipAdd.GetByOrderID(info.ORDER_ID);

                XmlElement nodeShipToAddressLine1 = requestDoc.CreateElement("AddressLine1");
                nodeShipToAddressLine1.InnerText = dShipInfo.ADDRESS_1;
                nodeShipToAddress.AppendChild(nodeShipToAddressLine1);

                XmlElement nodeShipToAddressLine2 = requestDoc.CreateElement("AddressLine2");
                nodeShipToAddressLine2.InnerText = dShipInfo.ADDRESS_2;
                nodeShipToAddress.AppendChild(nodeShipToAddressLine2);

                XmlElement nodeShipToAddressCity = requestDoc.CreateElement("City");
                nodeShipToAddressCity.InnerText = dShipInfo.CITY;
                nodeShipToAddress.AppendChild(nodeShipToAddressCity);

                XmlElement nodeShipToAddressStateProvinceCode = requestDoc.CreateElement("StateProvinceCode");
                nodeShipToAddressStateProvinceCode.InnerText = dShipInfo.PROVINCE;
                nodeShipToAddress.AppendChild(nodeShipToAddressStateProvinceCode);

                XmlElement nodeShipToAddressPostalCode = requestDoc.CreateElement("PostalCode");
                nodeShipToAddressPostalCode.InnerText = dShipInfo.ZIP;
                nodeShipToAddress.AppendChild(nodeShipToAddressPostalCode);

                XmlElement nodeShipToAddressCountryCode = requestDoc.CreateElement("CountryCode");
                nodeShipToAddressCountryCode.InnerText = dShipInfo.COUNTRY;
                nodeShipToAddress.AppendChild(nodeShipToAddressCountryCode);

                XmlElement nodeResidentialAddress = requestDoc.CreateElement("ResidentialAddress");
                nodeResidentialAddress.InnerText = dShipInfo.NAME;
                nodeShipToAddress.AppendChild(nodeResidentialAddress);
            }
            ////Service
            nodeShipment.AppendChild(requestDoc.CreateElement("Service"));

            // ChildNodes[2] is Service. Its code is the "Code" value stored in the constructor.
            XmlElement nodeServiceCode = requestDoc.CreateElement("Code");
            nodeServiceCode.InnerText = AccountInfo["Code"].ToString();
            nodeShipment.ChildNodes[2].AppendChild(nodeServiceCode);



            ////PaymentInformation
            nodeShipment.AppendChild(requestDoc.CreateElement("PaymentInformation"));

            //get the pay method.
            string payMethod = this.preCarrier.PAYMENT_METHOD.Trim();
            // The match is exact and case-sensitive after trimming. A method other than 3PARTY,
            // COLLECT or PREPAID leaves PaymentInformation empty. Each read of preCarrier repeats
            // the company lookups and then the preferred-carrier query.
            switch (payMethod)
            {
                // Third-party billing takes its account number from the company's preferred
                // carrier and its postal and country codes from the company's BILL address. When
                // no BILL address exists, the Address element is sent with no children.
                case "3PARTY":
                    XmlElement nodeThirdPay = requestDoc.CreateElement("BillThirdParty");
                    nodeShipment.ChildNodes[3].AppendChild(nodeThirdPay);

                    XmlElement nodeBillPayShipper = requestDoc.CreateElement("BillThirdPartyShipper");
                    nodeThirdPay.AppendChild(nodeBillPayShipper);

                    // nodeAccountNumber, nodeThirdPartyAddress, custSUpport and address are
                    // declared in this case. The sections of a C# switch share one scope, so the
                    // later cases assign these variables without declaring them again.
                    XmlElement nodeAccountNumber = requestDoc.CreateElement("AccountNumber");
                    nodeAccountNumber.InnerText = this.preCarrier.ACCOUNT;
                    nodeBillPayShipper.AppendChild(nodeAccountNumber);

                    XmlElement nodeThirdParty = requestDoc.CreateElement("ThirdParty");
                    nodeBillPayShipper.AppendChild(nodeThirdParty);
                    
                    XmlElement nodeThirdPartyAddress = requestDoc.CreateElement("Address");
                    nodeThirdParty.AppendChild(nodeThirdPartyAddress);

                    Customer custSUpport = new Customer();
                    ADDRESSInfo address = custSUpport.GetAddress(this.company.COMPANY_ID,company.SUB_ID.ToString(), "BILL");
                    //CountryCode & PostalCode
                    if (address != null)
                    {
                        //PostalCode
                        XmlElement nodeZip = requestDoc.CreateElement("PostalCode");
                        nodeZip.InnerText = address.ZIP;
                        nodeThirdPartyAddress.AppendChild(nodeZip);
                        //CountryCode
                        XmlElement nodeCountry = requestDoc.CreateElement("CountryCode");
                        nodeCountry.InnerText = address.COUNTRY;
                        nodeThirdPartyAddress.AppendChild(nodeCountry);
                    }
                    break;
                // Freight collect also bills the preferred carrier account, but it sends only the
                // BILL postal code, with no country code.
                case "COLLECT":
                    XmlElement nodeFreightCollect = requestDoc.CreateElement("FreightCollect");
                    nodeShipment.ChildNodes[3].AppendChild(nodeFreightCollect);

                    XmlElement nodeBillTo = requestDoc.CreateElement("BillReceiver");
                    nodeFreightCollect.AppendChild(nodeBillTo);

                    nodeAccountNumber = requestDoc.CreateElement("AccountNumber");
                    nodeAccountNumber.InnerText = this.preCarrier.ACCOUNT;
                    nodeBillTo.AppendChild(nodeAccountNumber);

                    nodeThirdPartyAddress = requestDoc.CreateElement("Address");
                    nodeBillTo.AppendChild(nodeThirdPartyAddress);


                    custSUpport = new Customer();
                    address = custSUpport.GetAddress(this.company.COMPANY_ID,company.SUB_ID.ToString(), "BILL");

                    //bill receiver address.
                    
                    if (address != null)
                    {
                        //PostalCode
                        XmlElement nodeZip = requestDoc.CreateElement("PostalCode");
                        nodeZip.InnerText = address.ZIP;
                        nodeThirdPartyAddress.AppendChild(nodeZip);
                    }
                    
                    break;
                // Prepaid bills the shipper's own number from AccountInfo. The preferred carrier's
                // account is not used here.
                case "PREPAID":
                    XmlElement nodePrePaid = requestDoc.CreateElement("Prepaid");
                    nodeShipment.ChildNodes[3].AppendChild(nodePrePaid);

                    XmlElement nodeBillShipper = requestDoc.CreateElement("BillShipper");
                    nodePrePaid.AppendChild(nodeBillShipper);

                    nodeAccountNumber = requestDoc.CreateElement("AccountNumber");
                    nodeAccountNumber.InnerText = AccountInfo["ShipperNumber"].ToString();
                    nodeBillShipper.AppendChild(nodeAccountNumber);

                    break;
            }

            // Appended after PaymentInformation, so it is Shipment's fifth child. It is reached
            // through this variable, not by index.
            XmlNode nodeShipmentServiceOption = requestDoc.CreateElement("ShipmentServiceOptions");
            nodeShipment.AppendChild(nodeShipmentServiceOption);

            XmlElement nodeShipNotification = requestDoc.CreateElement("ShipmentNotification");
            nodeShipmentServiceOption.AppendChild(nodeShipNotification);

            XmlElement nodeEMail = requestDoc.CreateElement("EMailMessage");
            nodeShipNotification.AppendChild(nodeEMail);

            Customer custSupport1 = new Customer();
            // The BUSINESS email record is used. If none is found, emailInfo is null and reading
            // ADDRESS throws.
            EMAILInfo emailInfo = custSupport1.GetEmail(this.company.COMPANY_ID,company.SUB_ID.ToString(), "BUSINESS");

            XmlElement nodeEMailAddress = requestDoc.CreateElement("EMailAddress");
            nodeEMailAddress.InnerText = emailInfo.ADDRESS;
            nodeEMail.AppendChild(nodeEMailAddress);

            XmlElement nodeEMailMemo = requestDoc.CreateElement("Memo");
            nodeEMailMemo.InnerText = this.company.NAME;
            nodeEMail.AppendChild(nodeEMailMemo );

            XmlElement nodeOnCallAir = requestDoc.CreateElement("OnCallAir");
            nodeShipmentServiceOption.AppendChild(nodeOnCallAir);

            XmlElement nodeDetail = requestDoc.CreateElement("PickupDetails");
            nodeOnCallAir.AppendChild(nodeDetail);

            XmlElement nodeDate = requestDoc.CreateElement("PickupDate");
            // ShipDateTime must be set first, or its default value is sent.
            nodeDate.InnerText = this.ShipDateTime.ToString("yyyyMMdd");
            nodeDetail.AppendChild(nodeDate);

            XmlElement nodeTimeRedayFrom = requestDoc.CreateElement("EarliestTimeReady");
            nodeTimeRedayFrom.InnerText = "0945";
            nodeDetail.AppendChild(nodeTimeRedayFrom);

            XmlElement nodeTimeRedayTo = requestDoc.CreateElement("LatestTimeReady");
            nodeTimeRedayTo.InnerText = "1750";
            nodeDetail.AppendChild(nodeTimeRedayTo);

            XmlElement nodeContact = requestDoc.CreateElement("ContactInfo");
            nodeDetail.AppendChild(nodeContact);

            XmlElement nodeContactName = requestDoc.CreateElement("Name");
            nodeContactName.InnerText = attentionName;
            nodeContact.AppendChild(nodeContactName);

            XmlElement nodeContactPhone = requestDoc.CreateElement("PhoneNumber");

            string phoneD = "";
            string phoneL = "";
            string phoneE = "";

            // The phone is looked up again for the pickup contact, and its three parts are joined
            // with no separator. For example, dial code "12", line "3456789" and extension "" give
            // "123456789".
            this.GetPhone(ref phoneD, ref phoneL, ref phoneE);

            string phoneTotalNumber = phoneD + phoneL + phoneE;
            nodeContactPhone.InnerText = phoneTotalNumber;
            nodeContact.AppendChild(nodeContactPhone);

            //Package information.
            XmlNode nodePackageNode = requestDoc.CreateElement("Package");
            nodeShipment.AppendChild(nodePackageNode);

            XmlNode nodePackageType = requestDoc.CreateElement("PackagingType");
            nodePackageNode.AppendChild(nodePackageType);

            XmlNode nodePackageCode = requestDoc.CreateElement("Code");
            nodePackageCode.InnerText = "02";
            nodePackageType.AppendChild(nodePackageCode);

            XmlNode nodePackageDimensions = requestDoc.CreateElement("Dimensions");
            nodePackageNode.AppendChild(nodePackageDimensions);

            XmlNode nodePackageUnitOfMeasurement = requestDoc.CreateElement("UnitOfMeasurement");
            nodePackageDimensions.AppendChild(nodePackageUnitOfMeasurement);

            XmlNode nodeCode = requestDoc.CreateElement("Code");
            nodeCode.InnerText = "IN";
            nodePackageUnitOfMeasurement.AppendChild(nodeCode);
            //Box use this InstanceMethod to get width length and height.
            PackingBox pbM = new PackingBox();
            double tLength = 0.0, tWidth = 0.0, tHeight = 0.0; ;
            // GetBoxDemention fills the three values by ref. Any value it leaves unset is sent as
            // 0.
            pbM.GetBoxDemention(this.Box,ref tLength,ref tWidth,ref tHeight);

            
            XmlNode nodeLengthCode = requestDoc.CreateElement("Length");
            // The invariant culture always writes a point decimal. For example, 12.5 is sent as
            // "12.5" even under a culture that writes "12,5".
            nodeLengthCode.InnerText = tLength.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nodePackageDimensions.AppendChild(nodeLengthCode);

            XmlNode nodeWidthCode = requestDoc.CreateElement("Width");
            nodeWidthCode.InnerText = tWidth.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nodePackageDimensions.AppendChild(nodeWidthCode);

            XmlNode nodeHeightCode = requestDoc.CreateElement("Height");
            nodeHeightCode.InnerText = tHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);
            nodePackageDimensions.AppendChild(nodeHeightCode);


            XmlNode nodePackageWeight = requestDoc.CreateElement("PackageWeight");
            nodePackageNode.AppendChild(nodePackageWeight);

            XmlNode nodePackageMeasurementCode = requestDoc.CreateElement("UnitOfMeasurement");
            nodePackageMeasurementCode.InnerText = "LBS";
            nodePackageWeight.AppendChild(nodePackageMeasurementCode);

            PackingBox _pBox = new PackingBox();
            // The box weight comes from a second PackingBox instance. It is sent in pounds,
            // because the unit above is LBS.
            double weight = _pBox.GetBoxWeight(this.Box);

            XmlNode nodePackgaeWeightCode = requestDoc.CreateElement("Weight");
            nodePackgaeWeightCode.InnerText = weight.ToString();
            nodePackageWeight.AppendChild(nodePackgaeWeightCode);

            XmlNode nodePackageLargeIndicator = requestDoc.CreateElement("LargePackageIndicator");
            string preW = "";

            //if box weight is 10 it will display "Oversize1"
            //if box weight is 15 it will display "OverSize2"
            switch ((int)weight)
            {
                // The cast truncates the weight, so any weight from 10.0 to just under 11 gives
                // "Oversize1" and any weight from 15.0 to just under 16 gives "OverSize2". Every
                // other weight, such as 9.9, 12 or 20, leaves the indicator element present but
                // empty.
                case 10:
                    preW = "Oversize1";
                    break;
                case 15:
                    preW = "OverSize2";
                    break;
            }
            nodePackageLargeIndicator.InnerText = preW;
            nodePackageNode.AppendChild(nodePackageLargeIndicator);
            
            XmlNode nodePackRef = requestDoc.CreateElement("ReferenceNumber");
            nodePackageNode.AppendChild(nodePackRef);

            XmlNode nodeRefCode = requestDoc.CreateElement("Code");
            nodeRefCode.InnerText = "Work Order ID + BoxID";
            nodePackRef.AppendChild(nodeRefCode);

            XmlNode nodeRefValue = requestDoc.CreateElement("Value");
            // The work order ID and box ID are joined with no separator. For example, work order
            // 12 and box 3 give "123". The base PrintLable builds the label file name from the
            // same pair.
            nodeRefValue.InnerText = this.Box.WORK_ORDER_ID.ToString() + this.Box.BOX_ID;
            nodePackRef.AppendChild(nodeRefValue);

            XmlNode nodeLabelDetail = requestDoc.CreateElement("LabelPrintMethod");
            nodeLabelSpecification.AppendChild(nodeLabelDetail);

            XmlNode nodeLabelPrintMethod = requestDoc.CreateElement("Code");
            nodeLabelPrintMethod.InnerText = "GIF";
            nodeLabelDetail.AppendChild(nodeLabelPrintMethod);

            XmlNode nodeLabelPrintUserAgent = requestDoc.CreateElement("HTTPUserAgent");
            // HttpContext.Current is null outside an ASP.NET request, so building the confirm
            // request off a web request thread throws here.
            nodeLabelPrintUserAgent.InnerText = HttpContext.Current.Request.UserAgent;
            nodeLabelSpecification.AppendChild(nodeLabelPrintUserAgent);

            XmlNode nodeLabelPrintFormat = requestDoc.CreateElement("LabelImageFormat");
            nodeLabelSpecification.AppendChild(nodeLabelPrintFormat);

            XmlNode nodeLabelPrintFormatCode = requestDoc.CreateElement("Code");
            nodeLabelPrintFormatCode.InnerText = "GIF";
            nodeLabelPrintFormat.AppendChild(nodeLabelPrintFormatCode);

            return requestDoc;

        }

        /// <summary>
        /// Get the phone infomation from DI phone ifno table 
        /// </summary>
        /// <param name="phoneDia"></param>
        /// <param name="phoneLine"></param>
        /// <param name="phoneExt"></param>
        void GetPhone(ref string phoneDia, ref string phoneLine, ref string phoneExt)
        {
            // The SHIP phone record of the box's company is used. When it is missing, the ref
            // arguments keep whatever values the caller passed in.
            Customer custSupport = new Customer();
            PHONEInfo pInfo = custSupport.GetPhone(this.company.COMPANY_ID, 
                company.SUB_ID.ToString(), "SHIP");

            if (pInfo != null)
            {
                phoneLine = pInfo.PHONE_NUMBER;
                phoneDia = pInfo.ACCESS_CODE;
                phoneExt = pInfo.EXTENSION;
            }
        }

        /// <summary>
        /// ge the AttentionName from the DI contact tables
        /// </summary>
        /// <returns></returns>
        string GetAttentionName()
        {
            // The company's SHIPPING contact person gives the name as first name, a space and last
            // name, read from the first row of the person reader. The method returns "" when there
            // is no contact or no person row.
            Contact cSupport = new Contact();

            CONTACTInfo contactInfo = cSupport.GetAContactPerson(this.company.COMPANY_ID, 
                company.SUB_ID, "SHIPPING");

            if (contactInfo != null)
            {
                Person pSupport = new Person();
                System.Data.SqlClient.SqlDataReader dr1 = pSupport.GetPersonByPersonID(contactInfo.PERSON_ID);
                // The reader is closed on both branches before returning, so the connection behind
                // it is released whether or not a row was found.
                if (dr1.Read())
                {
                    string attentionName = dr1["FIRST_NAME"].ToString() + " " + dr1["LAST_NAME"].ToString();
                    dr1.Close();
                    return attentionName;
                }
                else
                {
                    dr1.Close();
                    return "";
                }
            }
            else
                return "";
        }
        #endregion

        #region Virtual method need to be rewrote
        
        /// <summary>
        /// send the PostData by HTTP protocol
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        public override string SendShipping(byte[] requestData) 
        {
            // Always the confirm URL. The accept call sets ACCEPTURL itself and then calls the
            // base method directly.
            this.url = CONFIRMURL;

            // The base method posts the bytes as one request to url and returns the whole reply
            // body as text.
            return base.SendShipping(requestData);
          
        }

        /// <summary>
        /// set the PostData to HTTP request datagram.
        /// </summary>
        /// <param name="PostData"></param>
        /// <returns></returns>
        public override byte[] SetShipping(string PostData) 
        {
            // The encoding is set back to UTF-8 on every call, so the confirm body is always
            // encoded as UTF-8.
            this.encoding = new UTF8Encoding();

            return base.SetShipping(PostData);
        }

        /// <summary>
        /// Get All dagagrm that should be sended to UPS
        /// </summary>
        /// <returns></returns>
        public override string GetPostData()
        {
            // The access document comes first, followed by the confirm document, in one string
            // that holds two XML declarations. Building the confirm part runs every database
            // lookup above and needs Box, ShipDateTime and an HTTP request context.
            StringBuilder pData = new StringBuilder();

            XmlDocument accessDoc = this.GenerateAccessXML();
            XmlDocument confirmDoc = this.GenerateConfirmXML();

            pData.Append(accessDoc.OuterXml);
            pData.Append(confirmDoc.OuterXml);

            return pData.ToString();
        }

        /// <summary>
        /// judge the ShipAccept reply Xml is sucessfull; it carries its errors as the ShipConfirm reply does
        /// </summary>
        /// <param name="replyDoc"></param>
        /// <returns></returns>
        protected override bool IsSendSucessfully(XmlDocument replyDoc) 
        {
            // The base PrintLable calls this through virtual dispatch on the accept reply. It
            // applies the same hard-error rule used for the confirm reply.
            return IsConfirmSuccussfull(replyDoc);
        }

        /// <summary>
        /// judge the ShipConfirm reply Xml is sucessfull
        /// </summary>
        /// <param name="replyDoc"></param>
        /// <returns></returns>
        bool IsConfirmSuccussfull(XmlDocument replyDoc)
        {
            // For example, a reply whose only ErrorSeverity is "Warning" finds no node and returns
            // true, while any ErrorSeverity containing "Hard" returns false. The XPath contains()
            // test is case-sensitive, so "hard" in lower case is not matched.
            bool isConfirm = true;

            // Looks for any Hard ErrorSeverity node, so a warning listed before a hard error does
            // not hide it.
            XmlNode errorNode = replyDoc.SelectSingleNode("//ErrorSeverity[contains(., 'Hard')]");

            //no error severity
            if (errorNode == null) isConfirm = true;
            else//error severity is hard
            {
                if (errorNode.InnerText.Trim().Contains("Hard")) isConfirm = false;
            }



            return isConfirm;
        }

        /// <summary>
        /// generate desiest accept request xml doc
        /// </summary>
        /// <param name="digest"></param>
        /// <returns></returns>
        XmlDocument GenerateShipmentAcceptRequest(string digest)
        {
            // The accept request carries only a fixed InternalKey, the ShipAccept action and the
            // digest from the confirm reply. Every shipment detail is carried by the digest.
            XmlDocument requestDoc = new XmlDocument();
            XmlDeclaration xmldecl = requestDoc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            requestDoc.AppendChild(xmldecl);

            XmlElement nodeRequest = requestDoc.CreateElement("ShipmentAcceptRequest");
            requestDoc.AppendChild(nodeRequest);


            XmlElement nodeShp = requestDoc.CreateElement("Request");
            nodeRequest.AppendChild(nodeShp);

            XmlElement nodeTran = requestDoc.CreateElement("TransactionReference");
            nodeShp.AppendChild(nodeTran);

            XmlElement nodeCus = requestDoc.CreateElement("CustomerContext");
            nodeTran.AppendChild(nodeCus);

            XmlElement nodeInKey = requestDoc.CreateElement("InternalKey");
            nodeInKey.InnerText = "OBROTIX";
            nodeCus.AppendChild(nodeInKey);

            XmlElement nodeRq = requestDoc.CreateElement("RequestAction");
            nodeRq.InnerText = "ShipAccept";
            nodeShp.AppendChild(nodeRq);

            XmlDocumentFragment tag = requestDoc.CreateDocumentFragment();
            nodeRequest.AppendChild(tag);

            XmlElement nodeDigest = requestDoc.CreateElement("ShipmentDigest");
            // The digest text is copied from the confirm reply unchanged.
            nodeDigest.InnerText = digest;
            nodeRequest.AppendChild(nodeDigest);

            return requestDoc;
        }

        /// <summary>
        /// reply the print message 
        /// </summary>
        /// <param name="replyXml"></param>
        /// <returns></returns>
        public override string PrintLable(string replyXml)
        {
            // The argument is the confirm reply, not a label reply. Unlike the base method, a
            // failed confirm throws with the reply XML as its message instead of returning it.
            string result = "";
            XmlDocument replyDoc = new XmlDocument();
            replyDoc.LoadXml(replyXml);

            if (IsConfirmSuccussfull(replyDoc))
            {
                //shipment digest
                string digestStr = "//ShipmentDigest";
                XmlNode digestValue = replyDoc.SelectSingleNode(digestStr);
                // If the reply has no ShipmentDigest element, SelectSingleNode returns null and
                // this line throws a NullReferenceException.
                string digest = digestValue.InnerText;

                
                StringBuilder postData = new StringBuilder();
                string sData = this.GenerateShipmentAcceptRequest(digest).OuterXml;
                string aData = this.GenerateAccessXML().OuterXml;

                // The access request goes first, as in the confirm body.
                postData.Append(aData);
                postData.Append(sData);

                // The base SetShipping and SendShipping are called directly because the
                // SendShipping override would reset url to CONFIRMURL. base.SetShipping uses the
                // current encoding field, which the override would otherwise reset to UTF-8.
                this.url = ACCEPTURL;
                byte[] acceptData = base.SetShipping(postData.ToString());

                string acceptReplyXml = base.SendShipping(acceptData);

                // The base method checks the accept reply through IsSendSucessfully and
                // base64-decodes the GraphicImage text. It writes the image under the label folder
                // and returns either a message pointing to that folder or the exception message.
                // IsPrintSuccess is set only when the write succeeds.
                result = base.PrintLable(acceptReplyXml);
            }
            else
            {
                // The whole confirm reply becomes the exception message, so the carrier's error
                // details reach the caller.
                throw new Exception(replyDoc.OuterXml);
            }

            return result;
        }

        /// <summary>
        /// get the frieght by reply xml(shipConfirm)
        /// </summary>
        /// <param name="confirmReturn"></param>
        /// <returns></returns>
        public override double GetFreight(string confirmReturn)
        {
            // The freight is read from the confirm reply. The first TotalCharges/MonetaryValue
            // element in document order is used, and a reply with a hard error throws with its XML
            // as the message.
            double freight = 0.0;

            XmlDocument confirmReDoc = new XmlDocument();
            confirmReDoc.LoadXml(confirmReturn);

            if (this.IsConfirmSuccussfull(confirmReDoc))
            {
                string totalXpath = "//TotalCharges/MonetaryValue";
                XmlNode totalNode = confirmReDoc.SelectSingleNode(totalXpath);
                // The carrier writes a point decimal, so it is read with the invariant culture. A
                // missing node throws a null reference.
                freight = double.Parse(totalNode.InnerText.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                confirmReDoc = null;

                return freight;
            }
            else
            {
                throw new Exception(confirmReDoc.OuterXml);
            }
        }

        /// <summary>
        /// get the tracking number by reply xml(shipConfirm)
        /// </summary>
        /// <param name="confirmReturn"></param>
        /// <returns></returns>
        public override string GetTrackingNumber(string confirmReturn)
        {
            // The tracking number is the first ShipmentIdentificationNumber in the confirm reply,
            // trimmed. A hard error throws with the reply XML as the message.
            string trackNumber = "";

            XmlDocument confirmReDoc = new XmlDocument();
            confirmReDoc.LoadXml(confirmReturn);

            if (this.IsConfirmSuccussfull(confirmReDoc))
            {
                string trackPath = "//ShipmentIdentificationNumber";
                XmlNode trackNode = confirmReDoc.SelectSingleNode(trackPath);
                // A reply that passes the error check but has no ShipmentIdentificationNumber
                // element gives a null node and throws here.
                trackNumber = trackNode.InnerText.Trim();
                confirmReDoc = null;

                return trackNumber;
            }
            else
            {
                throw new Exception(confirmReDoc.OuterXml);
            }
        }
        #endregion
    }



}
