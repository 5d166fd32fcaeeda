/*
 * Holds one product-and-size row: SKU, size code, size and size name, a unit, double PRICE and
 * COST, a UPC_CODE, a CHECKSUM string and an update date. Properties are plain pass-throughs to
 * private fields, set one by one after the empty constructor or all together by the ten-argument
 * constructor. Nothing in the class derives one value from another.
 */
using System;

namespace Rallato.OBROTIX.Model
{ 
    /// <summary>
    /// 数据实体：PRODUCT_WITH_SIZE
    /// </summary>
    public class PRODUCT_WITH_SIZEInfo
    {
        #region C#属性定义

        /// <summary>
        /// SKU is a free string; nothing here checks that it matches any other record's SKU.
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

       
               
        private string sIZE_TYPE_CODE;
        public string SIZE_TYPE_CODE
        {
          set 
          {
              sIZE_TYPE_CODE = value;              
          }          
          get 
          {
              return sIZE_TYPE_CODE;              
          }
        }

       
               
        /// <summary>
        /// SIZE, SIZE_NAME and SIZE_TYPE_CODE are three separate strings; setting one does not
        /// update the others.
        /// </summary>
        private string sIZE;
        public string SIZE
        {
          set 
          {
              sIZE = value;              
          }          
          get 
          {
              return sIZE;              
          }
        }

       
               
        private string sIZE_NAME;
        public string SIZE_NAME
        {
          set 
          {
              sIZE_NAME = value;              
          }          
          get 
          {
              return sIZE_NAME;              
          }
        }

       
               
        private string uNIT;
        public string UNIT
        {
          set 
          {
              uNIT = value;              
          }          
          get 
          {
              return uNIT;              
          }
        }

       
               
        /// <summary>
        /// PRICE and COST are doubles accepted without range checks, so a COST above PRICE or a
        /// negative value is stored as given.
        /// </summary>
        private double pRICE;
        public double PRICE
        {
          set 
          {
              pRICE = value;              
          }          
          get 
          {
              return pRICE;              
          }
        }

       
               
        private double cOST;
        public double COST
        {
          set 
          {
              cOST = value;              
          }          
          get 
          {
              return cOST;              
          }
        }

       
               
        /// <summary>
        /// UPC_CODE is kept as a string, so leading zeros survive, and any length is accepted.
        /// </summary>
        private string uPC_CODE;
        public string UPC_CODE
        {
          set 
          {
              uPC_CODE = value;              
          }          
          get 
          {
              return uPC_CODE;              
          }
        }

       
               
        /// <summary>
        /// CHECKSUM is stored as supplied; this class neither computes it nor checks it against
        /// UPC_CODE, so the two can disagree.
        /// </summary>
        private string cHECKSUM;
        public string CHECKSUM
        {
          set 
          {
              cHECKSUM = value;              
          }          
          get 
          {
              return cHECKSUM;              
          }
        }

       
               
        /// <summary>
        /// UPDATE_DATE defaults to DateTime.MinValue and changes only when assigned.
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

        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 PRODUCT_WITH_SIZE 构造函数
        /// </summary>
        public PRODUCT_WITH_SIZEInfo()
        {}
        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 PRODUCT_WITH_SIZE 构造函数
        /// </summary>
        ///   <param name="sKU">表字段名 [SKU] 表字段描述</param>
        ///   <param name="sIZE_TYPE_CODE">表字段名 [SIZE_TYPE_CODE] 表字段描述</param>
        ///   <param name="sIZE">表字段名 [SIZE] 表字段描述</param>
        ///   <param name="sIZE_NAME">表字段名 [SIZE_NAME] 表字段描述</param>
        ///   <param name="uNIT">表字段名 [UNIT] 表字段描述</param>
        ///   <param name="pRICE">表字段名 [PRICE] 表字段描述</param>
        ///   <param name="cOST">表字段名 [COST] 表字段描述</param>
        ///   <param name="uPC_CODE">表字段名 [UPC_CODE] 表字段描述</param>
        ///   <param name="cHECKSUM">表字段名 [CHECKSUM] 表字段描述</param>
        ///   <param name="uPDATE_DATE">表字段名 [UPDATE_DATE] 表字段描述</param>
        public PRODUCT_WITH_SIZEInfo(string sKU,string sIZE_TYPE_CODE,string sIZE,string sIZE_NAME,string uNIT,double pRICE,double cOST,string uPC_CODE,string cHECKSUM,DateTime uPDATE_DATE)
        {
             // The constructor writes fields directly; seven of its ten arguments are strings
             // (SKU, SIZE_TYPE_CODE, SIZE, SIZE_NAME, UNIT, UPC_CODE, CHECKSUM), so misordering
             // any of them compiles, as does swapping PRICE and COST.
             this.sKU = sKU;
             this.sIZE_TYPE_CODE = sIZE_TYPE_CODE;
             this.sIZE = sIZE;
             this.sIZE_NAME = sIZE_NAME;
             this.uNIT = uNIT;
             this.pRICE = pRICE;
             this.cOST = cOST;
             this.uPC_CODE = uPC_CODE;
             this.cHECKSUM = cHECKSUM;
             this.uPDATE_DATE = uPDATE_DATE;
        }
        #endregion
    }
}
