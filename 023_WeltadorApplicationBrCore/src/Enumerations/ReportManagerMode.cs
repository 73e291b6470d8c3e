/*
 * Bulk report manager action: save and republish, or download and validate.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum ReportManagerMode
    {
        BulkSaveRepublish,
        BulkDownloadValidate
    }
}
