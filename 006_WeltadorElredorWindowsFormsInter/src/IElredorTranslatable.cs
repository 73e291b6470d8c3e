/*
 * Contract for objects that accept a translated string, plus the name forms a translated term can
 * take.
 */
namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   public interface IElredorTranslatable
   {
      TermDisplayNameTypeEnum DisplayNameType { get; set; }

      void Translate(string translation);
   }

   public enum TermDisplayNameTypeEnum
   {
      Genitive,
      Abbreviation,
      FullName,
      Mnemonic,
      Pluralism,
      ShortName
   };
}
