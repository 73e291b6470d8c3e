using Weltador.Application.Br.Core.DesignModel;
using ExcelReporter = Weltador.Application.ExcelReporter;
using Weltador.Application.Br.Rendering;
namespace Weltador.Application.ExcelReporter
{
   /// <summary>
   /// Class <b>NameManager</b> contains methods to generate all kinds of unique element names in the current scope.
   /// </summary>
   public class NameManager : Weltador.Application.Br.Core.DesignModel.NameManager
   {
      /// <summary>
      /// Adds nothing; all unique name generation comes from the base NameManager.
      /// </summary>
      public NameManager()
         : base()
      {
      }
   }
}
