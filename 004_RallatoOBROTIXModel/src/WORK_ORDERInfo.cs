/*
 * Holds one work order: twenty-three properties covering ids, shipping address, dates, text flags,
 * carrier, status, user and instruction, plus two in-memory extras, a Lines list of
 * WORK_ORDER_LINEInfo and an int Quatity. Properties are simple field pass-throughs, and the full
 * constructor sets only the twenty-three. Clone copies those same twenty-three values into a new
 * object, and ToString renders them as an HTML fragment. Neither Clone nor ToString touches Lines
 * or Quatity, so code relying on those two must set them separately on each instance it builds or
 * copies.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Rallato.OBROTIX.Model
{ 
    /// <summary>
    /// 数据实体：WORK_ORDER
    /// </summary>
    public class WORK_ORDERInfo:ICloneable
    {
        #region C#属性定义
        /// <summary>
        /// Lines is null until assigned, since neither constructor creates a list, so enumerating
        /// it on a fresh object throws NullReferenceException. The setter stores the caller's list
        /// reference, so items added through either reference are seen through both.
        /// </summary>
        private IList<WORK_ORDER_LINEInfo> lines;
        public IList<WORK_ORDER_LINEInfo> Lines
        {
            get { return lines; }
            set { lines = value; }
        }

        /// <summary>
        /// Quatity is a standalone int, default 0; nothing here counts it from Lines or keeps it in
        /// step with them.
        /// </summary>
        private int quatity;
        public int Quatity
        {
            get { return quatity; }
            set { quatity = value; }
        }

        /// <summary>
        /// WORK_ORDER_ID and ORDER_ID are independent ints defaulting to 0.
        /// </summary>
        private int wORK_ORDER_ID;
        public int WORK_ORDER_ID
        {
          set 
          {
              wORK_ORDER_ID = value;              
          }          
          get 
          {
              return wORK_ORDER_ID;              
          }
        }

       
               
        private int oRDER_ID;
        public int ORDER_ID
        {
          set 
          {
              oRDER_ID = value;              
          }          
          get 
          {
              return oRDER_ID;              
          }
        }

       
               
        private string cOMPANY_NAME;
        public string COMPANY_NAME
        {
          set 
          {
              cOMPANY_NAME = value;              
          }          
          get 
          {
              return cOMPANY_NAME;              
          }
        }

       
               
        /// <summary>
        /// Address parts are separate strings; both STATE and PROVINCE exist, and neither is
        /// cleared when the other is set.
        /// </summary>
        private string aDDRESS_1;
        public string ADDRESS_1
        {
          set 
          {
              aDDRESS_1 = value;              
          }          
          get 
          {
              return aDDRESS_1;              
          }
        }

       
               
        private string aDDRESS_2;
        public string ADDRESS_2
        {
          set 
          {
              aDDRESS_2 = value;              
          }          
          get 
          {
              return aDDRESS_2;              
          }
        }

       
               
        private string cITY;
        public string CITY
        {
          set 
          {
              cITY = value;              
          }          
          get 
          {
              return cITY;              
          }
        }

       
               
        private string sTATE;
        public string STATE
        {
          set 
          {
              sTATE = value;              
          }          
          get 
          {
              return sTATE;              
          }
        }

       
               
        /// <summary>
        /// ZIP_CODE is a string, so leading zeros and letters are kept; "02134" stays five
        /// characters.
        /// </summary>
        private string zIP_CODE;
        public string ZIP_CODE
        {
          set 
          {
              zIP_CODE = value;              
          }          
          get 
          {
              return zIP_CODE;              
          }
        }

       
               
        private string pROVINCE;
        public string PROVINCE
        {
          set 
          {
              pROVINCE = value;              
          }          
          get 
          {
              return pROVINCE;              
          }
        }

       
               
        private string cOUNTRY;
        public string COUNTRY
        {
          set 
          {
              cOUNTRY = value;              
          }          
          get 
          {
              return cOUNTRY;              
          }
        }

       
               
        /// <summary>
        /// CUSTOMER_PO is free text; the class does not check it against ORDER_ID or any other
        /// value.
        /// </summary>
        private string cUSTOMER_PO;
        public string CUSTOMER_PO
        {
          set 
          {
              cUSTOMER_PO = value;              
          }          
          get 
          {
              return cUSTOMER_PO;              
          }
        }

       
               
        /// <summary>
        /// SHIP_DATE, CANCEL_DATE and CREATE_DATE are non-nullable and unrelated by any check; a
        /// CANCEL_DATE before CREATE_DATE, for example, is stored as given.
        /// </summary>
        private DateTime sHIP_DATE;
        public DateTime SHIP_DATE
        {
          set 
          {
              sHIP_DATE = value;              
          }          
          get 
          {
              return sHIP_DATE;              
          }
        }

       
               
        private string pACKING;
        public string PACKING
        {
          set 
          {
              pACKING = value;              
          }          
          get 
          {
              return pACKING;              
          }
        }

       
               
        private DateTime cANCEL_DATE;
        public DateTime CANCEL_DATE
        {
          set 
          {
              cANCEL_DATE = value;              
          }          
          get 
          {
              return cANCEL_DATE;              
          }
        }

       
               
        private DateTime cREATE_DATE;
        public DateTime CREATE_DATE
        {
          set 
          {
              cREATE_DATE = value;              
          }          
          get 
          {
              return cREATE_DATE;              
          }
        }

       
               
        /// <summary>
        /// PRINTED and DROPSHIP are strings, not bool, so any text is accepted; this class gives no
        /// meaning to particular values.
        /// </summary>
        private string pRINTED;
        public string PRINTED
        {
          set 
          {
              pRINTED = value;              
          }          
          get 
          {
              return pRINTED;              
          }
        }

       
               
        private string dROPSHIP;
        public string DROPSHIP
        {
          set 
          {
              dROPSHIP = value;              
          }          
          get 
          {
              return dROPSHIP;              
          }
        }

       
               
        /// <summary>
        /// INVOICE_ID is an int and reads 0 until set.
        /// </summary>
        private int iNVOICE_ID;
        public int INVOICE_ID
        {
          set 
          {
              iNVOICE_ID = value;              
          }          
          get 
          {
              return iNVOICE_ID;              
          }
        }

       
               
        /// <summary>
        /// CARRIER is a free string with no list of allowed values.
        /// </summary>
        private string cARRIER;
        public string CARRIER
        {
          set 
          {
              cARRIER = value;              
          }          
          get 
          {
              return cARRIER;              
          }
        }

       
               
        /// <summary>
        /// STATUS accepts any string; no order of status changes is enforced.
        /// </summary>
        private string sTATUS;
        public string STATUS
        {
          set 
          {
              sTATUS = value;              
          }          
          get 
          {
              return sTATUS;              
          }
        }

       
               
        /// <summary>
        /// USER_ID is stored as given and not filled in automatically.
        /// </summary>
        private string uSER_ID;
        public string USER_ID
        {
          set 
          {
              uSER_ID = value;              
          }          
          get 
          {
              return uSER_ID;              
          }
        }

       
               
        /// <summary>
        /// UPDATE_DATE holds whatever the caller supplies and is not refreshed when other
        /// properties change.
        /// </summary>
        private DateTime uPDATE_DATE;
        public DateTime UPDATE_DATE
        {
          set 
          {
              uPDATE_DATE = value;              
          }          
          get 
          {
              return uPDATE_DATE;              
          }
        }

       
               
        /// <summary>
        /// INSTRUCTION is a free string and is the last value ToString renders, after UPDATE_DATE
        /// on the final row.
        /// </summary>
        private string iNSTRUCTION;
        public string INSTRUCTION
        {
          set 
          {
              iNSTRUCTION = value;              
          }          
          get 
          {
              return iNSTRUCTION;              
          }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 WORK_ORDER 构造函数
        /// </summary>
        public WORK_ORDERInfo()
        {}
        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 WORK_ORDER 构造函数
        /// </summary>
        ///   <param name="wORK_ORDER_ID">表字段名 [WORK_ORDER_ID] 表字段描述</param>
        ///   <param name="oRDER_ID">表字段名 [ORDER_ID] 表字段描述</param>
        ///   <param name="cOMPANY_NAME">表字段名 [COMPANY_NAME] 表字段描述</param>
        ///   <param name="aDDRESS_1">表字段名 [ADDRESS_1] 表字段描述</param>
        ///   <param name="aDDRESS_2">表字段名 [ADDRESS_2] 表字段描述</param>
        ///   <param name="cITY">表字段名 [CITY] 表字段描述</param>
        ///   <param name="sTATE">表字段名 [STATE] 表字段描述</param>
        ///   <param name="zIP_CODE">表字段名 [ZIP_CODE] 表字段描述</param>
        ///   <param name="pROVINCE">表字段名 [PROVINCE] 表字段描述</param>
        ///   <param name="cOUNTRY">表字段名 [COUNTRY] 表字段描述</param>
        ///   <param name="cUSTOMER_PO">表字段名 [CUSTOMER_PO] 表字段描述</param>
        ///   <param name="sHIP_DATE">表字段名 [SHIP_DATE] 表字段描述</param>
        ///   <param name="pACKING">表字段名 [PACKING] 表字段描述</param>
        ///   <param name="cANCEL_DATE">表字段名 [CANCEL_DATE] 表字段描述</param>
        ///   <param name="cREATE_DATE">表字段名 [CREATE_DATE] 表字段描述</param>
        ///   <param name="pRINTED">表字段名 [PRINTED] 表字段描述</param>
        ///   <param name="dROPSHIP">表字段名 [DROPSHIP] 表字段描述</param>
        ///   <param name="iNVOICE_ID">表字段名 [INVOICE_ID] 表字段描述</param>
        ///   <param name="cARRIER">表字段名 [CARRIER] 表字段描述</param>
        ///   <param name="sTATUS">表字段名 [STATUS] 表字段描述</param>
        ///   <param name="uSER_ID">表字段名 [USER_ID] 表字段描述</param>
        ///   <param name="uPDATE_DATE">表字段名 [UPDATE_DATE] 表字段描述</param>
        ///   <param name="iNSTRUCTION">表字段名 [INSTRUCTION] 表字段描述</param>
        public WORK_ORDERInfo(int wORK_ORDER_ID,int oRDER_ID,string cOMPANY_NAME,string aDDRESS_1,string aDDRESS_2,string cITY,string sTATE,string zIP_CODE,string pROVINCE,string cOUNTRY,string cUSTOMER_PO,DateTime sHIP_DATE,string pACKING,DateTime cANCEL_DATE,DateTime cREATE_DATE,string pRINTED,string dROPSHIP,int iNVOICE_ID,string cARRIER,string sTATUS,string uSER_ID,DateTime uPDATE_DATE,string iNSTRUCTION)
        {
             // The constructor writes the twenty-three fields directly and leaves lines and
             // quatity at null and 0. Sixteen of the arguments are strings and four are DateTime,
             // so misordered arguments of the same type compile and land in the wrong fields;
             // SHIP_DATE and CANCEL_DATE, for instance, sit two positions apart with PACKING
             // between them.
             this.wORK_ORDER_ID = wORK_ORDER_ID;
             this.oRDER_ID = oRDER_ID;
             this.cOMPANY_NAME = cOMPANY_NAME;
             this.aDDRESS_1 = aDDRESS_1;
             this.aDDRESS_2 = aDDRESS_2;
             this.cITY = cITY;
             this.sTATE = sTATE;
             this.zIP_CODE = zIP_CODE;
             this.pROVINCE = pROVINCE;
             this.cOUNTRY = cOUNTRY;
             this.cUSTOMER_PO = cUSTOMER_PO;
             this.sHIP_DATE = sHIP_DATE;
             this.pACKING = pACKING;
             this.cANCEL_DATE = cANCEL_DATE;
             this.cREATE_DATE = cREATE_DATE;
             this.pRINTED = pRINTED;
             this.dROPSHIP = dROPSHIP;
             this.iNVOICE_ID = iNVOICE_ID;
             this.cARRIER = cARRIER;
             this.sTATUS = sTATUS;
             this.uSER_ID = uSER_ID;
             this.uPDATE_DATE = uPDATE_DATE;
             this.iNSTRUCTION = iNSTRUCTION;
        }
        #endregion

        #region ICloneable 成员

        /// <summary>
        /// Clone builds a new object and copies the twenty-three properties through their setters;
        /// every copied value is an int, a DateTime or an immutable string, so editing the copy's
        /// properties does not change the original. Lines and Quatity are not copied, so the clone
        /// has Lines null and Quatity 0 even when the source holds five lines. The result is typed
        /// object, so callers cast it back to WORK_ORDERInfo.
        /// </summary>
        public object Clone()
        {
            // Starting from the empty constructor means any field not listed below keeps its
            // default rather than the source's value; a property added to the class has to be
            // added here as well to be copied.
            WORK_ORDERInfo newInfo = new WORK_ORDERInfo();
            newInfo.WORK_ORDER_ID = this.WORK_ORDER_ID;
            newInfo.ORDER_ID = this.ORDER_ID;
            newInfo.COMPANY_NAME = this.COMPANY_NAME;
            newInfo.ADDRESS_1 = this.ADDRESS_1;
            newInfo.ADDRESS_2 = this.ADDRESS_2;
            newInfo.CITY = this.CITY;
            newInfo.STATE = this.STATE;
            newInfo.ZIP_CODE = this.ZIP_CODE;
            newInfo.PROVINCE = this.PROVINCE;
            newInfo.COUNTRY = this.COUNTRY;
            newInfo.CUSTOMER_PO = this.CUSTOMER_PO;
            newInfo.SHIP_DATE = this.SHIP_DATE;
            newInfo.PACKING = this.PACKING;
            newInfo.CANCEL_DATE = this.CANCEL_DATE;
            newInfo.CREATE_DATE = this.CREATE_DATE;
            newInfo.PRINTED = this.PRINTED;
            newInfo.DROPSHIP = this.DROPSHIP;
            newInfo.INVOICE_ID = this.INVOICE_ID;
            newInfo.CARRIER = this.CARRIER;
            newInfo.STATUS = this.STATUS;
            newInfo.USER_ID = this.USER_ID;
            newInfo.UPDATE_DATE = this.UPDATE_DATE;
            newInfo.INSTRUCTION = this.INSTRUCTION;
            return newInfo;
        }

        #endregion

        #region 对象操作
        /// <summary>
        /// ToString renders the twenty-three properties as an HTML fragment rather than plain text:
        /// each value is preceded by three &amp;nbsp; entities and a &lt;strong&gt; label, and a
        /// &lt;br/&gt; follows every third field, giving seven full rows and a last row of two,
        /// UPDATE_DATE and INSTRUCTION, with no trailing break.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new StringBuilder();
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>WORK_ORDER_ID:</strong>" + this.WORK_ORDER_ID);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>ORDER_ID:</strong>" + this.ORDER_ID);
            // String concatenation turns a null property into an empty string, so an unset
            // COMPANY_NAME yields just its label; ints are converted with their default ToString.
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>COMPANY_NAME:</strong>" + this.COMPANY_NAME);
            sb.Append("<br/>");
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>ADDRESS_1:</strong>" + this.ADDRESS_1);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>ADDRESS_2:</strong>" + this.ADDRESS_2);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>CITY:</strong>" + this.CITY);
            sb.Append("<br/>");
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>STATE:</strong>" + this.STATE);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>ZIP_CODE:</strong>" + this.ZIP_CODE);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>PROVINCE:</strong>" + this.PROVINCE);
            sb.Append("<br/>");
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>COUNTRY:</strong>" + this.COUNTRY);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>CUSTOMER_PO:</strong>" + this.CUSTOMER_PO);
            // DateTime values are formatted with the current culture's default pattern, so the
            // same SHIP_DATE can print differently on machines with different settings, and an
            // unset date prints as DateTime.MinValue.
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>SHIP_DATE:</strong>" + this.SHIP_DATE);
            sb.Append("<br/>");
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>PACKING:</strong>" + this.PACKING);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>CANCEL_DATE:</strong>" + this.CANCEL_DATE);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>CREATE_DATE:</strong>" + this.CREATE_DATE);
            sb.Append("<br/>");
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>PRINTED:</strong>" + this.PRINTED);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>DROPSHIP:</strong>" + this.DROPSHIP);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>INVOICE_ID:</strong>" + this.INVOICE_ID);
            sb.Append("<br/>");
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>CARRIER:</strong>" + this.CARRIER);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>STATUS:</strong>" + this.STATUS);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>USER_ID:</strong>" + this.USER_ID);
            sb.Append("<br/>");
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>UPDATE_DATE:</strong>" + this.UPDATE_DATE);
            sb.Append(" &nbsp; &nbsp; &nbsp;<strong>INSTRUCTION:</strong>" + this.INSTRUCTION);
            return sb.ToString();
        }
        #endregion
    }
}
