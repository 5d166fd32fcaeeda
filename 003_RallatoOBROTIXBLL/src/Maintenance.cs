/*
 * Wraps the stored procedures that list, add, fetch and update TYPES and TYPE_CODE rows, each call
 * opening its own command against Security.ConnectString through SqlHelper. Adds and updates
 * return the ExecuteNonQuery result, fetches return a DataSet or a single TYPE_CODEInfo, and
 * nothing is shared between calls.
 */
using System.Data.SqlClient;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;
using System.Data;

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// Provides methods of Maintenance
    /// </summary>
    public class Maintenance
    {
        public Maintenance() 
        {
        }
        public DataSet GetAllType()
        {
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "up_TYPES_Select");
        }
        /// <summary>
        /// Both fields are trimmed before insert, so a null TYPE_ID or DESCRIPTION throws here
        /// rather than reaching the database; AddTypeCode passes its values untrimmed.
        /// </summary>
        public int AddType(TYPESInfo typeInfo)
        {
            SqlParameter[] sqlParas=new SqlParameter[2]; 
            sqlParas[0]=new SqlParameter("@TYPE_ID",typeInfo.TYPE_ID.Trim());
            sqlParas[1] = new SqlParameter("@DESCRIPTION", typeInfo.DESCRIPTION.Trim());
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_TYPES_Add]", sqlParas);
        }

        public DataSet GetTypeCodeByTypeID(string  TypeID)
        {
            SqlParameter[] sqlParas = new SqlParameter[1];
            sqlParas[0] = new SqlParameter("@TYPE_ID", TypeID);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_TYPE_CODE_Select_ByTypeID]", sqlParas);
        }
         
        public int AddTypeCode(TYPE_CODEInfo typeCode)
        {
            SqlParameter[] sqlParas = new SqlParameter[3];
            sqlParas[0]=new SqlParameter("@TYPE_ID",typeCode.TYPE_ID);
            sqlParas[1] = new SqlParameter("@TYPE_CODE_ID", typeCode.TYPE_CODE_ID);
            sqlParas[2] = new SqlParameter("@DESCRIPTION", typeCode.DESCRIPTION);
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_TYPE_CODE_Add]", sqlParas);
        }

        public TYPE_CODEInfo GetTypeCodeByPrimary(string TypeID,string TypeCodeID)
        {
            SqlParameter[] sqlParams = new SqlParameter[2];
            // Both keys are right-padded with spaces to eight characters, for example "ABC"
            // becomes "ABC" followed by five spaces, before lookup. Keys longer than eight
            // characters are passed unchanged.
            sqlParams[0] = new SqlParameter("@TYPE_ID", TypeID.PadRight(8,' '));
            sqlParams[1] = new SqlParameter("@TYPE_CODE_ID", TypeCodeID.PadRight(8,' '));  
            using (SqlDataReader dataReader=SqlHelper.ExecuteReader(Security.ConnectString, CommandType.StoredProcedure, "[up_TYPE_CODE_Selct_ByPrimary]", sqlParams))
            {
                // Returns null when no row matches; the cast of each column throws if it comes
                // back as DBNull.
                TYPE_CODEInfo typeCode = null;
                if (dataReader.Read())
                {
                    typeCode = new TYPE_CODEInfo();
                    typeCode.DESCRIPTION = (string)dataReader["DESCRIPTION"];
                    typeCode.TYPE_CODE_ID = (string)dataReader["TYPE_CODE_ID"];
                    typeCode.TYPE_ID = (string)dataReader["TYPE_ID"];
                    return typeCode;
                }
                else
                    return typeCode;
            }
        }
         
        /// <summary>
        /// TypeCode and TypeID identify the existing row, while the new code ID and description
        /// replace its values. The array slots are filled out of order, which is harmless because
        /// stored-procedure parameters are matched by name.
        /// </summary>
        public int UpdateTypeCodeByPrimary(TYPE_CODEInfo newTypeCode,string TypeCode,string TypeID)
        {
            SqlParameter[] sqlParam = new SqlParameter[4];
            sqlParam[1] = new SqlParameter("@NEW_TYPE_CODE_ID", newTypeCode.TYPE_CODE_ID);
            sqlParam[2] = new SqlParameter("@NEW_DESCRIPTION", newTypeCode.DESCRIPTION);
            sqlParam[0] = new SqlParameter("@TYPE_CODE_ID", TypeCode);
            sqlParam[3] = new SqlParameter("@TYPE_ID", TypeID);
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_TYPE_CODE_Update_BY_TYPECODEID_TYPEID]", sqlParam); 
        }
    }
}
