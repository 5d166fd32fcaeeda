/*
 * Holds a person id, a start date, an end date and a comment as a mutable object, with each
 * property wrapping one private field and performing no checks.
 */
using System;
namespace Rallato.OBROTIX.Model
{
    /// <summary>
    /// SALESPERSONInfo:实体类
    /// </summary>
    public class SALESPERSONInfo
    {
        #region constructor
        /// <summary>
        /// Leaves PERSON_ID and COMMENT null and both dates at DateTime.MinValue.
        /// </summary>
        public SALESPERSONInfo()
        { }
        /// <summary>
        /// Sets all four fields from the arguments in order, with no check that END_DATE falls
        /// after START_DATE.
        /// </summary>
        public SALESPERSONInfo(
            string pERSON_ID,
            DateTime sTART_DATE,
            DateTime eND_DATE,
            string cOMMENT)
        {
            this.pERSON_ID = pERSON_ID;
            this.sTART_DATE = sTART_DATE;
            this.eND_DATE = eND_DATE;
            this.cOMMENT = cOMMENT;
        }
        #endregion constructor

        #region Model
        private string pERSON_ID;
        private DateTime sTART_DATE;
        private DateTime eND_DATE;
        private string cOMMENT;
        public string PERSON_ID
        {
            set { pERSON_ID = value; }
            get { return pERSON_ID; }
        }
        public DateTime START_DATE
        {
            set { sTART_DATE = value; }
            get { return sTART_DATE; }
        }
        public DateTime END_DATE
        {
            set { eND_DATE = value; }
            get { return eND_DATE; }
        }
        public string COMMENT
        {
            set { cOMMENT = value; }
            get { return cOMMENT; }
        }
        #endregion Model
    }
}
