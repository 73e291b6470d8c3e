/*
 * Internal contract with a single member, AccessCheck, which takes nothing and returns nothing.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Interactive;
using Weltador.Elredor.Feature;
namespace Weltador.Application.ManageExcelReport
{
    internal interface IManageXlrReport
    {
        void AccessCheck();
    }
}
