using System.ComponentModel;
using System.Text;
using System;
using System.Text.RegularExpressions;

namespace Weltador.Elredor.Core
{
    /// <summary>
    /// Holds a URL split into base address, parameter collection and bookmark; an empty address
    /// refuses parameter and part access with UriFormatException.
    /// </summary>
    public class ElredorUrlAddress
    {
        //Pattern to parse a URL into its three parts: base, parameters, and bookmark
        private const string URL_PARSE_PATTERN =
            @"^(?<baseurl>[^\?#]+)?(?:\?(?<parameters>[^#]*))?(?:#(?<bookmark>.*))?";

        private const string PARAMETER_DELIMITER = "?";
        private const string VALUE_DELIMITER = "&";
        private const string FRAGMENT_DELIMITER = "#";

        private const string ExternalUrlParamName = "url";
        /// <summary>
        /// Urlstart for Elredor clientside functions, 
        /// used to seperate clientside and serverside in the uri
        /// </summary>
        public const string ElredorUriSchemeFeature = "ifswin";
        private const string blankAddress = "blank";
        private const string startAddress = "start";
        private const string welcomeAddress = "welcome";
        /// <summary>
        /// Used to seperate featurename from the url address
        /// </summary>
        public const string ElredorUriSchemeDelimiter = ":";
        /// <summary>
        /// Used as url address for blank page
        /// (Is typically used when last page is removed and no other urladdress
        /// is available)
        /// </summary>
        public const string ElredorUrlIfswinBlank = ElredorUriSchemeFeature + ElredorUriSchemeDelimiter + blankAddress;

        /// <summary>
        /// Used as url address for start page
        /// </summary>
        public const string ElredorUrlIfswinStartAlias =ElredorUriSchemeFeature+ElredorUriSchemeDelimiter+startAddress;

        /// <summary>
        /// Used as url address for welcome page
        /// </summary>
        public const string ElredorUrlIfswinWelcomeAlias = ElredorUriSchemeFeature+ElredorUriSchemeDelimiter+welcomeAddress;

        /// <summary>
        /// Real Name of Feature in url - Format=xxx.yyy.zzz...
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static string ElredorUrlIfswinStartFullName = ElredorUrlIfswinStartControlName;
        /// <summary>
        /// URLstart for startpage-ElredorUC
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public const string ElredorUrlIfswinStartControlName = "Weltador.Elredor.StartPage.StartPage";

        /// <summary>
        /// Base url for startwindow to be used when calling Form.LoadUrl...
        /// </summary>
        public static string ElredorUrlIfswinStartBase
        {
            get
            {
                return ElredorUriSchemeFeature + ElredorUriSchemeDelimiter + ElredorUrlIfswinStartFullName;
            }
        }

        /// <summary>
        /// Url format for startwindow to be used when calling Form.LoadUrl...
        /// </summary>
        public static string ElredorUrlIfswinStart
        {
            get
            {
                // Format string; the navigation entry key is filled in with string.Format, e.g.
                // "ifswin:Weltador.Elredor.StartPage.StartPage?NavEntryKey=12".
                return ElredorUrlIfswinStartBase + "?NavEntryKey={0}";
            }
        }

        /// <summary>
        /// URLstart for Composite Page Renderer - ElredorUC
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public const string ElredorUrlIfswinCompositePageRendererControlName = "Weltador.Elredor.CompositePageRenderer.PageContainer";
        /// <summary>
        /// Parameter key for Composite Page Renderer - ElredorUC
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public const string ElredorUrlIfswinCompositePageRendererPageIdParameterName = "page_id";

        /// <summary>
        /// Base url for composite pages to be used when calling Form.LoadUrl...
        /// </summary>
        public static string ElredorUrlIfswinCompositePageRendererBase
        {
            get
            {
                return ElredorUriSchemeFeature + ElredorUriSchemeDelimiter + ElredorUrlIfswinCompositePageRendererControlName;
            }
        }

