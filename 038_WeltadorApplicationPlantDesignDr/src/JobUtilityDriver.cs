using System;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.AiimJobManagement;
using Weltador.Elredor.Data;


namespace Weltador.Application.PlantDesign.Driver
{
	/// <summary>
	///  The Driver class that handle the communications between
	///  server and presentation layers
	/// 
	/// </summary>
	public class JobUtilityDriver 
	{
		/// <summary>
		/// The Activitycontext
		/// </summary>
		private ElredorActivityContext activityContext;

		/// <summary>
		/// The connection for database accessing
		/// </summary>
		private ElredorConnection connection;

		/// <summary>
		/// The serverInterface for database connection
		/// </summary>
		private ServerInterface serverInterface;

		/// <summary>
		/// The AIIMRelation
		/// </summary>
		private IAiimJobUtilityManagement jobUtilityManagement;

		/// <summary>
		/// The Querty Option
		/// </summary>
		private ElredorQueryOptions options = new ElredorQueryOptions(-1, -1);

        /// <summary>
        /// Initializes a new instance of the <see cref="JobUtilityDriver"/> class.
        /// </summary>
        public JobUtilityDriver()
		{
		}
		
		//Returns the user's preferences from IDM_USER_PROPERTY
		public string GetUserProperty(string identifier, string name)
		{
			return GetUserPropertyValue(identifier, name);
		}

		public void SetUserProperty(string identifier, string name, string value)
		{
			SetUserPropertyValue(identifier, name, value);
		}

		//Returns the ELREDOR User
		public string GetElredorUser()
		{
			return GetSessionUser();
		}

		/// <summary>
		/// Returns the description for the language.
		/// </summary>
		/// <param name="langCode">The Language code</param>
		/// <returns>The language cDescription</returns>
		public string GetLanguageDescription(string langCode)
		{
			return GetDescription(langCode);
		}

		/// <summary>
		/// Returns the RFC value for the language
		/// </summary>
		/// <param name="language">The lang code</param>
		/// <returns>The RFC value</returns>
		public string GetLanguageRfcValue(string language)
		{
			return this.GetLanguageCodeRfcValue(language);
		}
		/// <summary>
		/// For a language code table (e.g. en), get the RFC3066 code (e.g. en-US)
		/// </summary>
		private string GetLanguageCodeRfcValue(string language)
		{
			LanguageCode lang = new LanguageCode();
			lang.LangCode.SetValue(language);
			
			try
			{
				// Filters on the language code only, using the default query options rather than
				// the unlimited options field.
				LanguageCodeTable langCodeTable = jobUtilityManagement.QueryLanguageCode(lang, ElredorQueryOptions.DefaultOptions);
				if ( langCodeTable != null && langCodeTable.Count > 0 )
				{
					// Takes the first row when the code exists.
					LanguageCode language_rec = langCodeTable[0];
					return language_rec.LangCodeRfc3066.GetValue();
				}
			}
			catch ( Exception ex )
			{
				// This wraps the whole exception, unlike the other methods in this class, which
				// pass on only its inner exception.
				throw new Exception("Method failure", ex);
			}
			// Reached when the query returns null or no rows.
			return "";
		}

        /// <summary>
        /// Gets the Description of the Language
        /// </summary>
        /// <param name="langCode">the language Code</param>
        /// <returns>The Description String</returns>
        private string GetDescription(string langCode)
        {
            try
            {
                // The code is passed by ref, so the server call can change this local copy, but
                // the caller's string is never changed.
                return jobUtilityManagement.GetDescription(ref langCode);
            }
            catch (Exception e)
            {
                // Passing e.InnerException drops the outer exception, and the cause is null when
                // the failure had no inner exception.
                throw new Exception("WELTADOR Error: Method failure: GetDescription()", e.InnerException);
            }
        }


        /// <summary>
		/// Get the ELREDOR User
		/// </summary>
		/// <param name="elredorUser">The ElredorUser</param>
		/// <returns>The ElredorUser</returns>
		private ElredorUser GetElredorUser(ElredorUser elredorUser)
		{
			try
			{
				return jobUtilityManagement.GetElredorUser(elredorUser);
			}
			catch(Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: GetElredorUser()",e.InnerException);
			}
		}

		/// <summary>
		/// Gets the Session user
		/// </summary>
		/// <returns></returns>
		private string GetSessionUser()
		{
			try
			{
				return jobUtilityManagement.GetElredorSessionUser();
			}
			catch(Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: GetSessionUser()",e.InnerException);
			}
		}

