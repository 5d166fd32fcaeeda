/*
 * Holds one special-commission row: SKU, COMPANY_ID and SUB_ID, a COMMISSION_TYPE string, an int
 * PERCENTAGE, START_DATE and END_DATE, and UPDATE_DATE, USER_ID and COMMENT. Each property simply
 * reads or writes its private field, and an instance is filled either through setters after the
 * empty constructor or through the ten-argument constructor. No rule is applied here to the
 * percentage range, the date window or the combination of identifiers.
 */
using System;

namespace Rallato.OBROTIX.Model
{ 
    /// <summary>
    /// 数据实体：SPECIAL_PRODUCT_COMMISSION
    /// </summary>
    public class SPECIAL_PRODUCT_COMMISSIONInfo
    {
        #region C#属性定义

        /// <summary>
        /// SKU, COMPANY_ID and SUB_ID are separate values; the class does not stop two objects from
        /// holding the same combination.
        /// </summary>
        private string sKU;
        public string SKU
        {
          set 
          {
              sKU = value;              
          }          
          get 
          {
              return sKU;              
          }
        }

       
               
        private string cOMPANY_ID;
        public string COMPANY_ID
        {
          set 
          {
              cOMPANY_ID = value;              
          }          
          get 
          {
              return cOMPANY_ID;              
          }
        }

       
               
        /// <summary>
        /// SUB_ID is an int defaulting to 0, while COMPANY_ID beside it is a string defaulting to
        /// null.
        /// </summary>
        private int sUB_ID;
        public int SUB_ID
        {
          set 
          {
              sUB_ID = value;              
          }          
          get 
          {
              return sUB_ID;              
          }
        }

       
               
        private string cOMMISSION_TYPE;
        public string COMMISSION_TYPE
        {
          set 
          {
              cOMMISSION_TYPE = value;              
          }          
          get 
          {
              return cOMMISSION_TYPE;              
          }
        }

       
               
        /// <summary>
        /// PERCENTAGE is an int, so fractional values cannot be held: a caller casting 7.5 with
        /// (int) stores 7, and values above 100 or below 0 are accepted.
        /// </summary>
        private int pERCENTAGE;
        public int PERCENTAGE
        {
          set 
          {
              pERCENTAGE = value;              
          }          
          get 
          {
              return pERCENTAGE;              
          }
        }

       
               
        /// <summary>
        /// START_DATE and END_DATE form no checked range; END_DATE may precede START_DATE, and both
        /// read DateTime.MinValue until set.
        /// </summary>
        private DateTime sTART_DATE;
        public DateTime START_DATE
        {
          set 
          {
              sTART_DATE = value;              
          }          
          get 
          {
              return sTART_DATE;              
          }
        }

       
               
        private DateTime eND_DATE;
        public DateTime END_DATE
        {
          set 
          {
              eND_DATE = value;              
          }          
          get 
          {
              return eND_DATE;              
          }
        }

       
               
        /// <summary>
        /// UPDATE_DATE and USER_ID hold only what the caller assigns; nothing stamps them
        /// automatically.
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

       
               
        private string cOMMENT;
        public string COMMENT
        {
          set 
          {
              cOMMENT = value;              
          }          
          get 
          {
              return cOMMENT;              
          }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 SPECIAL_PRODUCT_COMMISSION 构造函数
        /// </summary>
        public SPECIAL_PRODUCT_COMMISSIONInfo()
        {}
        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 SPECIAL_PRODUCT_COMMISSION 构造函数
        /// </summary>
        ///   <param name="sKU">表字段名 [SKU] 表字段描述</param>
        ///   <param name="cOMPANY_ID">表字段名 [COMPANY_ID] 表字段描述</param>
        ///   <param name="sUB_ID">表字段名 [SUB_ID] 表字段描述</param>
        ///   <param name="cOMMISSION_TYPE">表字段名 [COMMISSION_TYPE] 表字段描述</param>
        ///   <param name="pERCENTAGE">表字段名 [PERCENTAGE] 表字段描述</param>
        ///   <param name="sTART_DATE">表字段名 [START_DATE] 表字段描述</param>
        ///   <param name="eND_DATE">表字段名 [END_DATE] 表字段描述</param>
        ///   <param name="uPDATE_DATE">表字段名 [UPDATE_DATE] 表字段描述</param>
        ///   <param name="uSER_ID">表字段名 [USER_ID] 表字段描述</param>
        ///   <param name="cOMMENT">表字段名 [COMMENT] 表字段描述</param>
        public SPECIAL_PRODUCT_COMMISSIONInfo(string sKU,string cOMPANY_ID,int sUB_ID,string cOMMISSION_TYPE,int pERCENTAGE,DateTime sTART_DATE,DateTime eND_DATE,DateTime uPDATE_DATE,string uSER_ID,string cOMMENT)
        {
             // Fields are written directly from positional arguments; the three DateTime
             // parameters (START_DATE, END_DATE, UPDATE_DATE) and the two int parameters (SUB_ID,
             // PERCENTAGE) can each be swapped among themselves without a compile error.
             this.sKU = sKU;
             this.cOMPANY_ID = cOMPANY_ID;
             this.sUB_ID = sUB_ID;
             this.cOMMISSION_TYPE = cOMMISSION_TYPE;
             this.pERCENTAGE = pERCENTAGE;
             this.sTART_DATE = sTART_DATE;
             this.eND_DATE = eND_DATE;
             this.uPDATE_DATE = uPDATE_DATE;
             this.uSER_ID = uSER_ID;
             this.cOMMENT = cOMMENT;
        }
        #endregion
    }
}
