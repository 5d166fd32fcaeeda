/*
 * Holds one carrier preference as a mutable object. Each property wraps one private field with no
 * checks. An instance is filled either by setters after the empty constructor, or all at once by
 * the eight-argument constructor.
 */
namespace Rallato.OBROTIX.Model
{
	/// <summary>
	/// PREFER_CARRIERInfo:实体类
	/// </summary>
	public class PREFER_CARRIERInfo
	{
        #region constructor
		/// <summary>
		/// Leaves every string null and SUB_ID at 0.
		/// </summary>
		public PREFER_CARRIERInfo()
		{}
		/// <summary>
		/// Seven of the eight parameters are strings, so arguments passed in the wrong order still
		/// compile and land in the wrong fields.
		/// </summary>
		public PREFER_CARRIERInfo(
			string pREFERRED,
			string oWNER_ID,
			int sUB_ID,
			string cARRIER,
			string aCCOUNT,
			string pAYMENT_METHOD,
			string nOTICE_METHOD,
			string eMAIL)
		{
			this.pREFERRED=pREFERRED;
			this.oWNER_ID=oWNER_ID;
			this.sUB_ID=sUB_ID;
			this.cARRIER=cARRIER;
			this.aCCOUNT=aCCOUNT;
			this.pAYMENT_METHOD=pAYMENT_METHOD;
			this.nOTICE_METHOD=nOTICE_METHOD;
			this.eMAIL=eMAIL;
		}
		#endregion constructor

        #region Model
        /// <summary>
        /// PREFERRED is a string rather than a bool, so whatever text the caller supplies is stored
        /// as is.
        /// </summary>
        private string pREFERRED;
        private string oWNER_ID;
        private int sUB_ID;
        private string cARRIER;
        private string aCCOUNT;
        private string pAYMENT_METHOD;
        private string nOTICE_METHOD;
        private string eMAIL;
        public string PREFERRED
        {
            set { pREFERRED = value; }
            get { return pREFERRED; }
        }
        public string OWNER_ID
        {
            set { oWNER_ID = value; }
            get { return oWNER_ID; }
        }
        public int SUB_ID
        {
            set { sUB_ID = value; }
            get { return sUB_ID; }
        }
        public string CARRIER
        {
            set { cARRIER = value; }
            get { return cARRIER; }
        }
        public string ACCOUNT
        {
            set { aCCOUNT = value; }
            get { return aCCOUNT; }
        }
        public string PAYMENT_METHOD
        {
            set { pAYMENT_METHOD = value; }
            get { return pAYMENT_METHOD; }
        }
        public string NOTICE_METHOD
        {
            set { nOTICE_METHOD = value; }
            get { return nOTICE_METHOD; }
        }
        public string EMAIL
        {
            set { eMAIL = value; }
            get { return eMAIL; }
        }
        #endregion Model
    }
}
