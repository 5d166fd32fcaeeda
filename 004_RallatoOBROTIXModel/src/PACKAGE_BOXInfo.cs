/*
 * Describes one packaging box with a string BOX key, three dimensions and two weights held as
 * decimal, unit strings for length and weight, an update date and a description. Every property is
 * a direct read or write of its private field, and the two constructors either leave everything at
 * defaults or set all ten fields at once. No conversion happens between units; the numbers keep
 * whatever meaning the stored LENGTH_UNIT and WEIGHT_UNIT give them.
 */
using System;

namespace Rallato.OBROTIX.Model
{ 
    /// <summary>
    /// 数据实体：PACKAGE_BOX
    /// </summary>
    public class PACKAGE_BOXInfo
    {
        #region C#属性定义

        /// <summary>
        /// BOX is a string and defaults to null; no uniqueness or format check applies.
        /// </summary>
        private string bOX;
        public string BOX
        {
          set 
          {
              bOX = value;              
          }          
          get 
          {
              return bOX;              
          }
        }

       
               
        /// <summary>
        /// Setting LENGTH_UNIT leaves HEIGHT, WIDTH and DEPTH untouched; no rescaling is made.
        /// </summary>
        private string lENGTH_UNIT;
        public string LENGTH_UNIT
        {
          set 
          {
              lENGTH_UNIT = value;              
          }          
          get 
          {
              return lENGTH_UNIT;              
          }
        }

       
               
        /// <summary>
        /// Dimensions are decimal, so base-10 values such as 12.5 or 0.1 are held exactly; zero or
        /// negative sizes are accepted.
        /// </summary>
        private decimal hEIGHT;
        public decimal HEIGHT
        {
          set 
          {
              hEIGHT = value;              
          }          
          get 
          {
              return hEIGHT;              
          }
        }

       
               
        private decimal wIDTH;
        public decimal WIDTH
        {
          set 
          {
              wIDTH = value;              
          }          
          get 
          {
              return wIDTH;              
          }
        }

       
               
        private decimal dEPTH;
        public decimal DEPTH
        {
          set 
          {
              dEPTH = value;              
          }          
          get 
          {
              return dEPTH;              
          }
        }

       
               
        /// <summary>
        /// Like LENGTH_UNIT, WEIGHT_UNIT is stored on its own; WEIGHT and MAX_WEIGHT keep their
        /// numbers when it changes.
        /// </summary>
        private string wEIGHT_UNIT;
        public string WEIGHT_UNIT
        {
          set 
          {
              wEIGHT_UNIT = value;              
          }          
          get 
          {
              return wEIGHT_UNIT;              
          }
        }

       
               
        /// <summary>
        /// WEIGHT is not compared with MAX_WEIGHT, so a box with WEIGHT 12 and MAX_WEIGHT 10 is
        /// stored as is.
        /// </summary>
        private decimal wEIGHT;
        public decimal WEIGHT
        {
          set 
          {
              wEIGHT = value;              
          }          
          get 
          {
              return wEIGHT;              
          }
        }

       
               
        private decimal mAX_WEIGHT;
        public decimal MAX_WEIGHT
        {
          set 
          {
              mAX_WEIGHT = value;              
          }          
          get 
          {
              return mAX_WEIGHT;              
          }
        }

       
               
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
        /// 数据实体类 PACKAGE_BOX 构造函数
        /// </summary>
        public PACKAGE_BOXInfo()
        {}
        #endregion

        #region 构造函数
        /// <summary>
        /// 数据实体类 PACKAGE_BOX 构造函数
        /// </summary>
        ///   <param name="bOX">表字段名 [BOX] 表字段描述</param>
        ///   <param name="lENGTH_UNIT">表字段名 [LENGTH_UNIT] 表字段描述</param>
        ///   <param name="hEIGHT">表字段名 [HEIGHT] 表字段描述</param>
        ///   <param name="wIDTH">表字段名 [WIDTH] 表字段描述</param>
        ///   <param name="dEPTH">表字段名 [DEPTH] 表字段描述</param>
        ///   <param name="wEIGHT_UNIT">表字段名 [WEIGHT_UNIT] 表字段描述</param>
        ///   <param name="wEIGHT">表字段名 [WEIGHT] 表字段描述</param>
        ///   <param name="mAX_WEIGHT">表字段名 [MAX_WEIGHT] 表字段描述</param>
        ///   <param name="uPDATE_DATE">表字段名 [UPDATE_DATE] 表字段描述</param>
        ///   <param name="dESCRIPTION">表字段名 [DESCRIPTION] 表字段描述</param>
        public PACKAGE_BOXInfo(string bOX,string lENGTH_UNIT,decimal hEIGHT,decimal wIDTH,decimal dEPTH,string wEIGHT_UNIT,decimal wEIGHT,decimal mAX_WEIGHT,DateTime uPDATE_DATE,string dESCRIPTION)
        {
             // Fields are set directly from ten positional arguments, five of them decimal:
             // HEIGHT, WIDTH and DEPTH in a row, then WEIGHT and MAX_WEIGHT after WEIGHT_UNIT. A
             // call passing width before height therefore compiles and swaps the two.
             this.bOX = bOX;
             this.lENGTH_UNIT = lENGTH_UNIT;
             this.hEIGHT = hEIGHT;
             this.wIDTH = wIDTH;
             this.dEPTH = dEPTH;
             this.wEIGHT_UNIT = wEIGHT_UNIT;
             this.wEIGHT = wEIGHT;
             this.mAX_WEIGHT = mAX_WEIGHT;
             this.uPDATE_DATE = uPDATE_DATE;
             this.dESCRIPTION = dESCRIPTION;
        }
        #endregion
    }
}
