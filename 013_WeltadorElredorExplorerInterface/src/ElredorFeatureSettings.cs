using Weltador.Elredor.Data.Typed;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class ElredorFeatureSettings
    {
        private bool useTemplates;
        private bool useDrafts;

        /// <summary>
        /// Gets or sets a boolean value specifing if Todo Template should be used.
        /// </summary>
        public bool UseTemplates
        {
            get { return useTemplates; }
            set { useTemplates = value; }
        }

        /// <summary>
        /// Gets or sets a boolean value specifing if drafts are supported or not.
        /// </summary>
        public bool UseDrafts
        {
            get { return useDrafts; }
            set { useDrafts = value; }
        }

        public ElredorFeatureSettings()
        {
            // Both features are on by default.
            this.useDrafts = true;
            this.useTemplates = true;
        }

        /// <summary>
        /// Returns a ElredorFeatureSettings instance with all the features used.
        /// </summary>
        public static ElredorFeatureSettings Default
        {
            get
            {
                // Each read builds a new instance, so changing the returned object does not affect
                // later reads. The explicit sets repeat the constructor defaults.
                ElredorFeatureSettings settings = new ElredorFeatureSettings();
                settings.UseTemplates = true;
                settings.UseDrafts = true;
                return settings;
            }
        }
    }
}
