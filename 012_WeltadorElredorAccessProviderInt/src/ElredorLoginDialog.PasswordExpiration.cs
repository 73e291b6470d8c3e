/*
 * Lets the login dialog ask the server about a user's password before or during sign-in. The user
 * name and password go into a row that Invoke sends to the anonymous service, and the status, an
 * optional message, the warning days and the expiration date are then read from that same row. Any
 * exception becomes the INVOKE_FAILURE status with the exception's message.
 */
namespace Weltador.Elredor.AccessProvider.Interactive
{
    using System;
    using Weltador.Elredor.Data;

    public partial class ElredorLoginDialog
    {
        /// <summary>
        /// Asks the server (AnonymousAccess.GetPasswordExpiration) when the user's password expires,
        /// how many days ahead the user is warned, and the state of the account (ConnectionStatus).
        /// A failed call gives INVOKE_FAILURE and DateTime.MaxValue.
        /// </summary>
        private static DateTime GetPasswordExpiration(string userName, string password, out double days, out double status, out string statusMessage, ElredorConnection connection)
        {
            // The out values days and statusMessage get defaults first, so they are set on every
            // path; status is set on both the success and the failure path.
            days = 0.0;
            statusMessage = string.Empty;
            try
            {
                ElredorDataRow row = new ElredorDataRow();
                row.Add("USER_NAME", new ElredorTextAttribute(userName));
                row.Add("PASSWORD", new ElredorTextAttribute(password));
                connection.Invoke("AnonymousAccess", "GetPasswordExpiration", row);
                // A STATUS that is not numeric throws, and the catch block below turns that into
                // INVOKE_FAILURE.
                status = Convert.ToDouble(row["STATUS"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                if (row.Columns.AttributeExist("STATUS_MESSAGE"))
                    statusMessage = row["STATUS_MESSAGE"].ToString();
                if (row.Columns.AttributeExist("WARNING_DAYS") && !row["WARNING_DAYS"].IsNull)
                    days = Convert.ToDouble(row["WARNING_DAYS"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                // The date is parsed with the invariant culture. A missing or null date gives
                // DateTime.MaxValue, the same value a failed call returns.
                if (row.Columns.AttributeExist("EXPIRATION_DATE") && !row["EXPIRATION_DATE"].IsNull)
                    return DateTime.Parse(row["EXPIRATION_DATE"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                return DateTime.MaxValue;
            }
            catch (Exception err)
            {
                status = ConnectionStatus.INVOKE_FAILURE;
                statusMessage = err.Message;
                return DateTime.MaxValue;
            }
        }
    }
}
