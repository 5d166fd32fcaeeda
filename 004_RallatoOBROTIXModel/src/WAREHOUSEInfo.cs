/*
 * Holds three strings, WAREHOUSE, PERSON_IN_CHARGE and DESCRIPTION, as plain properties with no
 * checks. The three-argument constructor stores them as given, and the empty constructor leaves
 * all three null.
 */
namespace Rallato.OBROTIX.Model
{
	public class WAREHOUSEInfo
	{
		#region Constructor

		public WAREHOUSEInfo()
		{
		}
		public  WAREHOUSEInfo(
			string WAREHOUSE, 
			string PERSON_IN_CHARGE, 
			string DESCRIPTION)
		{
			this.WAREHOUSE = WAREHOUSE; 
			this.PERSON_IN_CHARGE = PERSON_IN_CHARGE; 
			this.DESCRIPTION = DESCRIPTION; 
		}

		#endregion

		#region Model
		private string _warehouse;
		private string _person_in_charge;
		private string _description;

		public string WAREHOUSE
		{
			set{ _warehouse=value;}
			get{return _warehouse;}
		}
		public string PERSON_IN_CHARGE
		{
			set{ _person_in_charge=value;}
			get{return _person_in_charge;}
		}
		public string DESCRIPTION
		{
			set{ _description=value;}
			get{return _description;}
		}
		#endregion Model

	}
}