        /// <summary>
        /// Base url for welcome-page to be used when calling Form.LoadUrl...
        /// </summary>
        public static string ElredorUrlIfswinWelcome
        {
            get
            {
                return ElredorUrlIfswinCompositePageRendererBase + "?page_id=DEFAULT";
            }
        }

        /// <summary>
        /// The url string as it was passed to the constructor
        /// </summary>
        public readonly string RawUrlString;

        /// <summary>
        /// Used as urlstart for ElredorApplicationForms
        /// Everything in url after ifsapf: gets serverside viewname
        /// </summary>
        public const string ElredorUriSchemeApplicationForms = "ifsapf";

        public const string ElredorUriSchemeSecureWebPrefix="ifsweb:secured/";

        private ElredorUrlParameterCollection urlParams = new ElredorUrlParameterCollection();
        private System.Uri uri;
        private object tag;
        private string bookmark;
        private bool isEmpty = true;


        #region constructor
        /// <summary>
        /// Creates a new ElredorUrlAddress, and loads an existing url
        /// </summary>
        /// <param name="url"></param>
        public ElredorUrlAddress(string url)
        {
            // The '+' replacement must run before parsing so parameters decode '+' as a space;
            // RawUrlString keeps the text as given.
            Load(PrepareUrlString(url));
            RawUrlString = url;
        }
        #endregion

        /// <summary>
        /// Makes an exact copy of this Url
        /// </summary>
        /// <returns>A new instance of ElredorUrlAddress</returns>
        public ElredorUrlAddress Clone()
        {
            //Using format to make a new URL ensures a valid copy
            return new ElredorUrlAddress(Format());
        }

        /// <summary>
        /// Loads a full url string, discarding the current address.
        /// Generally used by the constructor of ElredorUrlAddress
        /// </summary>
        /// <param name="url">A string representing a valid url</param>
        public void Load(string url)
        {
            // Assignment inside the condition: isEmpty is updated here for every call, before
            // either branch runs.
            if (isEmpty = ElredorString.IsEmpty(url))
            {
                Clear();
            }
            else
            {
                ParseURL(url);
            }
        }

        /// <summary>
        /// Clear urladdress
        /// </summary>
        private void Clear()
        {
            this.isEmpty = true;
            this.uri = null;
            this.bookmark = null;
            this.urlParams.Clear();
        }

