using System;
using System.Security.Permissions;
using Weltador.Elredor.Core.Properties;
using System.Runtime.Serialization;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace Weltador.Elredor
{
   /// <summary>
   /// The exception that is thrown to indicate a server failure.
   /// </summary>
   [global::System.Serializable]
   public class ElredorServerFaultException : ElredorSystemException
   {
      string serverStackTrace;

      /// <summary>
      /// Initializes a new instance of the <see cref="ElredorServerFaultException"/> class.
      /// </summary> 
      public ElredorServerFaultException()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ElredorServerFaultException"/> class with a specified error 
      /// message. 
      /// </summary> 
      /// 
      /// <param name="message"> 
      /// The message that describes the error. 
      /// </param> 
      public ElredorServerFaultException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ElredorServerFaultException"/> class with a specified error 
      /// message. 
      /// </summary> 
      /// 
      /// <param name="message"> 
      /// The message that describes the error. 
      /// </param> 
      public ElredorServerFaultException(string message, string serverStackTrace)
         : base(message)
      {
         this.serverStackTrace = serverStackTrace;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ElredorServerFaultException"/> class with serialized data.
      /// </summary>
      /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
      /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
      /// <exception cref="T:System.ArgumentNullException">
      ///   <paramref name="info"/> is null.</exception>
      ///   
      protected ElredorServerFaultException(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
         if (info == null)
         {
            throw new ArgumentNullException("info");
         }

         // The key must match the one written in GetObjectData. A stream without it makes GetValue
         // throw SerializationException.
         serverStackTrace = (string)info.GetValue("serverStackTrace", typeof(string));
      }
      /// <summary>
      /// Created once per instance and never replaced, so Details is never null. Details is not
      /// written in GetObjectData, so after deserialization it is a fresh, empty object.
      /// </summary>
      ExceptionDetails details = new ExceptionDetails();
      /// <summary>
      /// Returns the <see cref="T:ExceptionDetails"/> object with key-value pairs mapping for the particular server exception.
      /// </summary>
      public ExceptionDetails Details
      {
         get
         {
            return details;
         }
      }
      /// <summary>
      /// Gets the server stack trace.
      /// </summary>
      public string ServerStackTrace
      {
         get { return serverStackTrace; }
      }

      #region Private
      protected override string Caption
      {
         get { return CaptionFromType(Resources.ServerFault); }
      }

      #region Public Class ExceptionDetails. Holds the key names and values extracted from the server exception
      public class ExceptionDetails
      {
         private IDictionary<string, string> keys;
         private IDictionary<string, string> keysTralations;

         internal ExceptionDetails()
         {
            ;
         }
         public IDictionary<string, string> Keys
         {
            get { return keys; }
            set 
            {
               keys = value; 
               // Assigning a new key set drops any translations, because they were keyed to the
               // old names.
               keysTralations = null;
            }
         }

         public void AddKeyTranslation(string keyName, string keyTranslation)
         {
            // Null or empty translations are ignored, so those keys keep the bracketed raw name.
            if (string.IsNullOrEmpty(keyTranslation))
               return;
            
            if (keysTralations == null)
               keysTralations = new Dictionary<string, string>();

            // The first translation for a key wins; later ones are ignored, not overwritten.
            if (!(keysTralations.ContainsKey(keyName)))
               keysTralations.Add(keyName, keyTranslation);
         }

         //Conatian the formatted list of keys as it is recieved from the server -> [Keyname1]: [Translation1], [Keyname2]: [Translation2], ....
         public string FormattedKeys { get; set; }

         /// <summary>
         /// Format the server exception key names and values to show with message box
         /// </summary>
         public string FormatKeyList()
         {
            if (Keys == null)
            {
               return string.Empty;
            } 
            else
            {
               // Runs before formatting so that translations taken from FormattedKeys are in
               // place. Translations already added are kept because the earlier ones win.
               ApplyServerFormattedKeyList();

               string keyDisplayName;
               StringBuilder stringBuilder = new StringBuilder(Resources.MessageDetails);
               foreach (KeyValuePair<string, string> keyValuePair in Keys)
               {
                  if (keysTralations != null && (keysTralations.ContainsKey(keyValuePair.Key)))
                  {
                     keyDisplayName = keysTralations[keyValuePair.Key];
                  } 
                  else
                  {
                     // A key with no translation is shown bracketed, for example "[ORDER_NO]".
                     keyDisplayName = string.Format("[{0}]", keyValuePair.Key);
                  }

                  // Each pair starts on a new line after the MessageDetails header, for example
                  // "\r\nOrder = 42".
                  stringBuilder.Append(string.Format("{2}{0} = {1}", keyDisplayName, keyValuePair.Value, Environment.NewLine));
               }

               return stringBuilder.ToString();
            }
         }

         private void ApplyServerFormattedKeyList()
         {
            if (string.IsNullOrEmpty(FormattedKeys))
               return;

            int i = 0;
            string key;
            int keyEnd;
            // Matches pieces to Keys by position only, so this relies on Keys enumerating in the
            // same order the server listed them. A comma inside a translation would shift every
            // later pair.
            string[] keysFromServer = FormattedKeys.Split(',');
            foreach (string k in Keys.Keys)
            {
               // Keys left over after the server list runs out keep their bracketed names.
               if (keysFromServer.Length <= i)
                  break;
               
               // The text before the first colon becomes the translation. For example, " Order No:
               // 42" gives "Order No" for the key in the same position. A piece with no colon is
               // skipped but still uses up its position.
               keyEnd = keysFromServer[i].IndexOf(':');
               if (keyEnd >= 0)
               {
                  key = keysFromServer[i].Substring(0, keyEnd).Trim();
                  AddKeyTranslation(k, key);
               }

               i++;
            }
         }
      }
      #endregion
      #endregion

      #region Overrides

      /// <summary>
      /// Creates and returns a string representation of the current exception.
      /// </summary>
      /// <returns>
      /// A string representation of the current exception.
      /// </returns>
      /// <PermissionSet>
      /// 	<IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" PathDiscovery="*AllFiles*"/>
      /// </PermissionSet>
      public override string ToString()
      {
         // Message, server trace and local trace are separated by blank lines; a null server trace
         // shows as an empty section.
         return Message + "\n\n"
            + serverStackTrace + "\n\n"
            + StackTrace;
      }

      /// <summary>
      /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with information about the exception.
      /// </summary>
      /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
      /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
      /// <exception cref="T:System.ArgumentNullException">
      ///   <paramref name="info"/> is null.</exception>
      /// <PermissionSet>
      ///   <IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" PathDiscovery="*AllFiles*" />
      ///   <IPermission class="System.Security.Permissions.SecurityPermission, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Flags="SerializationFormatter" />
      /// </PermissionSet>
      [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         if (info == null)
         {
            throw new ArgumentNullException("info");
         }

         // Saved under the same key the deserialization constructor reads.
         info.AddValue("serverStackTrace", serverStackTrace);

         base.GetObjectData(info, context);
      }
      #endregion
   }
}
