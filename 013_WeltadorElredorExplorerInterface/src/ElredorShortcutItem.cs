using System;
using System.Drawing;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Base of a shortcut bar item. Subclasses carry out moves and updates; this class holds the
    /// displayed state.
    /// </summary>
    public abstract class ElredorShortcutItem
    {
        #region Fields
        private string key;
        private string imageResource;
        private bool useNavigatorNodeTranslation;
        /// <summary>
        /// Color.Empty means no custom color has been assigned.
        /// </summary>
        private Color coloring = Color.Empty;
        private int ordinal;
        private string displayName;
        private string url;
        private bool hidden;
        private bool useTranslatedText;
        private string translatedText;
        private ElredorNavigatorEntryType type;
        #endregion



        /// <summary>
        /// Moves this item to the specified index
        /// </summary>
        /// <param name="newIndex">the new index</param>
        public abstract void Move(int newIndex, int oldIndex);


        public abstract void Update(string displayName, string imageResource, string url);

        public abstract void Update(string displayName, string imageResource, System.Drawing.Color color, string url);

        /// <summary>
        /// Key
        /// </summary>
        public string Key
        {
            get { return key; }
            protected set { key = value; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string DisplayName
        {
            get 
            {
                // The translation is shown only when UseTranslatedText is set and the translated
                // text is non-empty; otherwise the stored display name is shown.
                if (!this.UseTranslatedText || string.IsNullOrEmpty(this.translatedText))
                    return displayName;
                else
                    return translatedText;
            }
            protected set { displayName = value; }
        }
        
        /// <summary>
        /// Url
        /// </summary>
        public string Url
        {
            get { return url; }
            protected set { url = value; }
        }

        /// <summary>
        /// Image resource
        /// </summary>
        public string ImageResource
        {
            get { return imageResource; }
            protected set { imageResource = value; }
        }

        /// <summary>
        /// Coloring
        /// </summary>
        public Color Coloring
        {
            get { return coloring; }
            protected set { coloring = value; }
        }

        public bool UseNavigatorNodeTranslation
        {
            get { return useNavigatorNodeTranslation; }
            protected set { useNavigatorNodeTranslation = value; }
        }

        /// <summary>
        /// Ordinal - the position, 0-based, of the shortcut
        /// </summary>
        public int Ordinal
        {
            get { return ordinal; }
            set { ordinal = value; }
        }

        /// <summary>
        /// COnstains the value of the dictionary item attribute HIDDEN.
        /// </summary>
        public bool Hidden
        {
            get { return hidden; }
            protected set { hidden = value; }
        }

        /// <summary>
        /// Property used to determine if we should use the translated text or the displayname
        /// Used for form names
        /// </summary>
        public bool UseTranslatedText
        {
            get { return useTranslatedText; }
            set { useTranslatedText = value; }
        }

        public string TranslatedText
        {
            get { return translatedText; }
            set { translatedText = value; }
        }

        public ElredorNavigatorEntryType Type
        {
            get { return type; }
            protected set { type = value;}
        }

        protected ElredorShortcutItem()
        {
        }
    }

}