        /// <summary>
        /// Is this address a valid URL string
        /// </summary>
        /// <param name="url">Address to check</param>
        /// <returns>True if address is valid</returns>
        public static bool TryParseUrl(string url)
        {
            // Runs the same base-url handling as ParseURL, so this returns true exactly when
            // ParseURL would accept the base part.
            Match match = regexParseUrl.Match(url);
            string baseurl = match.Groups["baseurl"].Value;
            if (!baseurl.Contains(ElredorUrlAddress.ElredorUriSchemeDelimiter))
                baseurl = Uri.UriSchemeHttp + Uri.SchemeDelimiter + baseurl; //append http to avoid "must have scheme"

            Uri testuri;
            if (Uri.TryCreate(baseurl, UriKind.RelativeOrAbsolute, out testuri))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses a URL into its parts using the ElredorUrlAddress Regex Parse pattern
        /// </summary>
        /// <exception cref="ArgumentException">URL Part not validateable, Can eg. be
        /// due to the URLs BASE urpart not being a valid path</exception>
        /// <param name="url"></param>
        private void ParseURL(string url)
        {
            try
            {
                Match match = regexParseUrl.Match(url);

                string baseurl = match.Groups["baseurl"].Value;
                //Uri can only validate as an url if http: or other schemas
                //else it will assume its a filepath
                if (!baseurl.Contains(ElredorUrlAddress.ElredorUriSchemeDelimiter))
                    baseurl = Uri.UriSchemeHttp + Uri.SchemeDelimiter + baseurl; //append http to avoid "must have scheme"

                // Relative or absolute is accepted; on failure the address is cleared rather than
                // left holding old parts.
                if (Uri.TryCreate(baseurl, UriKind.RelativeOrAbsolute, out uri))
                {
                    // Bookmark and parameters are replaced only after the base validated, so a
                    // rejected URL never keeps a mix of old and new parts.
                    bookmark = match.Groups["bookmark"].Value;

                    urlParams.Clear();
                    // A group that did not match has an empty Value, not null, so Load is always
                    // called and receives "" when there are no parameters.
                    if (match.Groups["parameters"].Value != null)
                    {
                        urlParams.Load(match.Groups["parameters"].Value);
                    }
                }
                else
                {
                    Clear();
                }
            }
            catch (ArgumentException)
            {
                // Rethrown as is so argument errors from parameter loading keep their own message;
                // any other failure is wrapped with the URL text.
                throw;
            }
            catch (Exception)
            {
                throw new ArgumentException("Url " + url + " is not valid.");
            }
        }

        #region SetParameter

        /// <summary>
        /// Sets the value of a parameter.  Modifies the current value of the parameter if it already exists, otherwise 
        /// a new parameter is created.
        /// </summary>
        /// <param name="name">Name of the parameter to set</param>
        /// <param name="value">Value of this parameter</param>
        /// <exception cref="UriFormatException">URL is empty, it is not allowed to set parameters without having an address</exception>
        /// <exception cref="ArgumentException">Parameter name was not valid</exception>
        public void SetParameter(string name, string value)
        {
            // Parameters cannot exist without a base address, which Format needs.
            if (isEmpty)
            {
                throw new UriFormatException("Url is empty, cannot set parameters");
            }

            //Find and modify existing parameter
            foreach (ElredorUrlParameter param in urlParams)
            {
                // Names compare case-insensitively; only the first match is changed, so duplicates
                // loaded from a URL keep their later values.
                if (ElredorString.EqualsIgnoreCase(param.ParameterName, name))
                {
                    param.ParameterValue = value;
                    return;
                }
            }

            //No existing parameter was found. Add a new one.
            urlParams.Add(new ElredorUrlParameter(name, value));
        }

        #endregion

        #region GetParameter

        /// <summary>
        /// Returns the StringValue of the value for the specified parameter.
        /// 
        /// Returns parameter value, or defaultValue if parameter was not found.
        /// 
        /// Throws UriFormatException if url is empty, as it is not allowed to get parameters without 
        /// having a valid url.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetParameter(string name, string defaultValue)
        {
            if (isEmpty)
            {
                throw new UriFormatException("Url is empty, cannot get parameters");
            }

            foreach (ElredorUrlParameter parameter in urlParams)
            {
                if (ElredorString.EqualsIgnoreCase(parameter.ParameterName, name))
                {
                    // First case-insensitive match wins; a parameter loaded without '=' returns
                    // null here, not defaultValue.
                    return parameter.ParameterValue;
                }
            }
            return defaultValue;
        }

        #endregion

        #region Formats

        /// <summary>
        /// Returns a string representation of this ElredorAddres Object, 
        /// useful for serializing an object to a file or a database table.
        /// </summary>
        /// <returns>A string representing this url</returns>
        public string Format()
        {
            if (isEmpty)
            {
                return string.Empty;
            }

            // AbsoluteUri may normalize the base, e.g. lower-casing the scheme, so Format output
            // can differ from RawUrlString.
            StringBuilder result = new StringBuilder(uri.AbsoluteUri);

            int cnt = 0;
            foreach (ElredorUrlParameter param in urlParams)
            {
                // First parameter is preceded by '?', the rest by '&': "base?a=1&b=2".
                result.Append((cnt++ == 0) ? PARAMETER_DELIMITER : VALUE_DELIMITER);
                result.Append(param.Format());
            }

            if (HasBookmark)
            {
                result.Append(FRAGMENT_DELIMITER);
                // The bookmark is appended as parsed, without encoding.
                result.Append(bookmark);
            }

            return result.ToString();
        }

        #endregion

        #region Encoding

        /// <summary>
        /// Prepares a string representation of a URL to always be in the right encoding
        /// across all URL controls
        /// </summary>
        /// <param name="url">a string representation of a URL or other text string that might be URL encoded</param>
        /// <returns>the url with every '+' replaced by an encoded space</returns>
        /// <remarks>IE/WebBrowser will decode '+' as ' ' when fetching URLs. To make the URL classes
        /// decode the same way, '+' is replaced by its percent encoded space.
        /// </remarks>
        public static string PrepareUrlString(string url)
        {
            if (ElredorString.HasValue(url))
            {
                // Only '+' is rewritten; for example "a+b" becomes "a%20b". Null and empty input
                // come back unchanged.
                return url.Replace("+", "%20");
            }
            return url;
        }

        #endregion

        /// <summary>
        /// Returns this ElredorAddress value as a string in the format of 'baseurl?arg1=value1&arg2=value2...
        /// </summary>
        /// <returns>A string representing this url</returns>
        public override string ToString()
        {
            return Format();
        }

        #region Properties

        /// <summary>
        /// Gets the Scheme of this url, for example http, ifsapf, file etc.
        /// </summary>
        public string Scheme
        {
            get
            {
                if (isEmpty)
                {
                    throw new UriFormatException("Url is empty, cannot get Scheme");
                }
                return uri.Scheme;
            }
        }

        /// <summary>
        /// Gets the LocalPath of this url.
        /// </summary>
        public string LocalPath
        {
            get
            {
                if (isEmpty)
                {
                    throw new UriFormatException("Url is empty, cannot get LocalPath");
                }
                return uri.LocalPath;
            }
        }

        /// <summary>
        /// Gets/Sets a tag that identifies this url request.
        /// Applications can store custom info in the tag to assist in sending/processing urls
        /// </summary>
        public object Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        #region BaseUrl

        /// <summary>
        /// Gets the base URL of this url
        /// </summary>
        /// <exception cref="UriFormatException">If this Url address is empty</exception>
        public string BaseUrl
        {
            get
            {
                if (isEmpty)
                {
                    throw new UriFormatException("Url is empty, cannot get BaseUrl");
                }
                return uri.GetLeftPart(UriPartial.Path);
            }
        }
        #endregion BaseUrl

        #region Bookmark
        /// <summary>
        /// The bookmark part of this URL, usually used for navigation within a webpage.
        /// </summary>
        /// <exception cref="UriFormatException">ElredorUrlAddress is empty</exception>
        public string Bookmark
        {
            get
            {
                if (isEmpty)
                {
                    throw new UriFormatException("Url is empty, cannot get Bookmark");
                }
                return this.bookmark;
            }
        }

        /// <summary>
        /// Indicates wheter this URL contains a bookmark
        /// </summary>
        public bool HasBookmark
        {
            // Unlike Bookmark, this does not throw on an empty address; it returns false.
            get { return !ElredorString.IsEmpty(bookmark); }
        } 
        #endregion

        /// <summary>
        /// Gets/Sets the collection of parameters
        /// </summary>
        public ElredorUrlParameterCollection Parameters
        {
            get
            {
                return this.urlParams;
            }
            // Replacing the collection bypasses the empty-address check that SetParameter
            // performs.
            set
            {
                this.urlParams = value;
            }
        }
        #endregion

        #region Statics

        /// <summary>
        /// ExplicitCapture makes the unnamed (?:...) groups non-capturing; only the three named
        /// groups are read.
        /// </summary>
        private static Regex regexParseUrl = new Regex(URL_PARSE_PATTERN, RegexOptions.ExplicitCapture);

        /// <summary>
        /// used for browsers and application forms
        /// </summary>
        /// <param name="activationUri"></param>
        /// <param name="internalUrlAddress"></param>
        /// <returns></returns>
        public static string GetExternalUrl(string activationUri, string internalUrlAddress)
        {
            if (string.IsNullOrEmpty(activationUri))
            {
                // The activation URI becomes the base of the result, so it has to be present; an
                // empty internal address just leaves the "url" parameter out.
                throw new ArgumentException("Cannot be null or empty", "activationUri");
            }
            //validate that its serverside and parameters are encoded
            ElredorUrlAddress resultUrlAdr = new ElredorUrlAddress(activationUri);
            if (!string.IsNullOrEmpty(internalUrlAddress))
            {
                // The internal address is stored as the "url" parameter and percent-encoded when
                // formatted, so its own '?', '&' and '#' do not split the outer URL.
                resultUrlAdr.SetParameter(ExternalUrlParamName, internalUrlAddress); // valid parameter encoding defined by resultUrlAdr
            }
            return resultUrlAdr.Format();
        }

        /// <summary>
        /// used for browsers and application forms
        /// </summary>
        /// <param name="activationUri"></param>
        /// <param name="internalUrlAddress"></param>
        /// <returns></returns>
        public static string GetExternalUrl(string activationUri, ElredorUrlAddress internalUrlAddress)
        {
            return GetExternalUrl(activationUri, internalUrlAddress.Format());
        }

        /// <summary>
        /// activationUri is not used; the inner address is read only from the "url" parameter of
        /// externalUrl.
        /// </summary>
        public static ElredorUrlAddress ParseExternalUrl(string activationUri, string externalUrl)
        {
            //validate that its serverside and parameters are encoded
            ElredorUrlAddress resultUrlAdr = new ElredorUrlAddress(externalUrl);

            // A missing "url" parameter gives an empty string, which yields an empty ElredorUrlAddress
            // rather than an exception.
            string extrnalUrlTemp = resultUrlAdr.GetParameter(ExternalUrlParamName, string.Empty);
            return new ElredorUrlAddress(extrnalUrlTemp);
        }
        #endregion
    }

