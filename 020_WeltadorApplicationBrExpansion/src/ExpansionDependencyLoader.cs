/*
 * Sets up this layer's dependencies by passing the call straight to
 * GenerationDependencyLoader.Init.
 */
using Weltador.Application.Br.Generation;

namespace Weltador.Application.Br.Expansion
{
   public class ExpansionDependencyLoader
   {
      public static void Init()
      {
         GenerationDependencyLoader.Init();
      }
   }
}
