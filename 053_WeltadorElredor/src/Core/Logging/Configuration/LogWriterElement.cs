/*
 * Defines the configuration schema for the ElredorLogging section. The section exposes an
 * ElredorLogWriters collection whose elements each carry Param, Typename and Assemblyname
 * attributes, all required, and each is read and written through the ConfigurationElement indexer.
 */
using System.Configuration;


namespace Weltador.Elredor.Core.Logging.Configuration
{
  public class LogWriterElement : ConfigurationElement
  {
    [ConfigurationProperty("Param",
      DefaultValue = "", IsKey = true, IsRequired = true)]
    public string Param
    {
      get
      {
        return ((string)(base["Param"]));
      }
      set
      {
        base["Param"] = value;
      }
    }

    /// <summary>
    /// The config file must use the attribute names given here, not the property names; for
    /// example, it must use Typename rather than TypeName.
    /// </summary>
    [ConfigurationProperty("Typename",
      DefaultValue = "", IsKey = true, IsRequired = true)]
    public string TypeName
    {
      get
      {
        return ((string)(base["Typename"]));
      }
      set
      {
        base["Typename"] = value;
      }
    }

    [ConfigurationProperty("Assemblyname",
      DefaultValue = "", IsKey = false, IsRequired = true)]
    public string AssemblyName
    {
      get
      {
        return ((string)(base["Assemblyname"]));
      }
      set
      {
        base["Assemblyname"] = value;
      }
    }
  }

  public class ElredorLogWriterConfigSection : System.Configuration.ConfigurationSection
  {
    public const string SectionName = "ElredorLogging";

    [ConfigurationProperty("ElredorLogWriters")]
    public ElredorLogWriterCollection LogWriters
    {
      get
      {
        return (ElredorLogWriterCollection)base["ElredorLogWriters"];
      }
    }
  }
}
