/*
 * Holds four string values for one EDI customer entry, each kept in a private field behind a
 * get/set property with no checks. It is built empty and filled by setters, or in one call through
 * the four-string constructor; unlike the other entities here it needs no System import because it
 * has no DateTime member.
 */
namespace Rallato.OBROTIX.Model
{ 
    /// <summary>
    /// 数据实体：EDI_CUSTOMER
    /// </summary>
    public class EDI_CUSTOMERInfo
    {
        #region C#属性定义

        /// <summary>
        /// All four fields are strings and default to null, so a partially filled object returns
        /// null for whichever values were not set.
        /// </summary>
        private string cUSTOMER_ID;
        public string CUSTOMER_ID
        {
          set 
          {
              cUSTOMER_ID = value;              
          }          
          get 
          {
              return cUSTOMER_ID;              
          }
        }

       
               
        private string cUSTOMER_EDI_CODE;
        public string CUSTOMER_EDI_CODE
        {
          set 
          {
              cUSTOMER_EDI_CODE = value;              
          }          
          get 
          {
              return cUSTOMER_EDI_CODE;              
          }
        }

       
               
        private string mY_EDI_CODE;
        public string MY_EDI_CODE
        {
          set 
          {
              mY_EDI_CODE = value;              
          }          
          get 
          {
              return mY_EDI_CODE;              
          }
        }

       
               
        private string eDI_VENDOR;
        public string EDI_VENDOR
        {
          set 
          {
              eDI_VENDOR = value;              
          }          
          get 
          {
              return eDI_VENDOR;              
          }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 EDI_CUSTOMER 构造函数
        /// </summary>
        public EDI_CUSTOMERInfo()
        {}
        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 EDI_CUSTOMER 构造函数
        /// </summary>
        ///   <param name="cUSTOMER_ID">表字段名 [CUSTOMER_ID] 表字段描述</param>
        ///   <param name="cUSTOMER_EDI_CODE">表字段名 [CUSTOMER_EDI_CODE] 表字段描述</param>
        ///   <param name="mY_EDI_CODE">表字段名 [MY_EDI_CODE] 表字段描述</param>
        ///   <param name="eDI_VENDOR">表字段名 [EDI_VENDOR] 表字段描述</param>
        public EDI_CUSTOMERInfo(string cUSTOMER_ID,string cUSTOMER_EDI_CODE,string mY_EDI_CODE,string eDI_VENDOR)
        {
             // The four parameters are all strings, so their order is the only thing keeping
             // CUSTOMER_ID, CUSTOMER_EDI_CODE, MY_EDI_CODE and EDI_VENDOR apart; a swapped pair
             // compiles and is stored as passed.
             this.cUSTOMER_ID = cUSTOMER_ID;
             this.cUSTOMER_EDI_CODE = cUSTOMER_EDI_CODE;
             this.mY_EDI_CODE = mY_EDI_CODE;
             this.eDI_VENDOR = eDI_VENDOR;
        }
        #endregion
    }
}
