/*
 * Reads and writes customer companies and their business groups, addresses, phones, e-mail
 * addresses, credit cards and credit ratings in SQL Server, through SqlHelper and the connection
 * string in Security.ConnectString. Most methods trim or copy their arguments into a SqlParameter
 * array and run one stored procedure. Reads return a DataSet and writes return the count from
 * ExecuteNonQuery. Several Get methods then map the first returned row onto a model Info object.
 * Contact and card rows are keyed by company ID, sub ID and a type, and the update methods pass
 * the old key next to the new values. AddCompany groups a company with its addresses and phones in
 * one transaction, while a few methods build text SQL themselves and GetCretialCust only returns
 * its query string.
 */
using System;
using System.Collections.Generic;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.DBUtility;
using System.Data.SqlClient;
using System.Data;
using RalroVo.Utility;

namespace Rallato.OBROTIX.BLL
{
    /// <summary>
    /// Holds no fields, so any instance behaves like any other. GetAddress and GetPhone create a
    /// fresh one internally with the same result as calling on this instance.
    /// </summary>
    public class Customer
    {
        public Customer()
        { }

        /// <summary>
        /// Builds, without running it, a customer search query from eight optional filters. Each
        /// argument that is non-blank after trimming adds one AND condition, and some also add a
        /// join. Every argument must be non-null because each is trimmed before it is tested. With
        /// all eight blank, the query selects every company left-joined to ADDRESS, and the WHERE
        /// is just (1=1 ).
        /// </summary>
        public string GetCretialCust(string Phone, string CustID, string SubID, string Name,string City,string CustPO,string orderID,string InvoiceID)
        {
            // DISTINCT applies to the whole selected row. The joins added below can produce one
            // row per matching phone, address, order or invoice, and DISTINCT collapses those
            // repeats to one row per company. The first column joins COMPANY_ID to SUB_ID
            // converted to four characters.
            string sqlStr = "select DISTINCT (C.COMPANY_ID+CONVERT(CHAR(4),C.SUB_ID,4) ),C.[NAME] ,C.COMPANY_ID,C.SUB_ID,C.COMPANY_TYPE";
            sqlStr += " FROM COMPANY C";
            sqlStr += " LEFT JOIN ADDRESS A ON C.COMPANY_ID=A.OWNER_ID AND C.SUB_ID=A.SUB_ID";
            // tableLink collects the extra joins and where collects the conditions. The
            // parenthesis opened after "where" is closed only after the last filter, so both
            // pieces are appended to sqlStr once everything has been gathered.
            string tableLink = " ";
            string where = " where (1=1  ";

            // Each filter doubles single quotes, so a quote typed into a value stays inside the
            // SQL string literal. Trace: Phone " 555 " and Name "O'Neil" give " and
            // (P.PHONE_NUMBER LIKE  '%555%')" followed by " and (C.[NAME] like '%O''Neil%')".
            if (Phone.Trim() != "")
            {
                // The phone condition sits in WHERE rather than in the ON clause. A company with
                // no phone row containing the text is therefore dropped, even though the join is a
                // LEFT JOIN.
                tableLink += " left JOIN PHONE P ON C.COMPANY_ID=P.OWNER_ID AND C.SUB_ID=P.SUB_ID";               
                where = where + " and (P.PHONE_NUMBER LIKE  '%" +Phone.Trim().Replace("'", "''") + "%')";
            }
            // Customer ID and sub ID are matched exactly, while the other six filters are
            // substring LIKE matches.
            if (CustID.Trim() != "")
            {
                where = where + " and (C.COMPANY_ID='" + CustID.Trim().Replace("'", "''")+ "')";
            }
            if (SubID.Trim() != "")
            {
                where = where + " and (C.SUB_ID = '" + SubID.Trim().Replace("'", "''") + "')";
            }
            if (Name.Trim() != "")
            {
                where = where + " and (C.[NAME] like '%" + Name.Trim().Replace("'", "''") + "%')";
            }
            if (City.Trim() != "")
            {
                // The city filter joins ADDRESS again under the alias A2 instead of reusing the A
                // from the base query. The condition therefore tests its own copy of the address
                // rows.
                tableLink += " left JOIN ADDRESS A2 ON C.COMPANY_ID=A2.OWNER_ID AND C.SUB_ID=A2.SUB_ID";
                where = where + " and (A2.CITY  LIKE  '%" +City.Trim().Replace("'", "''") + "%' )";
            }
            if (CustPO.Trim() != "")
            {
                // Customer PO and order ID each join ORDERS under their own alias (PO and O). Both
                // filters can be given together without an alias clash, and each is tested against
                // its own set of order rows.
                tableLink += " left JOIN ORDERS PO  ON C.COMPANY_ID=PO.COMPANY_ID AND C.SUB_ID=PO.SUB_ID";
                where = where + " and (PO.CUSTOMER_PO LIKE  '%" + CustPO.Trim().Replace("'", "''") + "%')";
            }
            if (orderID.Trim() != "")
            {
                tableLink += " left JOIN ORDERS O  ON C.COMPANY_ID=O.COMPANY_ID AND C.SUB_ID=O.SUB_ID";
                where = where + " and (O.ORDER_ID LIKE  '%" + orderID.Trim().Replace("'", "''") + "%')";
            }
            if (InvoiceID.Trim() != "")
            {
                // Invoice ID is a substring match against INVOICE rows for the same company and
                // sub ID. As with the other joined filters, a company with no matching invoice is
                // dropped.
                tableLink += " left JOIN INVOICE I  ON C.COMPANY_ID=I.COMPANY_ID AND C.SUB_ID=I.SUB_ID";
                where = where + " and (I.INVOICE_ID LIKE  '%" + InvoiceID.Trim().Replace("'", "''") + "%')";
            }
            where += ")";
            // The order of the pieces matters: the extra joins must follow the base FROM and JOIN,
            // and must come before the WHERE clause.
            sqlStr = sqlStr + tableLink + where;
            return sqlStr;
        }

        /// <summary>
        /// Trims all three arguments, so none may be null, and runs up_COMPANY_Select_By_ID_NAME.
        /// How blank values are treated is decided by that procedure.
        /// </summary>
        public DataSet SearchCust(string companyID, string subID, string customerName)
        {
            SqlParameter[] parameters = {           
                        new SqlParameter("@COMPANY_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim()),
                                        new SqlParameter("@NAME", customerName.Trim())};

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_COMPANY_Select_By_ID_NAME]", parameters);
        }

