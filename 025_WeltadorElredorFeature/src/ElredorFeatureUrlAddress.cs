using Weltador.Elredor.Core;

namespace Weltador.Elredor.Feature
{
   public class ElredorFeatureUrlAddress : ElredorUrlAddress
   {
      private string controlName;
      private string assemblyName;
      private string fullTypeName;

      private static string SetDefaultProtocol(string s)
      {
         if (s.StartsWith("www."))
            return System.Uri.UriSchemeHttp + System.Uri.SchemeDelimiter + s;
         else
            return s;
      }

      /// <summary>
      /// A local path "A.B.Ctrl" gives ControlName "Ctrl", AssemblyName "A.B.dll" and FullTypeName
      /// "A.B.Ctrl". With "A.B..N.Ctrl", the last ".." splits it into "N.Ctrl", "A.B.dll" and
      /// "A.B.N.Ctrl".
      /// </summary>
      public ElredorFeatureUrlAddress(ElredorUrlAddress url) : base(ElredorFeatureUrlAddress.SetDefaultProtocol(url.Format()))
      {
         // Get name of Control
         controlName = LocalPath.TrimEnd('.');
         int len;
         len = LocalPath.LastIndexOf("..");
         // A separator at index 0 is ignored, so a path that starts with "." or ".." falls through
         // to the next case or the default.
         if (len > 0)
         {
            controlName = LocalPath.Substring(len + 2);

            assemblyName =
               LocalPath.Substring(0, len) +
               ".dll";
            fullTypeName =
               LocalPath.Substring(0, len + 1) +
               controlName;
         }
         else
         {
            len = LocalPath.LastIndexOf('.');
            if (len > 0)
            {
               controlName = LocalPath.Substring(len + 1);
               assemblyName =
                  LocalPath.Substring(0, len) +
                  ".dll";
               fullTypeName =
                  LocalPath.Substring(0, len + 1) +
                  controlName;
            }
         }
      }

      /// <summary>
      /// Return name of user control, the name is
      /// retreived from url with format:
      /// name://host:port/controlname
      /// </summary>
      public string ControlName
      {
         get
         {
            return controlName;
         }
      }

      /// <summary>
      /// Return fully qualified name of Type, the name is
      /// retreived from url with format:
      /// name:/assembly.controlname
      /// </summary>
      public string FullTypeName
      {
         get
         {
            return fullTypeName;
         }
      }

      /// <summary>
      /// Return assembly filename, the name is
      /// retreived from url with format:
      /// name:/assembly.controlname
      /// </summary>
      public string AssemblyName
      {
         get
         {
            return assemblyName;
         }
      }

      public bool IsIfswinBlank
      {
         get
         {
            return BaseUrl.ToLower().Equals("ifswin:blank");
         }
      }
   }
}
