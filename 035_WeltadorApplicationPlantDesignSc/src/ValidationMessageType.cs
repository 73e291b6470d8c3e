/*
 * Separates format validation messages from data validation messages.
 */
namespace Weltador.Application.PlantDesign.Schema
{
    public enum ValidationMessageType
    {
        Format,
        Data
    }
}
