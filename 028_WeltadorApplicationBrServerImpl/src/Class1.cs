/*
 * Declares an empty public class that has no members or behavior.
 */
namespace weltador.application.br.server.impl
{
   public class Class1
   {
   }
}
