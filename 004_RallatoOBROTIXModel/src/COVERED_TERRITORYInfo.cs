/*
 * Carries one covered-territory row: nine properties, each a direct pass-through to a private
 * field, made up of an int ID, a run of strings and three DateTime values. Objects come from the
 * empty constructor followed by property sets, or from the full constructor that fills every field
 * at once. No member reads one property to derive another, and the setters perform no validation,
 * so any rule between values is left to callers.
 */
using System;

namespace Rallato.OBROTIX.Model
{ 
    /// <summary>
    /// 数据实体：COVERED_TERRITORY
    /// </summary>
    public class COVERED_TERRITORYInfo
    {
        #region C#属性定义

        /// <summary>
        /// ID defaults to 0 on an empty-constructed object, so within this class a 0 cannot be told
        /// apart from an ID that was never assigned.
        /// </summary>
        private int iD;
        public int ID
        {
          set 
          {
              iD = value;              
          }          
          get 
          {
              return iD;              
          }
        }

       
               
        /// <summary>
        /// PERSON_ID is held as a string, so values such as "007" and "7" remain distinct; no
        /// trimming or case change is applied.
        /// </summary>
        private string pERSON_ID;
        public string PERSON_ID
        {
          set 
          {
              pERSON_ID = value;              
          }          
          get 
          {
              return pERSON_ID;              
          }
        }

       
               
        private string tERRITORY;
        public string TERRITORY
        {
          set 
          {
              tERRITORY = value;              
          }          
          get 
          {
              return tERRITORY;              
          }
        }

       
               
        /// <summary>
        /// START_DATE and END_DATE accept any pair: an END_DATE before START_DATE, or both left at
        /// DateTime.MinValue by the empty constructor, is stored without complaint.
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
        /// UPDATE_DATE holds only what the caller assigns; neither constructor nor setter stamps
        /// the current time.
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
        /// 数据实体类 COVERED_TERRITORY 构造函数
        /// </summary>
        public COVERED_TERRITORYInfo()
        {}
        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 COVERED_TERRITORY 构造函数
        /// </summary>
        ///   <param name="iD">表字段名 [ID] 表字段描述</param>
        ///   <param name="pERSON_ID">表字段名 [PERSON_ID] 表字段描述</param>
        ///   <param name="tERRITORY">表字段名 [TERRITORY] 表字段描述</param>
        ///   <param name="sTART_DATE">表字段名 [START_DATE] 表字段描述</param>
        ///   <param name="eND_DATE">表字段名 [END_DATE] 表字段描述</param>
        ///   <param name="cOMMISSION_TYPE">表字段名 [COMMISSION_TYPE] 表字段描述</param>
        ///   <param name="uPDATE_DATE">表字段名 [UPDATE_DATE] 表字段描述</param>
        ///   <param name="uSER_ID">表字段名 [USER_ID] 表字段描述</param>
        ///   <param name="cOMMENT">表字段名 [COMMENT] 表字段描述</param>
        public COVERED_TERRITORYInfo(int iD,string pERSON_ID,string tERRITORY,DateTime sTART_DATE,DateTime eND_DATE,string cOMMISSION_TYPE,DateTime uPDATE_DATE,string uSER_ID,string cOMMENT)
        {
             // Fields are written directly, bypassing the setters. The argument order is ID,
             // PERSON_ID, TERRITORY, START_DATE, END_DATE, COMMISSION_TYPE, UPDATE_DATE, USER_ID,
             // COMMENT; the three DateTime positions are interchangeable to the compiler, so a
             // swapped START_DATE and UPDATE_DATE at a call site would compile and be stored as
             // passed.
             this.iD = iD;
             this.pERSON_ID = pERSON_ID;
             this.tERRITORY = tERRITORY;
             this.sTART_DATE = sTART_DATE;
             this.eND_DATE = eND_DATE;
             this.cOMMISSION_TYPE = cOMMISSION_TYPE;
             this.uPDATE_DATE = uPDATE_DATE;
             this.uSER_ID = uSER_ID;
             this.cOMMENT = cOMMENT;
        }
        #endregion
    }
}
