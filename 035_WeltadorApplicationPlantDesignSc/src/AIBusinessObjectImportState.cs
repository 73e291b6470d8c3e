/*
 * Lists the states an imported business object can report. The enum only holds values, and this
 * code gives them no meaning or ordering.
 */
namespace Weltador.Application.PlantDesign.Schema
{
    public enum AIBusinessObjectImportState
    {
        /// <summary>
        /// With no explicit values, members are numbered in declaration order starting with Pending
        /// as 0, so inserting or reordering members changes any stored numbers.
        /// </summary>
        Pending,
        Imported,
        NotImported,
        AIImportError,
        AIImportSuccessfully,
        Aborted,
        Accepted,
        Added,
        AlreadyExist,
        Changed,
        Completed,
        Conflicted,
        Created,
        Error,
        Exported,
        Failed,
        /// <summary>
        /// C# names are case-sensitive, so IMPORTED and Imported, and error and Error, are separate
        /// values.
        /// </summary>
        IMPORTED,
        INSERTED,
        Ignore,
        Ignored,
        ImportedDidNotChange,
        ImportedWithWarning,
        Invalid,
        Modified,
        New,
        NoChanges,
        NoImport,
        Ok,
        Omitted,
        Overridden,
        RejectedWithError,
        Replaced,
        Success,
        Successed,
        ToImport,
        UPDATED,
        Unchanged,
        Update,
        Updated,
        Valid,
        ValidationFailed,
        error,
        normal
    }
}