		/// <summary>
		///  Get the Iso language
		/// </summary>
		/// <param name="iSOLanguage">The ISo Language</param>
		/// <returns>The ISo Language</returns>
		private ISOLanguage GetISOLanguage(ISOLanguage iSOLanguage)
		{
			try
			{
				return jobUtilityManagement.GetISOLanguage(iSOLanguage);
			}
			catch (Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: GetISOLanguage()",e.InnerException);
			}
		}

		/// <summary>
		/// Gets the userProperty value
		/// </summary>
		/// <param name="elredorUser">The user</param>
		/// <param name="name">The property name</param>
		/// <returns>The property value</returns>
		private string GetUserPropertyValue(string elredorUser, string name)
		{
			try
			{
				// The ref arguments are copies of the method parameters, so the caller's strings
				// are never changed.
				return jobUtilityManagement.GetUserPropertyValue(ref elredorUser, ref name);
			}
			catch (Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: GetUserPropertyValue()",e.InnerException);
			}
		}

		/// <summary>
		/// Populate the ELREDORUser
		/// </summary>
		/// <param name="elredorUser">The Elredor User</param>
		/// <returns></returns>
		private ElredorUser PopulateElredorUser(ElredorUser elredorUser)
		{
			try
			{
				return jobUtilityManagement.PopulateElredorUser(elredorUser);
			}
			catch (Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: PopulateElredorUser()",e.InnerException);
			}
		}

		/// <summary>
		/// Prepartes the ElredorUser
		/// </summary>
		/// <param name="elredorUser">The ELREDORUser</param>
		private void PrepareElredorUser(ref ElredorUser elredorUser)
		{
			try
			{
				jobUtilityManagement.PrepareElredorUser(ref elredorUser);
			}
			catch (Exception e)
			{
				// The message names SaveAiimJobProperties although this wraps PrepareElredorUser, so a
				// logged trace points to the wrong call.
				throw new Exception("WELTADOR Error: Method failure: SaveAiimJobProperties()",e.InnerException);
			}
		}

		/// <summary>
		/// Gets the QueryElredorUser
		/// </summary>
		/// <param name="condition">the conditon</param>
		/// <returns></returns>
		private ElredorUserTable QueryElredorUser(ElredorUser condition)
		{
			try
			{
				return jobUtilityManagement.QueryElredorUser(condition, options);
			}
			catch (Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: QueryElredorUser()",e.InnerException);
			}
		}

		/// <summary>
		/// Queries ELREDORUser
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="destination"></param>
		private void QueryElredorUser(ElredorUser condition, ElredorUserTable destination)
		{
			try
			{
				jobUtilityManagement.QueryElredorUser(condition, options, destination);
			}
			catch (Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: QueryElredorUser()",e.InnerException);
			}
		}

		/// <summary>
		/// Setss the userProperty
		/// </summary>
		/// <param name="identifier">The Identifier</param>
		/// <param name="name">The value</param>
		private void SetUserPropertyValue(string identifier, string name, string value)
		{
			try
			{
				// All three values are passed by ref, so the server may change the local copies,
				// but the caller's strings are never changed.
				jobUtilityManagement.SetUserPropertyValue(ref identifier, ref name, ref value);
			}
			catch (Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: SetUserPropertyValue()",e.InnerException);
			}
		}

		/// <summary>
		/// Saves the elredorUser
		/// </summary>
		/// <param name="elredorUser">The elredorUser</param>
		private void SaveElredorUser(ref ElredorUser elredorUser)
		{
			try
			{
				jobUtilityManagement.SaveElredorUser(ref elredorUser);
			}
			catch (Exception e)
			{
				throw new Exception("WELTADOR Error: Method failure: SaveElredorUser()",e.InnerException);
			}
		}

		/// <summary>
		/// Sets or gets the Connection for database access.
		/// </summary>
		public ElredorConnection Connection
		{
			set
			{
				connection = value;
				// The activity context and server interface are rebuilt each time the connection
				// is set; jobUtilityManagement stays null until then.
				activityContext = new ElredorActivityContext(connection, "");
				serverInterface = new ServerInterface (activityContext);
				this.jobUtilityManagement = serverInterface.AiimJobUtilityManagement;

			}
			get
			{
				return connection;
			}
		}
	}
}
