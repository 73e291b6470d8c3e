namespace Weltador.Elredor.Feature
{
    using System.ComponentModel;
    using Weltador.Elredor.Data;

    /// <summary>
    /// Interface for a feature that shows a document (or a set of documents) connected to a parent record or query.
    /// </summary>
    public interface IElredorDocumentContainer : IElredorDataFeature, IElredorFeature
    {
        /// <summary>
        /// Key of the document that is shown, next to the Document row itself.
        /// </summary>
        string DocumentKey { get; }
        ElredorDataRow Document { get; }

        /// <summary>
        /// Hidden from the designer and from IntelliSense; it finishes any edits still open on the
        /// document.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void EndAllCurrentEdits();
        bool CurrentStateAllowsObjCon();
        bool StickyNotesEnabled { get; }
    }
}
