namespace Weltador.Elredor.Data.Typed
{
   /// <summary>Handles the translation of enumeration member values from their database representation.</summary>
   public delegate void ElredorEnumTranslateEventHandler( object sender, ElredorEnumTranslateEventArgs e );
}
