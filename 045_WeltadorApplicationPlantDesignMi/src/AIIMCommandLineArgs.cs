namespace Weltador.Application.PlantDesign.Migration.Manager
{
    /// <summary>
    /// The values of a command-line start (username=…;password=…;host=…;job=…;task=…) as Main splits them.
    /// </summary>
    public class AIIMCommandLineArgs
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Host { get; set; }
        public string Job { get; set; }
        public string Task { get; set; }
    }
}
