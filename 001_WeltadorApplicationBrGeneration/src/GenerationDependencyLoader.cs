/*
 * Declares a static Init method whose body is empty, so calling it has no effect.
 */
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core;

namespace Weltador.Application.Br.Generation
{
   public class GenerationDependencyLoader
   {
      public static void Init()
      {
      }
   }
}
