/*
 * Lock state for a document survey. The attributes supply names and display values only for the
 * first two members; __na has neither.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.DocumentManagement
{
  [ElredorEnumDisplayValuesAttribute("Unlocked","Locked")] [ElredorEnumNamesAttribute("UNLOCKED", "LOCKED")]
public enum LockDocumentSurveyEnumeration { UNLOCKED,LOCKED,__na }
}
