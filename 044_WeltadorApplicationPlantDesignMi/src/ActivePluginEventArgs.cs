/*
 * Holds a plugin type together with a flag saying whether that plugin is active, both exposed
 * read-only.
 */
namespace Weltador.Application.PlantDesign.Migration
{
    public class ActivePluginEventArgs
    {
        private ActivePluginType activePluginType;
        private bool isActive;

        public ActivePluginType ActivePluginType
        {
            get { return activePluginType; }
        }

        public bool IsActive
        {
            get { return isActive; }
        }

        /// <summary>
        /// This constructor is the only place either field is set, so both values stay fixed
        /// afterwards.
        /// </summary>
        public ActivePluginEventArgs(ActivePluginType activePluginType, bool isActive)
        {
            this.activePluginType = activePluginType;
            this.isActive = isActive;
        }
    }
}
