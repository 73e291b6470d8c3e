/*
 * Says whether a structure repeater filter includes or excludes its selection.
 */
namespace Weltador.Application.Br.Core.Enumerations
{
    public enum StructRepeaterFilterMethod
    {
        Include,
        Exclude,
        Na
    }
}
