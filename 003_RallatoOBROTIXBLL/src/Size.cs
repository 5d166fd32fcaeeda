/*
 * Converts between display sizes such as "7 1/4" and size column names such as "SIZE72", and looks
 * up a UPC by SKU and size. DeSize goes from display text to a column name, and EnSize goes from a
 * zero-based index to display text. The two line up, so feeding EnSize(n) to DeSize gives the n-th
 * column name. GetUPCCode is the only member that queries the database.
 */
using System.Data;
using System.Data.SqlClient;
using Rallato.OBROTIX.DBUtility;

namespace Rallato.OBROTIX.BLL
{
    public class Size
    {
        /// <summary>
        /// Returns the UPC stored for this SKU and size, or an empty string when there is no such
        /// row; null arguments are sent as empty strings.
        /// </summary>
        public string GetUPCCode(string sku, string SIZE)
        {
            string sql = "select UPC_CODE from PRODUCT_WITH_SIZE where SKU=@SKU and SIZE =@SIZE";
            SqlParameter[] pars = new SqlParameter[]{
					new SqlParameter("@SKU", sku ?? string.Empty),
					new SqlParameter("@SIZE", SIZE ?? string.Empty)
			};
            object obj = SqlHelper.ExecuteScalar(Security.ConnectString, CommandType.Text, sql, pars);
            return obj == null ? string.Empty : obj.ToString();
        }

        #region Size
        /// <summary>
        /// Matches exactly and case-sensitively; null, empty or unmatched text falls back to
        /// "SIZE63", the same result as "6 3/8".
        /// </summary>
        public static string DeSize(string sizeCode)
        {
            // Each numeric column name is the whole size followed by its eighths: "7 3/8" is 7 and
            // 3, so SIZE73; "6 1/2" is 4/8, so SIZE64; "7" is SIZE70.
            string size = "SIZE63";
            if (!string.IsNullOrEmpty(sizeCode))
            {
                switch (sizeCode)
                {
                    case "6 3/8":
                        size = "SIZE63";
                        break;
                    case "6 1/2":
                        size = "SIZE64";
                        break;
                    case "6 5/8":
                        size = "SIZE65";
                        break;
                    case "6 3/4":
                        size = "SIZE66";
                        break;
                    case "6 7/8":
                        size = "SIZE67";
                        break;
                    case "7":
                        size = "SIZE70";
                        break;
                    case "7 1/8":
                        size = "SIZE71";
                        break;
                    case "7 1/4":
                        size = "SIZE72";
                        break;
                    case "7 3/8":
                        size = "SIZE73";
                        break;
                    case "7 1/2":
                        size = "SIZE74";
                        break;
                    case "7 5/8":
                        size = "SIZE75";
                        break;
                    case "7 3/4":
                        size = "SIZE76";
                        break;
                    // Letter sizes must match as written, so "s" or " M" fall through to the
                    // default.
                    case "S":
                        size = "SIZES";
                        break;
                    case "M":
                        size = "SIZEM";
                        break;
                    case "L":
                        size = "SIZEL";
                        break;
                    case "XL":
                        size = "SIZEXL";
                        break;
                    // "6_2" is an underscore form of "6 1/4", which EnSize gives past the list.
                    case "6_2":
                    case "6 1/4":
                        size = "SIZE62";
                        break;
                }

            }

            return size;
        }

        /// <summary>
        /// Maps a size-column index (SIZE63 ... SIZE76, S, M, L, XL, as Product lists them) to a
        /// display size; any out-of-range index gives "6 1/4".
        /// </summary>
        public static string EnSize(int sizeCode)
        {
            string size = "6 1/4";
            switch (sizeCode)
            {
                // For example, EnSize(7) gives "7 1/4", which DeSize turns into "SIZE72";
                // EnSize(16) gives "6 1/4" and so "SIZE62".
                case 0:
                    size = "6 3/8"; break;
                case 1:
                    size = "6 1/2"; break;
                case 2:
                    size = "6 5/8"; break;
                case 3:
                    size = "6 3/4"; break;
                case 4:
                    size = "6 7/8"; break;
                case 5:
                    size = "7"; break;
                case 6:
                    size = "7 1/8"; break;
                case 7:
                    size = "7 1/4"; break;
                case 8:
                    size = "7 3/8"; break;
                case 9:
                    size = "7 1/2"; break;
                case 10:
                    size = "7 5/8"; break;
                case 11:
                    size = "7 3/4"; break;
                // Indexes 12 to 15 hold the letter sizes after the twelve numeric ones, in the
                // same order as the DeSize cases.
                case 12:
                    size = "S"; break;
                case 13:
                    size = "M"; break;
                case 14:
                    size = "L"; break;
                case 15:
                    size = "XL"; break;
            }
            return size;
        }
        #endregion
    }
}
