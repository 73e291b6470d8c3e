using System.Collections;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    /// <summary>
    /// WritebackDisplay Container.
    /// </summary>
    public class WritebackDisplayItem : DisplayItem
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="segments">Segments</param>
        /// <param name="visible">Visible</param>
        public WritebackDisplayItem(ArrayList segments, bool visible): base (segments, visible) { }
        #endregion
    }
}
