/*
 * Declares the server operations the core calls: looking up a LovProperty by dimension item id,
 * loading a template as a Dsrd, reading global parameter and context substitution values, and
 * saving or cloning structure requests.
 */
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DataStructures;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.StructureRepeaters;
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.Interfaces
{
   public interface IServerAccessor
   {
      LovProperty GetLovProperty(string dimensionItemId);
      Dsrd LoadTemplateNew(string templateId, TemplateParamInput param);
      void ExecuteTemplateAsXmlAsyncNew();
      string GetGlobalParameterValue(GlobalParameter parameter);
      string GetContextSubstitutionVariableValue(string name);
      void SaveStructureRequestsToDatabase(Dictionary<string, StructureRequest> structureRequests);
      StructureRequest CloneXlrStructRequest(StructureRequest sourceRequest);
   }
}