        /// <summary>
        /// Inserts a company with its addresses and phones on one connection inside one
        /// transaction. It returns true only when every insert and the commit succeed. Any
        /// exception is caught and turned into false, including one from a null list or from
        /// opening the connection, so callers get no exception detail.
        /// </summary>
        public bool AddCompany(COMPANYInfo company, IList<ADDRESSInfo> addresses, IList<PHONEInfo> phones)
        {
            // conn and trans are declared outside try so that catch and finally can reach them.
            // Each stays null if the failure happens before it is assigned.
            SqlConnection conn = null;

            SqlTransaction trans = null;

            try
            {
                conn = new SqlConnection(Security.ConnectString);

                conn.Open();

                // Every insert below is given trans rather than a connection string. All of them
                // therefore run on this connection inside this transaction, and they are undone
                // together on rollback.
                trans = conn.BeginTransaction();

                SqlParameter[] parameters = {
                                                new SqlParameter("@COMPANY_ID",company.COMPANY_ID),
                                                new SqlParameter("@SUB_ID",company.SUB_ID),
                                                new SqlParameter("@NAME",company.NAME),
                                                new SqlParameter("@GROUP_ID",company.GROUP_ID),
                                                new SqlParameter("@STATE_TAX_ID",company.STATE_TAX_ID),
                                                new SqlParameter("@FEDERAL_TAX_ID",company.FEDERAL_TAX_ID),
                                                new SqlParameter("@TERRITORY",company.TERRITORY),                                                
                                                new SqlParameter("@COMPANY_TYPE",company.COMPANY_TYPE),
                                                new SqlParameter("@INDUSTRY_TYPE",company.INDUSTRY_TYPE),
                                                new SqlParameter("@NUMBER_OF_EMPLOYEE",company.NUMBER_OF_EMPLOYEE),
                                                new SqlParameter("@SHIP_BLOCK",company.SHIP_BLOCK),
                                                new SqlParameter("@REVIEW",company.REVIEW),
                                                new SqlParameter("@ACTIVE",company.ACTIVE),
                                                new SqlParameter("@START_DATE",company.START_DATE),
                                                new SqlParameter("@END_DATE",company.END_DATE),              
                                                new SqlParameter("@UPDATE_DATE",company.UPDATE_DATE),                                               
                                                new SqlParameter("@USER_ID",company.USER_ID),
                                                new SqlParameter("@WEBSITE",company.WEBSITE),
                                                 new SqlParameter("@COMMENT",company.COMMENT),
                                                 new SqlParameter("@CARRIER",company.CARRIER)
                                            };

                // The company row is inserted first, before any of its addresses or phones.
                SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_COMPANY_Add]", parameters);

                // An empty list inserts nothing. Each address and phone is written with the
                // OWNER_ID and SUB_ID it carries, and these are not compared here with the
                // company's own key.
                for (int i = 0; i < addresses.Count; i++)
                {
                    ADDRESSInfo address = addresses[i];
                    // parameters is rebuilt for each address, because each row carries different
                    // values. The same up_ADDRESS_Add procedure is used by AddAddress.
                    parameters = new SqlParameter[]{
                                                    new SqlParameter("@OWNER_ID", address.OWNER_ID),
                                                    new SqlParameter("@SUB_ID", address.SUB_ID),
                                                    new SqlParameter("@TYPE", address.TYPE),
                                                    new SqlParameter("@COMMERCIAL", address.COMMERCIAL),
                                                    new SqlParameter("@ADDRESS_1", address.ADDRESS_1),
                                                    new SqlParameter("@ADDRESS_2", address.ADDRESS_2),
                                                    new SqlParameter("@CITY", address.CITY),
                                                    new SqlParameter("@STATE",address.STATE),
                                                    new SqlParameter("@ZIP", address.ZIP),
                                                    new SqlParameter("@PROVINCE", address.PROVINCE),
                                                    new SqlParameter("@COUNTRY", address.COUNTRY),
                                                    new SqlParameter("@NAME", address.NAME),
                                                    new SqlParameter("@UPDATE_DATE", address.UPDATE_DATE),                                               
                                                    new SqlParameter("@USER_ID", address.USER_ID),
                                                    };

                    SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_ADDRESS_Add]", parameters);
                }

                // The phones are inserted after all the addresses, in list order, using the same
                // transaction.
                for (int i = 0; i < phones.Count; i++)
                {
                    PHONEInfo phone = phones[i];
                    parameters = new SqlParameter[]{
                                                    new SqlParameter("@OWNER_ID", phone.OWNER_ID),
                                                    new SqlParameter("@SUB_ID", phone.SUB_ID),
                                                    new SqlParameter("@TYPE", phone.TYPE),
                                                    new SqlParameter("@AREA_CODE", phone.AREA_CODE),
                                                    new SqlParameter("@PHONE_NUMBER", phone.PHONE_NUMBER),
                                                    new SqlParameter("@EXTENSION", phone.EXTENSION),                                                    
                                                    new SqlParameter("@ACCESS_CODE", phone.ACCESS_CODE),
                                                    new SqlParameter("@COUNTRY",phone.COUNTRY),                                                    
                                                    new SqlParameter("@UPDATE_DATE", phone.UPDATE_DATE),                                               
                                                    new SqlParameter("@USER_ID", phone.USER_ID),
                                                    };
                    SqlHelper.ExecuteNonQuery(trans, CommandType.StoredProcedure, "[up_PHONE_Add]", parameters);
                }

                // Commit runs only after the last phone insert, so nothing is committed if any
                // earlier step throws.
                trans.Commit();

                return true;
            }
            catch
            {
                // trans is null when the connection could not be opened or the transaction was
                // never begun. In that case there is nothing to roll back, and the method just
                // returns false.
                if (trans != null)
                {
                    trans.Rollback();
                }
                return false;
            }
            finally
            {
                // finally runs on both the success path and the failure path. It closes the
                // connection if it is open and disposes it whenever it was created.
                if (conn != null && conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                if (conn != null)
                {
                    conn.Dispose();
                }
            }
        }

