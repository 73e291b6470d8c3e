/*
 * Internal contract for types that write themselves to an XmlTextWriter.
 */
using System.Xml;
using Weltador.Elredor.Data;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Explorer.Interfaces
{
   internal interface IElredorSerializable
   {
      void Serialize(XmlTextWriter writer);
   }
}
