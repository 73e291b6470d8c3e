/*
 * Holds a login, password and proxy flag for a database-type connection, and packs them into one
 * Base64 string and back. GetCredentials writes a newline-led, newline-separated record encoded as
 * UTF-16, and the string constructor reverses it.
 */
using System;
using System.Text;

namespace Weltador.Elredor.AccessProvider
{
	#region ElredorConnectionCredentials class
	public class ElredorConnectionCredentials
	{
		public enum ElredorConnectionCredentialsTypeEnum
		{
			DB
		}

		ElredorConnectionCredentialsTypeEnum authType;
		public ElredorConnectionCredentialsTypeEnum AuthType
		{
			get { return authType; }
		}

		string login;
		public string Login
		{
			get { return login; }
			set { login = value; }
		}

		string password;
		public string Password
		{
			internal get { return password; }
			set { password = value; }
		}

		public bool UseDefaultProxy { get; internal set; }
		
		public ElredorConnectionCredentials()
		{
		}

		/// <summary>
		/// string login
		/// string password
		/// </summary>
		public ElredorConnectionCredentials(string login, string password)
		{
			// Only this constructor sets AuthType explicitly; the others leave the enum's default,
			// which is DB, its only member.
			authType = ElredorConnectionCredentialsTypeEnum.DB;
			this.login = login;
			this.password = password;
		}

		/// <summary>
		/// string encodedCredentials
		/// </summary>
		public ElredorConnectionCredentials(string encodedCredentials)
		{
			string credentials = null;
			try
			{
				// Text that is not valid Base64 leaves credentials null, so every field keeps its
				// default.
				credentials = Encoding.Unicode.GetString(Convert.FromBase64String(encodedCredentials));
			}
			catch (FormatException)
			{

			}
			if (!string.IsNullOrEmpty(credentials))
			{
				// Index 0 is the empty text before the leading newline, so the fields start at
				// index 1; for example "\nbob\npw\nFalse" gives login bob, password pw and
				// UseDefaultProxy false.
				string[] splitCredentials = credentials.Split(Convert.ToChar(10));
				login = splitCredentials[1];
				password = splitCredentials[2];
				this.UseDefaultProxy = bool.Parse(splitCredentials[3]);				
			}
		}

		public string GetCredentials()
		{
			string credentials = Convert.ToChar(10) + login + Convert.ToChar(10) + password + Convert.ToChar(10) + UseDefaultProxy.ToString();
			return Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(credentials));
		}
	}
	#endregion
}
