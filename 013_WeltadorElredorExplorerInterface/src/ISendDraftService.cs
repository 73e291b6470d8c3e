/*
 * Four SendDraft overloads, one for each pairing of a single receiver string or a receivers table
 * with a document given as a whole table or one row.
 */
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public interface ISendDraftService
   {
      /// <summary>
      /// Title, message, URL and entity are the same in every overload.
      /// </summary>
      void SendDraft(String receiver, String title, String message, ElredorUrlAddress url, string entity, ElredorDataTable document);
      void SendDraft(ElredorDataTable receivers, String title, String message, ElredorUrlAddress url, string entity, ElredorDataTable document);
      void SendDraft(String receiver, String title, String message, ElredorUrlAddress url, string entity, ElredorDataRow document);
      void SendDraft(ElredorDataTable receivers, String title, String message, ElredorUrlAddress url, string entity, ElredorDataRow document);
   }
}