    /// <summary>
    /// Class representing a single parameter of a url, as a name and a value.
    /// </summary>
    public class ElredorUrlParameter
    {
        /// <summary>
        /// Strings shorter than this go to Uri.EscapeDataString in one call; longer ones are split
        /// into chunks.
        /// </summary>
        private const int MaxLengthAllowed = 32765;

        private static void Validate(string parameterName)
        {
            if (ElredorString.IsEmpty(parameterName))
            {
                throw new ArgumentException("Empty or null parameter names are not allowed.");
            }
        }

        private string parameterName;
        private string parameterValue;

        #region constructors

        /// <summary>
        /// Creates a new ElredorUrlParameter
        /// </summary>
        /// <param name="parameterName">The name of this parameter</param>
        /// <param name="parameterValue">The value of this parameter</param>
        /// <exception cref="System.ArgumentException">If parameterName was invalid</exception>
        public ElredorUrlParameter(string parameterName, string parameterValue)
        {
            Validate(parameterName);
            this.ParameterName = parameterName;
            this.ParameterValue = parameterValue;
        }

        /// <summary>
        /// Creates a new ElredorUrlParameter, based on a string representation of a parameter
        /// like myname=myvalue
        /// </summary>
        /// <param name="formattedValue"></param>
        /// <exception cref="System.ArgumentException">If formattedValue was invalid</exception>
        public ElredorUrlParameter(string formattedValue)
        {
            Load(formattedValue);
        }


