/*
 * Holds one contact-history record in memory as nine get/set properties, each backed by a private
 * field that the accessor reads or writes with no check or conversion. An instance is built either
 * empty and then filled property by property, or in one step through the nine-argument
 * constructor. No property depends on another, so they may be set in any order, and nothing is
 * computed or validated here.
 */
using System;

namespace Rallato.OBROTIX.Model
{ 
    /// <summary>
    /// 数据实体：CONTACT_HISTORY
    /// </summary>
    public class CONTACT_HISTORYInfo
    {
        #region C#属性定义

        /// <summary>
        /// Strings start as null on an object built with the empty constructor and stay null until
        /// set; the setter also accepts null or an empty string without complaint.
        /// </summary>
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
        /// SUB_ID is a plain int: unset it reads 0, and any int, negative included, is kept as
        /// given.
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

       
               
        /// <summary>
        /// DateTime is a value type, so an unset CONTACT_DATE reads DateTime.MinValue rather than
        /// null; null cannot be stored here, and an unset date is only recognisable by comparing
        /// against that value.
        /// </summary>
        private DateTime cONTACT_DATE;
        public DateTime CONTACT_DATE
        {
          set 
          {
              cONTACT_DATE = value;              
          }          
          get 
          {
              return cONTACT_DATE;              
          }
        }

       
               
        /// <summary>
        /// Nothing ties FOLLOW_UP_DATE to CONTACT_DATE; a follow-up earlier than the contact is
        /// stored exactly as given.
        /// </summary>
        private DateTime fOLLOW_UP_DATE;
        public DateTime FOLLOW_UP_DATE
        {
          set 
          {
              fOLLOW_UP_DATE = value;              
          }          
          get 
          {
              return fOLLOW_UP_DATE;              
          }
        }

       
               
        private string pERSON_CONTACTED;
        public string PERSON_CONTACTED
        {
          set 
          {
              pERSON_CONTACTED = value;              
          }          
          get 
          {
              return pERSON_CONTACTED;              
          }
        }

       
               
        private string uSER;
        public string USER
        {
          set 
          {
              uSER = value;              
          }          
          get 
          {
              return uSER;              
          }
        }

       
               
        private string cONTACT_METHOD;
        public string CONTACT_METHOD
        {
          set 
          {
              cONTACT_METHOD = value;              
          }          
          get 
          {
              return cONTACT_METHOD;              
          }
        }

       
               
        private string tO_FROM;
        public string TO_FROM
        {
          set 
          {
              tO_FROM = value;              
          }          
          get 
          {
              return tO_FROM;              
          }
        }

       
               
        private string dESCRIPTION;
        public string DESCRIPTION
        {
          set 
          {
              dESCRIPTION = value;              
          }          
          get 
          {
              return dESCRIPTION;              
          }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 CONTACT_HISTORY 构造函数
        /// </summary>
        public CONTACT_HISTORYInfo()
        {}
        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 CONTACT_HISTORY 构造函数
        /// </summary>
        ///   <param name="cOMPANY_ID">表字段名 [COMPANY_ID] 表字段描述</param>
        ///   <param name="sUB_ID">表字段名 [SUB_ID] 表字段描述</param>
        ///   <param name="cONTACT_DATE">表字段名 [CONTACT_DATE] 表字段描述</param>
        ///   <param name="fOLLOW_UP_DATE">表字段名 [FOLLOW_UP_DATE] 表字段描述</param>
        ///   <param name="pERSON_CONTACTED">表字段名 [PERSON_CONTACTED] 表字段描述</param>
        ///   <param name="uSER">表字段名 [USER] 表字段描述</param>
        ///   <param name="cONTACT_METHOD">表字段名 [CONTACT_METHOD] 表字段描述</param>
        ///   <param name="tO_FROM">表字段名 [TO_FROM] 表字段描述</param>
        ///   <param name="dESCRIPTION">表字段名 [DESCRIPTION] 表字段描述</param>
        public CONTACT_HISTORYInfo(string cOMPANY_ID,int sUB_ID,DateTime cONTACT_DATE,DateTime fOLLOW_UP_DATE,string pERSON_CONTACTED,string uSER,string cONTACT_METHOD,string tO_FROM,string dESCRIPTION)
        {
             // The constructor assigns the backing fields rather than the properties, so any logic
             // later added to a setter would not run for objects built this way. Arguments are
             // positional: CONTACT_DATE and FOLLOW_UP_DATE share a type, as do the six strings, so
             // swapping two of them at a call site compiles and stores each value in the other's
             // field.
             this.cOMPANY_ID = cOMPANY_ID;
             this.sUB_ID = sUB_ID;
             this.cONTACT_DATE = cONTACT_DATE;
             this.fOLLOW_UP_DATE = fOLLOW_UP_DATE;
             this.pERSON_CONTACTED = pERSON_CONTACTED;
             this.uSER = uSER;
             this.cONTACT_METHOD = cONTACT_METHOD;
             this.tO_FROM = tO_FROM;
             this.dESCRIPTION = dESCRIPTION;
        }
        #endregion
    }
}