        public int UpdateCompany(COMPANYInfo company, string CompanyID, string SubID)
        {
            SqlParameter[] parameters ={
                                        new SqlParameter("@F_COMPANY_ID", CompanyID),
                                        new SqlParameter("@F_SUB_ID", SubID),
                                        new SqlParameter("@NAME", company.NAME),
                                        new SqlParameter("@GROUP_ID", company.GROUP_ID),
                                        new SqlParameter("@STATE_TAX_ID", company.STATE_TAX_ID),
                                        new SqlParameter("@FEDERAL_TAX_ID", company.FEDERAL_TAX_ID),
                                        new SqlParameter("@TERRITORY", company.TERRITORY),                                               
                                        new SqlParameter("@COMPANY_TYPE", company.COMPANY_TYPE),
                                        new SqlParameter("@INDUSTRY_TYPE", company.INDUSTRY_TYPE),
                                        new SqlParameter("@NUMBER_OF_EMPLOYEE", company.NUMBER_OF_EMPLOYEE),
                                        new SqlParameter("@SHIP_BLOCK", company.SHIP_BLOCK),
                                        new SqlParameter("@REVIEW", company.REVIEW),
                                        new SqlParameter("@ACTIVE", company.ACTIVE),
                                        new SqlParameter("@START_DATE", company.START_DATE),
                                        new SqlParameter("@END_DATE", company.END_DATE),              
                                        new SqlParameter("@UPDATE_DATE", company.UPDATE_DATE),                                               
                                        new SqlParameter("@USER_ID", company.USER_ID),
                                        new SqlParameter("@WEBSITE", company.WEBSITE),
                                        new SqlParameter("@COMMENT", company.COMMENT),
                                        new SqlParameter("@CARRIER", company.CARRIER)
                                        };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_COMPANY_Update_BY_CID_SID]", parameters);
        }

        /// <summary>
        /// Loads one company by its key with a parameterized text query and maps the row onto a
        /// COMPANYInfo. It returns null when no row matches. A null CompanyID is sent as an empty
        /// string rather than as a null parameter.
        /// </summary>
        public COMPANYInfo GetACompany(string CompanyID, int subID)
        {
            string sql = "select * from COMPANY where COMPANY_ID=@COMPANY_ID AND SUB_ID=@SUB_ID";
            SqlParameter[] parameters ={
                                        new SqlParameter("@COMPANY_ID", CompanyID ?? ""),
                                        new SqlParameter("@SUB_ID", subID)
                                        };
            SqlDataReader reader = SqlHelper.ExecuteReader(Security.ConnectString, CommandType.Text, sql, parameters);
            COMPANYInfo info = null;
            // Only the first row is read. Every column is read by name, so the COMPANY table must
            // have each of these columns.
            if (reader.Read())
            {
                info = new COMPANYInfo();
                info.ACTIVE = reader["ACTIVE"].ToString();
                info.COMMENT = reader["COMMENT"].ToString();
                info.COMPANY_ID = reader["COMPANY_ID"].ToString();
                info.COMPANY_TYPE = reader["COMPANY_TYPE"].ToString();
                // A database NULL comes back as DBNull, whose ToString is empty. These checks
                // therefore leave END_DATE, NUMBER_OF_EMPLOYEE, START_DATE and UPDATE_DATE at
                // their defaults for NULL columns. Non-empty text is parsed with the current
                // culture.
                if (!string.IsNullOrEmpty(reader["END_DATE"].ToString()))
                    info.END_DATE = DateTime.Parse(reader["END_DATE"].ToString());
                info.FEDERAL_TAX_ID = reader["FEDERAL_TAX_ID"].ToString();
                info.GROUP_ID = reader["GROUP_ID"].ToString();
                info.INDUSTRY_TYPE = reader["INDUSTRY_TYPE"].ToString();
                info.NAME = reader["NAME"].ToString();
                if (!string.IsNullOrEmpty(reader["NUMBER_OF_EMPLOYEE"].ToString()))
                {
                    info.NUMBER_OF_EMPLOYEE = int.Parse(reader["NUMBER_OF_EMPLOYEE"].ToString());
                }
                info.REVIEW = reader["REVIEW"].ToString();
                info.SHIP_BLOCK = reader["SHIP_BLOCK"].ToString();
                if (!string.IsNullOrEmpty(reader["START_DATE"].ToString()))
                    info.START_DATE = DateTime.Parse(reader["START_DATE"].ToString());
                info.STATE_TAX_ID = reader["STATE_TAX_ID"].ToString();
                // SUB_ID has no such check, so a NULL or non-numeric value makes int.Parse throw.
                info.SUB_ID = int.Parse(reader["SUB_ID"].ToString());
                info.TERRITORY = reader["TERRITORY"].ToString();
                if (!string.IsNullOrEmpty(reader["UPDATE_DATE"].ToString()))
                    info.UPDATE_DATE = DateTime.Parse(reader["UPDATE_DATE"].ToString());
                info.USER_ID = reader["USER_ID"].ToString();
                info.WEBSITE = reader["WEBSITE"].ToString();
                info.CARRIER = reader["CARRIER"].ToString();
            }
            // The reader is closed after mapping, and info is still null if no row was found.
            reader.Close();
            return info;
        }

        /// <summary>
        /// Returns the DataSet from up_BUSINESS_GROUP_Select, which takes no parameters.
        /// </summary>
        public DataSet GetAllGroup()
        {
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_BUSINESS_GROUP_Select]");
        }

        /// <summary>
        /// Trims GROUP_ID, NAME and COMMENT before sending them, so none of the three may be null.
        /// </summary>
        public int AddGroup(BUSINESS_GROUPInfo groupInfo)
        {
            SqlParameter[] parameters ={
                                        new SqlParameter("@GROUP_ID",groupInfo.GROUP_ID.Trim()),
                                        new SqlParameter("@NAME",groupInfo.NAME.Trim()),
                                        new SqlParameter("@COMMENT",groupInfo.COMMENT.Trim())
                                        };

            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_BUSINESS_GROUP_Add]", parameters);
        }

        /// <summary>
        /// Looks up one business group by ID with a parameterized text query. A null GroupID is
        /// sent as an empty string.
        /// </summary>
        public BUSINESS_GROUPInfo GetGroup(string GroupID)
        {
            BUSINESS_GROUPInfo groupInfo = null;
            string sql = "SELECT [GROUP_ID],[NAME],[COMMENT] \tFROM [BUSINESS_GROUP] WHERE GROUP_ID = @GROUP_ID";
            SqlParameter[] parameters ={
                                        new SqlParameter("@GROUP_ID", GroupID ?? "")
                                        };
            DataSet set = SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sql, parameters);
            // The result is null when the DataSet is null, has no table or has no rows. Otherwise
            // only the first row is mapped.
            if (set != null && set.Tables.Count > 0 && set.Tables[0].Rows.Count > 0)
            {
                DataRow dr = set.Tables[0].Rows[0];
                groupInfo = new BUSINESS_GROUPInfo();
                
                    groupInfo.COMMENT = dr["COMMENT"].ToString();
                    groupInfo.GROUP_ID = dr["GROUP_ID"].ToString();
                    groupInfo.NAME = dr["NAME"].ToString();
            }
            return groupInfo;
        }

        /// <summary>
        /// 根据CompanyID 和SubID 查询 Company的Address
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <returns></returns>
        public DataSet GetAddressByCust(string companyID, string subID)
        {           
            // Filters by owner and sub ID only, so it returns every address type. Both arguments
            // must be non-null because they are trimmed.
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim())};

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_ADDRESS_Select_By_COMPANY_SUB]", parameters);
        }
        /// <summary>
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DataSet GetAddressByCust(string companyID, string subID, string Type)
        {
            // Adds the trimmed type to the filter. GetAddress relies on this overload.
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim()),
                                        new SqlParameter("@TYPE", Type.Trim())};

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_ADDRESS_Select_By_COMPANY_SUB_Type]", parameters);
        }
        /// <summary>
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public ADDRESSInfo GetAddress(string companyID, string subID, string type)
        {
            // Returns the first address of the given type, or null when none exists. A separate
            // Customer is created; it behaves the same as this instance because the class keeps no
            // state.
            Customer b = new Customer();
            DataTable t = b.GetAddressByCust(companyID, subID, type).Tables[0];
            // Tables[0] assumes the procedure returns at least one result table. Only an empty
            // table leads to the null result.
            if (t.Rows.Count == 0)
                return null;
            DataRow dr = t.Rows[0];
            ADDRESSInfo tt = new ADDRESSInfo();
            tt.TYPE = dr["TYPE"].ToString().Trim();
            tt.ADDRESS_1 = dr["ADDRESS_1"].ToString();
            tt.COMMERCIAL = dr["COMMERCIAL"].ToString().Trim();
            // A NULL UPDATE_DATE falls back to SecurityHelper.DefaultDate parsed as a date, so the
            // caller gets that value instead of DateTime's default.
            if (!Convert.IsDBNull(dr["UPDATE_DATE"]))
                tt.UPDATE_DATE = DateTime.Parse(dr["UPDATE_DATE"].ToString().Trim());
            else
                tt.UPDATE_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            tt.USER_ID = dr["USER_ID"].ToString();
            tt.ADDRESS_2 = dr["ADDRESS_2"].ToString();
            tt.CITY = dr["CITY"].ToString();
            tt.STATE = dr["STATE"].ToString();
            tt.ZIP = dr["ZIP"].ToString();
            tt.PROVINCE = dr["PROVINCE"].ToString();
            tt.COUNTRY = dr["COUNTRY"].ToString();
            tt.NAME = dr["NAME"].ToString();
            tt.OWNER_ID = dr["OWNER_ID"].ToString();
            // SUB_ID must hold digits after trimming, or int.Parse throws.
            tt.SUB_ID = int.Parse(dr["SUB_ID"].ToString().Trim());
            return tt;
        }

        /// <summary>
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <param name="Type"></param>
        public int DelAddressByCust(string companyID, string subID, string Type)
        {
            // Deletes by owner, sub ID and type, all three trimmed. It returns the count from
            // ExecuteNonQuery.
            SqlParameter[] parameters ={
                                        new SqlParameter("@OWNER_ID",companyID.Trim()),
                                        new SqlParameter("@SUB_ID",subID.Trim()),
                                        new SqlParameter("@TYPE",Type.Trim())
                                        };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_ADDRESS_Del_By_COMPANY_SUB_Type]", parameters);
        }

        /// <summary>
        /// </summary>
        /// <param name="adress"></param>
        /// <returns></returns>
        public int AddAddress(ADDRESSInfo adress)
        {
            // Inserts one address through up_ADDRESS_Add, the procedure AddCompany calls for each
            // address. Here it is given the connection string instead of a transaction.
            SqlParameter[] parameters ={
                                                new SqlParameter("@OWNER_ID",adress.OWNER_ID),
                                                new SqlParameter("@SUB_ID",adress.SUB_ID),
                                                new SqlParameter("@TYPE",adress.TYPE),
                                                new SqlParameter("@COMMERCIAL",adress.COMMERCIAL),
                                                new SqlParameter("@ADDRESS_1",adress.ADDRESS_1),
                                                new SqlParameter("@ADDRESS_2",adress.ADDRESS_2),
                                                new SqlParameter("@CITY",adress.CITY),
                                                new SqlParameter("@STATE",adress.STATE),
                                                new SqlParameter("@ZIP",adress.ZIP),
                                                new SqlParameter("@PROVINCE",adress.PROVINCE),
                                                new SqlParameter("@COUNTRY",adress.COUNTRY),
                                                new SqlParameter("@NAME",adress.NAME),
                                                new SqlParameter("@UPDATE_DATE",adress.UPDATE_DATE),
                                                new SqlParameter("@USER_ID",adress.USER_ID)
                                            };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_ADDRESS_Add]", parameters);
        }

        /// <summary>
        /// </summary>
        /// <param name="adress"></param>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int UpdateAddress(ADDRESSInfo adress, string companyID, string subID, string type)
        {
            // The existing row is located by companyID, subID and the old type. adress.TYPE goes
            // in as @NEW_TYPE, so the type can change in the same call. adress.OWNER_ID and
            // adress.SUB_ID are not sent, and the key arguments are passed without trimming,
            // unlike the select and delete methods.
            SqlParameter[] parameter = {
                                        new SqlParameter("@OWNER_ID",companyID),
                                        new SqlParameter("@SUB_ID",subID),
                                        new SqlParameter("@TYPE",type),
                                        new SqlParameter("@COMMERCIAL",adress.COMMERCIAL),
                                        new SqlParameter("@ADDRESS_1",adress.ADDRESS_1),
                                        new SqlParameter("@ADDRESS_2",adress.ADDRESS_2),
                                        new SqlParameter("@CITY",adress.CITY),
                                        new SqlParameter("@STATE",adress.STATE),
                                        new SqlParameter("@ZIP",adress.ZIP),
                                        new SqlParameter("@PROVINCE",adress.PROVINCE),
                                        new SqlParameter("@COUNTRY",adress.COUNTRY),
                                        new SqlParameter("@NAME",adress.NAME),
                                        new SqlParameter("@UPDATE_DATE",adress.UPDATE_DATE),
                                        new SqlParameter("@USER_ID",adress.USER_ID),
                                        new SqlParameter("@NEW_TYPE",adress.TYPE)
                                        };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_ADDRESS_Update_By_COMPANY_SUB_Type]", parameter);
        }

        /// <summary>
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DataSet GetPhoneByCust(string companyID, string subID, string Type)
        {
            // Selects phones of one type for the owner and sub ID. GetPhone reads the first row of
            // this result.
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim()),
                                        new SqlParameter("@TYPE", Type.Trim())};

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_PHONE_Select_By_CID_SID_TYPE]", parameters);
        }

        /// <summary>
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <returns></returns>
        public DataSet GetPhoneByCust(string companyID, string subID)
        {
            // Returns every phone type for the owner and sub ID, with both arguments trimmed.
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim())};

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_PHONE_Select_By_CID_SID]", parameters);
        }

        /// <summary>
        /// Returns the first phone of the given type, or null when none exists. Every text column
        /// except USER_ID is trimmed, and a NULL UPDATE_DATE falls back to
        /// SecurityHelper.DefaultDate, as in GetAddress.
        /// </summary>
        public PHONEInfo GetPhone(string companyID, string subID, string Type)
        {
            Customer b = new Customer();
            DataTable t = b.GetPhoneByCust(companyID, subID, Type).Tables[0];
            if (t.Rows.Count == 0)
                return null;
            DataRow dr = t.Rows[0];
            PHONEInfo tt = new PHONEInfo();


            tt.ACCESS_CODE = dr["ACCESS_CODE"].ToString().Trim();
            tt.AREA_CODE = dr["AREA_CODE"].ToString().Trim();
            tt.COUNTRY = dr["COUNTRY"].ToString().Trim();
            tt.EXTENSION = dr["EXTENSION"].ToString().Trim();
            tt.OWNER_ID = dr["OWNER_ID"].ToString().Trim();
            tt.PHONE_NUMBER = dr["PHONE_NUMBER"].ToString().Trim();
            // SUB_ID must parse as an integer after trimming, or int.Parse throws.
            tt.SUB_ID = int.Parse(dr["SUB_ID"].ToString().Trim());
            tt.TYPE = dr["TYPE"].ToString().Trim();
            if (!Convert.IsDBNull(dr["UPDATE_DATE"]))
                tt.UPDATE_DATE = DateTime.Parse(dr["UPDATE_DATE"].ToString().Trim());
            else
                tt.UPDATE_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            tt.USER_ID = dr["USER_ID"].ToString();
            return tt;
        }

        /// <summary>
        /// Deletes phones that match owner, sub ID and type, after trimming all three.
        /// </summary>
        public int DelPhoneByCust(string companyID, string subID, string Type)
        {
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim()),
                                        new SqlParameter("@TYPE", Type.Trim())};

            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PHONE_Del_BY_CID_SID_TYPE]", parameters);
        }

        /// <summary>
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int UpdatePhone(PHONEInfo phone, string companyID, string subID, string type)
        {
            // Works like UpdateAddress: type picks the existing row as @TYPE and phone.TYPE is
            // sent as @NEWTYPE. The key comes from the arguments rather than from phone.
            SqlParameter[] parameters ={
                                        new SqlParameter("@OWNER_ID",companyID),
                                        new SqlParameter("@SUB_ID",subID),
                                        new SqlParameter("@NEWTYPE",phone.TYPE),
                                        new SqlParameter("@AREA_CODE",phone.AREA_CODE),
                                        new SqlParameter("@PHONE_NUMBER",phone.PHONE_NUMBER),
                                        new SqlParameter("@EXTENSION",phone.EXTENSION),
                                        new SqlParameter("@ACCESS_CODE",phone.ACCESS_CODE),
                                        new SqlParameter("@COUNTRY",phone.COUNTRY),
                                        new SqlParameter("@UPDATE_DATE",phone.UPDATE_DATE),
                                        new SqlParameter("@USER_ID",phone.USER_ID),
                                        new SqlParameter("@TYPE",type)
                                    };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PHONE_Update_BY_CID_SID_TYPE]", parameters);
        }

        /// <summary>
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public int AddPhone(PHONEInfo phone)
        {
            // Inserts one phone through up_PHONE_Add, the procedure AddCompany calls for each
            // phone. Here it is given the connection string rather than a transaction.
            SqlParameter[] parameters ={
                                                new SqlParameter("@OWNER_ID",phone.OWNER_ID),
                                                new SqlParameter("@SUB_ID",phone.SUB_ID),
                                                new SqlParameter("@TYPE",phone.TYPE),
                                                new SqlParameter("@AREA_CODE",phone.AREA_CODE),
                                                new SqlParameter("@PHONE_NUMBER",phone.PHONE_NUMBER),
                                                new SqlParameter("@EXTENSION",phone.EXTENSION),
                                                new SqlParameter("@ACCESS_CODE",phone.ACCESS_CODE),
                                                new SqlParameter("@COUNTRY",phone.COUNTRY),
                                                new SqlParameter("@UPDATE_DATE",phone.UPDATE_DATE),
                                                new SqlParameter("@USER_ID",phone.USER_ID)                                                
                                            };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_PHONE_Add]", parameters);
        }

        /// <summary>
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DataSet GetEmailByCust(string companyID, string subID, string Type)
        {
            // Selects e-mail rows of one type for the owner and sub ID. GetEmail maps the first
            // row.
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim()),
                                        new SqlParameter("@TYPE", Type.Trim())};

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_EMAIL_Select_BY_CID_SID_TYPE]", parameters);
        }

        public EMAILInfo GetEmail(string companyID, string subID, string Type)
        {
            // Takes Rows[0] with no row-count check. When no e-mail of that type exists, this
            // throws instead of returning null as GetPhone and GetAddress do.
            DataRow dr = GetEmailByCust(companyID, subID, Type).Tables[0].Rows[0];
            EMAILInfo tt = new EMAILInfo();
            tt.ADDRESS = dr["ADDRESS"].ToString().Trim();
            tt.OWNER_ID = dr["OWNER_ID"].ToString().Trim();
            tt.SUB_ID = int.Parse(dr["SUB_ID"].ToString().Trim());
            tt.TYPE = dr["TYPE"].ToString().Trim();
            return tt;
        }

        /// <summary>
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <returns></returns>
        public DataSet GetEmailByCust(string companyID, string subID)
        {
            // Returns every e-mail type for the owner and sub ID, with both arguments trimmed.
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim())};

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_EMAIL_Select_BY_CID_SID]", parameters);
        }

        /// <summary>
        /// </summary>
        /// <param name="email"></param>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int updateEmai(EMAILInfo email, string companyID, string subID, string type)
        {
            // type selects the row as @TYPE and email.TYPE is sent as @NEWTYPE. ADDRESS is the
            // only other value sent, and the key comes from the arguments, not from email.
            SqlParameter[] parameters ={
                                        new SqlParameter("@OWNER_ID",companyID),
                                        new SqlParameter("@SUB_ID",subID),
                                        new SqlParameter("@TYPE",type),
                                        new SqlParameter("@ADDRESS",email.ADDRESS),
                                        new SqlParameter("@NEWTYPE",email.TYPE)                                        
                                    };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_EMAIL_Update_BY_CID_SID_TYPE]", parameters);
        }


        /// <summary>
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public int AddEmail(EMAILInfo email)
        {
            // Sends only owner, sub ID, type and address. Unlike the address and phone inserts, no
            // UPDATE_DATE or USER_ID is passed.
            SqlParameter[] parameters ={
                                                new SqlParameter("@OWNER_ID",email.OWNER_ID),
                                                new SqlParameter("@SUB_ID",email.SUB_ID),
                                                new SqlParameter("@TYPE",email.TYPE),                                                
                                                new SqlParameter("@ADDRESS",email.ADDRESS)
                                            };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_EMAIL_Add]", parameters);
        }

        /// <summary>
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public int DelEmailByCust(string companyID, string subID, string Type)
        {
            // Deletes e-mail rows that match owner, sub ID and type, after trimming all three.
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim()),
                                        new SqlParameter("@TYPE", Type.Trim())};

            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_EMAIL_DelBY_CID_SID_TYPE]", parameters);
        }

        public DataSet GetCreditCardByCust(string companyID, string subID, string Type)
        {
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim()),
                                        new SqlParameter("@TYPE", Type.Trim())};

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_CARD_Select_BY_CID_SID_TYPE]", parameters);
        }

        /// <summary>
        /// Returns every card for the company and sub ID, with both arguments trimmed.
        /// </summary>
        public DataSet GetCreditCardByCust(string companyID, string subID)
        {
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim())};

            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_CARD_Select_BY_CID_SID]", parameters);
        }

        /// <summary>
        /// Finds cards by the trimmed number. GetCreditCard(string) maps the first row.
        /// </summary>
        public DataSet GetCreditCardByCardNum(string CARD_NUMBER)
        {
            SqlParameter[] parameters ={
                                        new SqlParameter("@CARD_NUMBER", CARD_NUMBER.Trim())
                                    };
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_CARD_Select_BY_CARDNUM]", parameters);
        }

        /// <summary>
        /// Deletes cards with the trimmed number and returns the count from ExecuteNonQuery.
        /// </summary>
        public int DelCreditCardByCardNum(string CARD_NUMBER)
        {
            SqlParameter[] parameters ={
                                        new SqlParameter("@CARD_NUMBER", CARD_NUMBER.Trim())
                                    };

            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_CARD_Del_BY_CARDNUM]", parameters);
        }

        /// <summary>
        /// Maps the first card with this number. There is no row-count check, so an unknown number
        /// throws from Rows[0]. SUB_ID, the three dates and both expiration fields are parsed with
        /// no NULL check, so a NULL in any of them makes Parse throw.
        /// </summary>
        public CREDIT_CARDInfo GetCreditCard(string CARD_NUMBER)
        {
            DataRow dr = GetCreditCardByCardNum(CARD_NUMBER).Tables[0].Rows[0];
            CREDIT_CARDInfo tt = new CREDIT_CARDInfo();
            tt.CARD_NUMBER = dr["CARD_NUMBER"].ToString().Trim();
            tt.CARD_TYPE = dr["CARD_TYPE"].ToString().Trim();
            tt.COMPANY_ID = dr["COMPANY_ID"].ToString().Trim();
            tt.SUB_ID = int.Parse(dr["SUB_ID"].ToString().Trim());
            tt.UPDATE_DATE = DateTime.Parse(dr["UPDATE_DATE"].ToString().Trim());
            tt.END_DATE = DateTime.Parse(dr["END_DATE"].ToString().Trim());
            tt.EXPIRATION_MONTH = int.Parse(dr["EXPIRATION_MONTH"].ToString().Trim());
            tt.EXPIRATION_YEAR = int.Parse(dr["EXPIRATION_YEAR"].ToString().Trim());
            tt.GOOD = dr["GOOD"].ToString().Trim();
            tt.NAME = dr["NAME"].ToString().Trim();
            tt.SECURITY_CODE = dr["SECURITY_CODE"].ToString().Trim();
            tt.START_DATE = DateTime.Parse(dr["START_DATE"].ToString().Trim());
            tt.USER_ID = dr["USER_ID"].ToString().Trim();
            return tt;
        }

        /// <summary>
        /// Uses the same mapping as the card-number overload, but selects by company, sub ID and
        /// type. When several cards match, only the first row returned is used, and with none
        /// Rows[0] throws.
        /// </summary>
        public CREDIT_CARDInfo GetCreditCard(string companyID, string subID, string Type)
        {
            DataRow dr = GetCreditCardByCust(companyID, subID, Type).Tables[0].Rows[0];
            CREDIT_CARDInfo tt = new CREDIT_CARDInfo();
            tt.CARD_NUMBER = dr["CARD_NUMBER"].ToString().Trim();
            tt.CARD_TYPE = dr["CARD_TYPE"].ToString().Trim();
            tt.COMPANY_ID = dr["COMPANY_ID"].ToString().Trim();
            tt.SUB_ID = int.Parse(dr["SUB_ID"].ToString().Trim());
            tt.UPDATE_DATE = DateTime.Parse(dr["UPDATE_DATE"].ToString().Trim());
            tt.END_DATE = DateTime.Parse(dr["END_DATE"].ToString().Trim());
            tt.EXPIRATION_MONTH = int.Parse(dr["EXPIRATION_MONTH"].ToString().Trim());
            tt.EXPIRATION_YEAR = int.Parse(dr["EXPIRATION_YEAR"].ToString().Trim());
            tt.GOOD = dr["GOOD"].ToString().Trim();
            tt.NAME = dr["NAME"].ToString().Trim();
            tt.SECURITY_CODE = dr["SECURITY_CODE"].ToString().Trim();
            tt.START_DATE = DateTime.Parse(dr["START_DATE"].ToString().Trim());
            tt.USER_ID = dr["USER_ID"].ToString().Trim();
            return tt;
        }

        public int DelCreditCardByCust(string companyID, string subID, string Type)
        {
            SqlParameter[] parameters ={new SqlParameter("@OWNER_ID", companyID.Trim()),
                                        new SqlParameter("@SUB_ID", subID.Trim()),
                                        new SqlParameter("@TYPE", Type.Trim())};

            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_CARD_Del_BY_CID_SID_TYPE]", parameters);
        }

        public int UpdateCreditCard(CREDIT_CARDInfo card, string companyID, string subID, string type)
        {
            SqlParameter[] parameters ={
                                        new SqlParameter("@COMPANY_ID",companyID),
                                        new SqlParameter("@SUB_ID",subID),
                                        new SqlParameter("@CARD_TYPE",type),
                                        new SqlParameter("@NAME",card.NAME),
                                        new SqlParameter("@CARD_NUMBER",card.CARD_NUMBER),
                                        new SqlParameter("@EXPIRATION_MONTH",card.EXPIRATION_MONTH),
                                        new SqlParameter("@EXPIRATION_YEAR",card.EXPIRATION_YEAR),
                                        new SqlParameter("@SECURITY_CODE",card.SECURITY_CODE),
                                        new SqlParameter("@GOOD",card.GOOD),
                                        new SqlParameter("@START_DATE",card.START_DATE),
                                        new SqlParameter("@END_DATE",card.END_DATE),
                                        new SqlParameter("@UPDATE_DATE",card.UPDATE_DATE),
                                        new SqlParameter("@USER_ID",card.USER_ID),
                                        new SqlParameter("@NEWTYPE", card.CARD_TYPE)
                                    };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_CARD_Update_BY_CID_SID_TYPE]", parameters);
        }

        public int UpdateCreditCardByCardNum(CREDIT_CARDInfo card, string cardNum)
        {
            SqlParameter[] parameters ={
                                        new SqlParameter("@COMPANY_ID",card.COMPANY_ID),
                                        new SqlParameter("@SUB_ID",card.SUB_ID),
                                        new SqlParameter("@CARD_TYPE",card.CARD_TYPE),
                                        new SqlParameter("@NAME",card.NAME),
                                        new SqlParameter("@NEWNUMBER",card.CARD_NUMBER),
                                        new SqlParameter("@EXPIRATION_MONTH",card.EXPIRATION_MONTH),
                                        new SqlParameter("@EXPIRATION_YEAR",card.EXPIRATION_YEAR),
                                        new SqlParameter("@SECURITY_CODE",card.SECURITY_CODE),
                                        new SqlParameter("@GOOD",card.GOOD),
                                        new SqlParameter("@START_DATE",card.START_DATE),
                                        new SqlParameter("@END_DATE",card.END_DATE),
                                        new SqlParameter("@UPDATE_DATE",card.UPDATE_DATE),
                                        new SqlParameter("@USER_ID",card.USER_ID),
                                        new SqlParameter("@CARD_NUMBER", cardNum)
                                    };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_CARD_Update_BY_CARDNUM]", parameters);
        }

        /// <summary>
        /// Inserts one card with its company key, number, expiration, security code and dates. All
        /// values are taken from card as they are, without trimming.
        /// </summary>
        public int AddCreditCard(CREDIT_CARDInfo card)
        {
            SqlParameter[] parameters ={
                                        new SqlParameter("@COMPANY_ID",card.COMPANY_ID),
                                        new SqlParameter("@SUB_ID",card.SUB_ID),
                                        new SqlParameter("@CARD_TYPE",card.CARD_TYPE),
                                        new SqlParameter("@NAME",card.NAME),
                                        new SqlParameter("@CARD_NUMBER",card.CARD_NUMBER),
                                        new SqlParameter("@EXPIRATION_MONTH",card.EXPIRATION_MONTH),
                                        new SqlParameter("@EXPIRATION_YEAR",card.EXPIRATION_YEAR),
                                        new SqlParameter("@SECURITY_CODE",card.SECURITY_CODE),
                                        new SqlParameter("@GOOD",card.GOOD),
                                        new SqlParameter("@START_DATE",card.START_DATE),
                                        new SqlParameter("@END_DATE",card.END_DATE),
                                        new SqlParameter("@UPDATE_DATE",card.UPDATE_DATE),
                                        new SqlParameter("@USER_ID",card.USER_ID)
                                    };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_CARD_Add]", parameters);
        }

        /// <summary>
        /// Inserts one credit rating row. The values are sent as they are, including CREDIT_AMOUNT
        /// and the three dates.
        /// </summary>
        public int AddCreditRating(CREDIT_RATINGInfo rating)
        {
            SqlParameter[] parameters ={
                                        new SqlParameter("@COMPANY_ID",rating.COMPANY_ID),
                                        new SqlParameter("@SUB_ID",rating.SUB_ID),
                                        new SqlParameter("@CREDIT_CODE",rating.CREDIT_CODE),
                                        new SqlParameter("@TERM",rating.TERM),
                                        new SqlParameter("@CREDIT_AMOUNT",rating.CREDIT_AMOUNT),
                                        new SqlParameter("@APPROVED_BY",rating.APPROVED_BY),
                                        new SqlParameter("@ENTERED_BY",rating.ENTERED_BY),
                                        new SqlParameter("@START_DATE",rating.START_DATE),
                                        new SqlParameter("@END_DATE",rating.END_DATE),
                                        new SqlParameter("@UPDATE_DATE",rating.UPDATE_DATE),
                                        new SqlParameter("@USER_ID",rating.USER_ID),
                                        new SqlParameter("@COMMENT",rating.COMMENT)
                                    };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_RATING_Add]", parameters);
        }

        public CREDIT_RATINGInfo GetCreditRatingByCust(string companyID, string SubID)
        {
            CREDIT_RATINGInfo tt = null;
            SqlParameter[] parameters ={
                                        new SqlParameter("@F_COMPANY_ID",companyID.Trim()),
                                        new SqlParameter("@F_SUB_ID",SubID.Trim())
                                    };
            DataSet set = SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_RATING_Select_BY_CID_SID]", parameters);
            if (set != null && set.Tables.Count > 0 && set.Tables[0].Rows.Count > 0)
            {
                DataRow dr = set.Tables[0].Rows[0];
                tt = new CREDIT_RATINGInfo();
                tt.APPROVED_BY = dr["APPROVED_BY"].ToString();
                tt.COMMENT = dr["COMMENT"].ToString();
                tt.COMPANY_ID = dr["COMPANY_ID"].ToString();
                // CREDIT_AMOUNT is parsed as a double with the current culture; under a culture
                // with a dot decimal separator, "1500.00" becomes 1500. The dates and SUB_ID below
                // have no NULL check, so a NULL in any of them makes Parse throw.
                tt.CREDIT_AMOUNT = double.Parse(dr["CREDIT_AMOUNT"].ToString().Trim());
                tt.CREDIT_CODE = dr["CREDIT_CODE"].ToString();
                tt.END_DATE = DateTime.Parse(dr["END_DATE"].ToString());
                tt.ENTERED_BY = dr["ENTERED_BY"].ToString();
                tt.START_DATE = DateTime.Parse(dr["START_DATE"].ToString());
                tt.SUB_ID = int.Parse(dr["SUB_ID"].ToString());
                tt.TERM = dr["TERM"].ToString();
                tt.UPDATE_DATE = DateTime.Parse(dr["UPDATE_DATE"].ToString());
                tt.USER_ID = dr["USER_ID"].ToString();
                return tt;
            }
            return null;
        }

        /// <summary>
        /// Updates the rating for the key given by companyID and SubID. rating.COMPANY_ID and
        /// rating.SUB_ID are not sent, and the arguments are passed without trimming.
        /// </summary>
        public int UpdateCreditRating(CREDIT_RATINGInfo rating, string companyID, string SubID)
        {            
            SqlParameter[] parameters ={
                                        new SqlParameter("@F_COMPANY_ID",companyID),
                                        new SqlParameter("@F_SUB_ID",SubID),
                                        new SqlParameter("@CREDIT_CODE",rating.CREDIT_CODE),
                                        new SqlParameter("@TERM",rating.TERM),
                                        new SqlParameter("@CREDIT_AMOUNT",rating.CREDIT_AMOUNT),
                                        new SqlParameter("@APPROVED_BY",rating.APPROVED_BY),
                                        new SqlParameter("@ENTERED_BY",rating.ENTERED_BY),
                                        new SqlParameter("@START_DATE",rating.START_DATE),
                                        new SqlParameter("@END_DATE",rating.END_DATE),
                                        new SqlParameter("@UPDATE_DATE",rating.UPDATE_DATE),
                                        new SqlParameter("@USER_ID",rating.USER_ID),
                                        new SqlParameter("@COMMENT",rating.COMMENT)
                                    };
            return SqlHelper.ExecuteNonQuery(Security.ConnectString, CommandType.StoredProcedure, "[up_CREDIT_RATING_Update_BY_CID_SID]", parameters);
        }

        /// <summary>
        /// 根据城市来获取地址
        /// </summary>
        /// <param name="City">城市</param>
        /// <returns></returns>
        public DataSet GetAddressByCity(string City)
        {
            // The pattern is built inside SQL by wrapping '%' around @CITY, so the city stays a
            // parameter and can match anywhere within CITY. A blank city gives '%%', which matches
            // every address whose CITY is not NULL. City must be non-null because it is trimmed.
            string sqlString = "SELECT OWNER_ID,SUB_ID,NAME,TYPE,COMMERCIAL,STATE,PROVINCE,CITY,COUNTRY,ZIP,ADDRESS_1,ADDRESS_2 FROM ADDRESS WHERE CITY LIKE '%' + @CITY + '%'";
            SqlParameter[] parameters ={
                                        new SqlParameter("@CITY", City.Trim())
                                    };
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sqlString, parameters);
        }
        /// <summary>
        /// 根据公司来获取地址
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="subID"></param>
        /// <returns></returns>
        public DataSet GetAddressByCustomer(string companyID, string subID)
        {
            // Runs the text built by GenSqlForGetAddressByCustomer with no parameters, because the
            // values are already embedded in the string.
            string sqlString = GenSqlForGetAddressByCustomer(companyID, subID);
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sqlString);
        }
        /// <summary>
        /// 生成查询Address而用的sql语句
        /// </summary>
        /// <returns></returns>
        private string GenSqlForGetAddressByCustomer(string companyID, string subID)
        {
            // OWNER_ID is returned under the alias COMPANY_ID. A null or empty companyID or subID
            // is left out of the filter, and rows with SUB_ID 0 are excluded in every case. Trace:
            // companyID "ACME" with subID "" gives " where 1=1  and p.OWNER_ID='ACME' and
            // p.SUB_ID<>0 ".
            string sqlString = "select OWNER_ID as COMPANY_ID,SUB_ID,NAME,TYPE,COMMERCIAL,STATE,PROVINCE,CITY,COUNTRY,ZIP,ADDRESS_1,ADDRESS_2 from ADDRESS p ";
            string whereStr = " where 1=1 ";
            // mySpe supplies the closing quote of each embedded literal. Values are not trimmed
            // here, and single quotes inside them are doubled so they stay within the literal.
            string mySpe = "'";
            if (!string.IsNullOrEmpty(companyID))
            {
                whereStr = whereStr + " and p.OWNER_ID='" + companyID.Replace("'", "''") + mySpe;
            }
            if (!string.IsNullOrEmpty(subID))
            {
                whereStr = whereStr + " and p.SUB_ID='" + subID.Replace("'", "''") + mySpe;
            }          
            whereStr += " and p.SUB_ID<>0 ";
            sqlString = sqlString + whereStr;
            return sqlString;
        }

        /// <summary>
        /// 获得用户信用报表
        /// </summary>
        /// <returns></returns>
        public DataSet GetCustomerCreditReport()
        {
            // Runs the report query with no parameters. The result covers every row of
            // CREDIT_RATING.
            string sqlString = GenSqlForGetCustomerCreditReport();
            return SqlHelper.ExecuteDataset(Security.ConnectString, CommandType.Text, sqlString);
        }
        /// <summary>
        /// 生成查询Customer Credit而用的sql语句
        /// </summary>
        /// <returns></returns>
        public string GenSqlForGetCustomerCreditReport()
        {
            // SQL Server CONVERT style 101 renders START_DATE and END_DATE as mm/dd/yyyy text, so
            // these two columns come back as strings rather than dates. The other columns are
            // returned as stored.
            string sqlString = "select COMPANY_ID,SUB_ID,CREDIT_CODE,TERM,CREDIT_AMOUNT,"
                + "CONVERT(VARCHAR(30),START_DATE,101) AS START_DATE,"
                + "CONVERT(VARCHAR(30),END_DATE,101) AS END_DATE,COMMENT from CREDIT_RATING p ";
            // 1=1 is true for every row and nothing else is appended, so the report has no filter.
            string whereStr = " where 1=1 ";
            sqlString = sqlString + whereStr;
            return sqlString;
        }
    }
}