        /// <summary>
        /// Makes a copy of an instance of ElredorUrlParameter
        /// </summary>
        /// <param name="source"></param>
        public ElredorUrlParameter(ElredorUrlParameter source)
        {
            // Copies fields directly, skipping name validation, since the source already holds a
            // validated name.
            this.parameterName = source.parameterName;
            this.parameterValue = source.parameterValue;
        }

        #endregion

        /// <summary>
        /// Makes an exact copy of this Parameter
        /// </summary>
        /// <returns>A new instance of ElredorUrlParameter</returns>
        public ElredorUrlParameter Clone()
        {
            return new ElredorUrlParameter(this);
        }


        /// <summary>
        /// Gets/Sets the parameter name
        /// </summary>
        /// <exception cref="System.ArgumentException">If set value was invalid</exception>
        public string ParameterName
        {
            get
            {
                return this.parameterName;
            }
            set
            {
                Validate(value);
                this.parameterName = value;
            }
        }

        /// <summary>
        /// Gets/Sets the parameter value
        /// </summary>
        public string ParameterValue
        {
            get
            {
                return this.parameterValue;
            }
            set
            {
                this.parameterValue = value;
            }
        }

        /// <summary>
        /// Formats the parameter name and value according to System.Uri specs.
        /// 
        /// Note: Should only be called from ElredorUrlAddress
        /// </summary>
        /// <returns></returns>
        internal string Format()
        {
            // A null value is written as the bare name ("flag"), an empty value as "flag=", so
            // both forms round-trip through Load.
            if (parameterValue == null)
            {
                return parameterName;
            }
            else
            {
                return parameterName + (parameterValue.Length == 0 ? "=" : ("=" + UrlEncode(parameterValue)));
            }
        }

