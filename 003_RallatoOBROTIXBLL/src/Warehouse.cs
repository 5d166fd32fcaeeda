/*
 * Searches, reads, adds, updates and deletes warehouse rows. GetByCondition passes its two filter
 * strings to GenSql, which builds the SQL text and fills the parameter list sent with it.
 * GetAnWareHouse reads one row by exact name. Del turns errors into false, while Add and Update
 * let exceptions through and return the helper's count.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;

namespace Rallato.OBROTIX.BLL
{
    public class Warehouse
    {
        public DataSet GetByCondition(string warehouse, string person)
        {
            List<SqlParameter> pars = new List<SqlParameter>();
            // GenSql adds a parameter exactly when it adds its condition; with both filters empty,
            // every warehouse is returned.
            string sql = GenSql(warehouse, person, pars);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql, pars.ToArray());
        }

        public bool Del(string warehouse)
        {
            SqlParameter[] param = new SqlParameter[]{
					new SqlParameter("@WAREHOUSE", warehouse)
				};
            try
            {
                SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_WAREHOUSE_Del]", param);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public int Add(WAREHOUSEInfo wInfo)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@WAREHOUSE",wInfo.WAREHOUSE),
				new SqlParameter("@PERSON_IN_CHARGE",wInfo.PERSON_IN_CHARGE),
				new SqlParameter("@DESCRIPTION",wInfo.DESCRIPTION)
				};
            // Returns whatever count SqlHelper reports, unchanged; exceptions propagate, unlike
            // Del.
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_WAREHOUSE_Add]", param);
        }


        public int Update(string warehouse, WAREHOUSEInfo wInfo)
        {
            SqlParameter[] param = new SqlParameter[]{
				new SqlParameter("@F_WAREHOUSE",warehouse),
				new SqlParameter("@PERSON_IN_CHARGE",wInfo.PERSON_IN_CHARGE),
				new SqlParameter("@DESCRIPTION",wInfo.DESCRIPTION)};
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_WAREHOUSE_Update_By_WAREHOUSE]", param);
        }


        public WAREHOUSEInfo GetAnWareHouse(string warehouse)
        {

            string sql = "select * from WAREHOUSE Where WAREHOUSE=@WAREHOUSE";
            SqlParameter[] pars = new SqlParameter[]{
					new SqlParameter("@WAREHOUSE", warehouse ?? string.Empty)
			};
            WAREHOUSEInfo w = null;
            using (SqlDataReader r = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, sql, pars))
            {
                // Only the first match is read; with no match w stays null and null is returned.
                if (r.Read())
                {
                    w = new WAREHOUSEInfo();
                    w.DESCRIPTION = r["DESCRIPTION"].ToString();
                    w.PERSON_IN_CHARGE = r["PERSON_IN_CHARGE"].ToString();
                    w.WAREHOUSE = r["WAREHOUSE"].ToString();
                }
                else w = null;
            }
            return w;
        }
        private string GenSql(string warehouse, string person, List<SqlParameter> pars)
        {
            string sqlMain = "select * from WAREHOUSE p ";
            string sqlCondition = " where 1=1 ";
            if (!string.IsNullOrEmpty(warehouse))
            {
                sqlCondition += " and p.WAREHOUSE like '%' + @WAREHOUSE + '%'";
                pars.Add(new SqlParameter("@WAREHOUSE", warehouse));
            }
            if (!string.IsNullOrEmpty(person))
            {
                sqlCondition += " and p.PERSON_IN_CHARGE like '%' + @PERSON_IN_CHARGE + '%'";
                pars.Add(new SqlParameter("@PERSON_IN_CHARGE", person));
            }


            return sqlMain + sqlCondition;
        }
    }
}
