/*
 * Ranks the severity of validation messages, from Error down to Information.
 */
namespace Weltador.Application.PlantDesign.Schema
{
    public enum ValidationMessageLevel
    {
        Error,
        Warning,
        Information
    }
}
