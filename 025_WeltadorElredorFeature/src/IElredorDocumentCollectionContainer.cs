/*
 * Declares the contract for a feature that holds a collection of document rows and inherits the
 * data-feature and general feature contracts. It exposes the whole set, the selection and
 * printing, and raises OutputChannelsStateChanged when output channels change.
 */
namespace Weltador.Elredor.Feature
{
    using System.Collections;
    using System.Windows.Forms;
    using Weltador.Elredor.AccessProvider;
    using Weltador.Elredor.Data;
    using Weltador.Elredor.Explorer.Interfaces;

    public interface IElredorDocumentCollectionContainer : IElredorDataFeature, IElredorFeature
    {
        bool CurrentStateAllowsObjCon();
        void InitializeOutputChannels();
        void QuickPrintExecute(bool selectedRowsOnly, bool includeConditionalFormatting);
        bool QuickPrintInquire();
        bool ConditionalFormattingInquire();

        /// <summary>
        /// Returns the current output channel's rows and passes formatting back through the out
        /// Hashtable; split rows are included unless false is passed.
        /// </summary>
        ElredorDataRowCollection CurrentOutputChannel(bool selectedRows, out Hashtable format, bool includeSplitRows = true);


        ElredorDataRowCollection Documents { get; }
        ElredorDataRowCollection SelectedDocuments { get; }
        ElredorDataRow FirstSelectedDocument { get; }
        ElredorDataRow Document { get; }
        bool StickyNotesEnabled { get; }

        event OutputChannelStateChangedHandler OutputChannelsStateChanged;
    }
}