        /// <summary>
        /// Loads a url-escaped value in the form parametername=value, for example "a=b";
        /// 
        /// Note: Only called from ElredorParameterCollection.
        /// </summary>
        /// <param name="formattedValue"></param>
        internal void Load(string formattedValue)
        {
            int i = formattedValue.IndexOf("=");
            if (i == -1)
            {
                // No '=' means a bare name whose value is null, not empty.
                this.parameterName = formattedValue;
                this.parameterValue = null;
                return;
            }
            // i == 0 means the text starts with '=' and has no name, which is rejected below.
            if (i > 0)
            {
                parameterName = formattedValue.Substring(0, i);
                // Splits at the first '=' only, so "a=b=c" gives name "a" and value "b=c".
                parameterValue = UrlDecode(formattedValue.Substring(i + 1));
                return;
            }

            //If we get here, the value must have been invalid.
            throw new ArgumentException("Url parameter " + formattedValue + " is not valid");
        }

        /// <summary>
        /// URL encodes a string, chunking if necessary to ensure that the string is not too large for Uri.EscapeDataString
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string UrlEncode(string value)
        {
            if (value.Length < MaxLengthAllowed)
            {
                return Uri.EscapeDataString(value);
            }
            else
            {
                // Chunking is safe because escaping works character by character; e.g. 33000 chars
                // give 16 full chunks of 2000 and a final chunk of 1000.
                const int CHUNK_SIZE = 2000;
                StringBuilder result = new StringBuilder();
                int chunkCount = value.Length / CHUNK_SIZE;

                for (int i = 0; i <= chunkCount; i++)
                {
                    if (i < chunkCount)
                    {
                        result.Append(Uri.EscapeDataString(value.Substring(CHUNK_SIZE * i, CHUNK_SIZE)));
                    }
                    else
                    {
                        // When the length is an exact multiple of 2000 this last chunk is empty
                        // and adds nothing.
                        result.Append(Uri.EscapeDataString(value.Substring(CHUNK_SIZE * i)));
                    }
                }
                return result.ToString();
            }
        }

        /// <summary>
        /// URL decodes an URL encoded string
        /// </summary>
        /// <param name="encodedString"></param>
        /// <returns></returns>
        public static string UrlDecode(string encodedString)
        {
            try
            {
                return Uri.UnescapeDataString(encodedString);
            }
            catch (UriFormatException)
            {
                // Text that cannot be unescaped is kept as given instead of failing the whole URL
                // parse.
                return encodedString;
            }
        }

        /// <summary>
        /// Returns a string representation of this ElredorUrlParameter
        /// 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Format();
        }
    }
}
