using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
  /// <summary>
  /// Manages drafts of documents.
  /// </summary>
  public interface IDraftManagerService
  {
    /// <summary>
    /// Saves the current draft.
    /// </summary>
    /// <returns></returns>
    bool SaveDraft();

    /// <summary>
    /// Creates a new document from a draft.
    /// </summary>
    /// <param name="entity"></param>
    void NewFromDraft(string entity);

    /// <summary>
    /// Reads a draft into a table.
    /// </summary>
    /// <param name="draftId"></param>
    /// <param name="table"></param>
    void GetDraft(string draftId, ElredorDataTable table);

    /// <summary>
    /// Reads a draft into a row.
    /// </summary>
    /// <param name="draftId"></param>
    /// <param name="dataRow"></param>
    /// <returns></returns>
    ElredorDataRow GetDraft(string draftId, ElredorDataRow dataRow);

    /// <summary>
    /// Loads the drafts of the user for an entity.
    /// </summary>
    /// <param name="entity"></param>
    void LoadMyDrafts(string entity);

    /// <summary>
    /// Called when a document made from a draft is saved.
    /// </summary>
    /// <param name="draftId"></param>
    void OnDocumentSave(string draftId);

    /// <summary>
    /// Updates the drafts of the user after a draft has been removed.
    /// </summary>
    /// <param name="removedDraftId"></param>
    void UpdateMyDraftsAfterDraftRemove(string removedDraftId);
  }
}
