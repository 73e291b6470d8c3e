/*
 * Builds and reads back a server call that runs the New, Modify or Remove base method of a package
 * for one record. Both argument constructors and COMInitialize turn the package and method names
 * into "&AO.<package>.<method>", add the action as a quoted last argument, and bind INFO_, OBJID,
 * OBJVERSION and, except for Remove, ATTR. The record's values come from associatedRecord. After
 * execution, New and Modify parse the returned ATTR text back into that same record. A Do call
 * then clears its dirty state.
 */
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using System;

namespace Weltador.Elredor.AccessProvider.PLSQL
{
   public class ElredorPLSQLBaseMethodCommand:ElredorPLSQLCommand
   {      
      /// <summary>
      /// Picks which builder runs and whether ATTR is read back. A value other than New, Modify or
      /// Remove matches no case, so no command text or bind variables are set.
      /// </summary>
      public ElredorBaseMethodType    baseMethodType;
      /// <summary>
      /// Becomes the literal 'PREPARE', 'CHECK' or 'DO' at the end of the call; only Do leads to
      /// ClearDirty after execution.
      /// </summary>
      public ElredorBaseMethodAction  action;
      /// <summary>
      /// Supplies OBJID and OBJVERSION for binding and the text packed into ATTR, and receives the
      /// parsed ATTR values after the call.
      /// </summary>
      public ElredorDataRow           associatedRecord;

      /// <summary>
      /// Leaves every field at its default, so baseMethodType, action and associatedRecord must be
      /// set before COMInitialize. The builders index associatedRecord and would fail on null.
      /// </summary>
      public ElredorPLSQLBaseMethodCommand()
      { 
      }

      public ElredorPLSQLBaseMethodCommand( ElredorActivityContext activityContext, ElredorBaseMethodType baseMethodType, string packageName, string methodName, ElredorDataRow record, ElredorBaseMethodAction action ): base(activityContext)
      {
         Initialize(  baseMethodType,  packageName,  methodName,  record,  action );
      }

      public ElredorPLSQLBaseMethodCommand( ElredorConnection connection, ElredorBaseMethodType baseMethodType, string packageName, string methodName, ElredorDataRow record, ElredorBaseMethodAction action ): base(connection)
      {
         Initialize(  baseMethodType, packageName, methodName,  record,  action );
      }

      private void Initialize(  ElredorBaseMethodType baseMethodType, string packageName, string methodName, ElredorDataRow record, ElredorBaseMethodAction action )
      {
         this.baseMethodType=baseMethodType;
         this.action=action;
         associatedRecord=record;

         // Adds the prefix only when missing, so "ORDER_API" becomes "&AO.ORDER_API" and an
         // already prefixed name is not doubled. A null packageName fails here.
         if (!packageName.StartsWith( "&AO." ))
            packageName="&AO."+packageName;

         switch (baseMethodType) 
         {
            case ElredorBaseMethodType.New:
               // A null method name falls back to the standard one, e.g. package "ORDER_API" with
               // New gives "&AO.ORDER_API.New__".
               if (methodName==null)
                  methodName="New__";
               CreateNewCommand( packageName+"."+methodName, action );
               break;
            case ElredorBaseMethodType.Modify:
               if (methodName==null)
                  methodName="Modify__";
               CreateModifyCommand( packageName+"."+methodName, action );
               break;
            case ElredorBaseMethodType.Remove:
               if (methodName==null)
                  methodName="Remove__";
               CreateRemoveCommand( packageName+"."+methodName, action );
               break;
         }

      }
      /// <summary>
      /// Repeats Initialize's naming and dispatch but takes baseMethodType and action from the
      /// fields, for commands made with the parameterless constructor.
      /// </summary>
      public void COMInitialize( string packageName, string methodName)
      {
         if (!packageName.StartsWith("&AO.")) packageName = "&AO." + packageName;
         switch (baseMethodType)
         {
            case ElredorBaseMethodType.New:
               if (methodName == null)
                  methodName = "New__";
               CreateNewCommand(packageName + "." + methodName, action);
               break;
            case ElredorBaseMethodType.Modify:
               if (methodName == null)
                  methodName = "Modify__";
               CreateModifyCommand(packageName + "." + methodName, action);
               break;
            case ElredorBaseMethodType.Remove:
               if (methodName == null)
                  methodName = "Remove__";
               CreateRemoveCommand(packageName + "." + methodName, action);
               break;
         }
      }

      private void CreateNewCommand( string methodName, ElredorBaseMethodAction action )
      {
         // New is the only base method that accepts Prepare; the other two allow just Check and
         // Do.
         switch (action)
         {
            case ElredorBaseMethodAction.Prepare:
               this.CommandText = methodName+"(:INFO_, :OBJID, :OBJVERSION, :ATTR, 'PREPARE')";
               break;
            case ElredorBaseMethodAction.Check:
               this.CommandText = methodName+"(:INFO_, :OBJID, :OBJVERSION, :ATTR, 'CHECK')";
               break;
            case ElredorBaseMethodAction.Do:
               this.CommandText = methodName+"(:INFO_, :OBJID, :OBJVERSION, :ATTR, 'DO')";
               break;
            default:
               throw new ArgumentException("Invalid base method action for New base method. Only actions 'Prepare', 'Check' and 'Do' are allowed", "action");
         }
         // INFO_ starts as an empty text attribute and is only read back. OBJID and OBJVERSION are
         // Out-only for New, so the record's current values are not sent to the server.
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.Out, "INFO_", new ElredorTextAttribute( ) ) );
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.Out, "OBJID", associatedRecord["OBJID"] ) );
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.Out, "OBJVERSION", associatedRecord["OBJVERSION"] ) );
         // ATTR carries the record serialized by ElredorAttributeString and is parsed back in
         // ProcessCommandRecord.
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.InOut, "ATTR", new ElredorTextAttribute( new ElredorAttributeString( associatedRecord ).ToString() ) ) );
      }

      /// <summary>
      /// Modify sends OBJID In and OBJVERSION InOut, so the version goes to the server and its
      /// returned value is bound back.
      /// </summary>
      private void CreateModifyCommand( string methodName, ElredorBaseMethodAction action )
      {
         switch (action)
         {
            case ElredorBaseMethodAction.Check:
               this.CommandText = methodName+"(:INFO_, :OBJID, :OBJVERSION, :ATTR, 'CHECK')";
               break;
            case ElredorBaseMethodAction.Do:
               this.CommandText = methodName+"(:INFO_, :OBJID, :OBJVERSION, :ATTR, 'DO')";
               break;
            default:
               throw new ArgumentException("Invalid base method action for Modify base method. Only actions 'Check' and 'Do' are allowed", "action");
         }
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.Out, "INFO_", new ElredorTextAttribute( ) ) );
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.In, "OBJID", associatedRecord["OBJID"] ) );
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.InOut, "OBJVERSION", associatedRecord["OBJVERSION"] ) );
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.InOut, "ATTR", new ElredorTextAttribute( new ElredorAttributeString( associatedRecord ).ToString() ) ) );
      }

      /// <summary>
      /// Remove binds no ATTR, so ProcessCommandRecord does nothing beyond the base processing for
      /// it.
      /// </summary>
      private void CreateRemoveCommand( string methodName, ElredorBaseMethodAction action )
      {
         switch (action)
         {
            case ElredorBaseMethodAction.Check:
               this.CommandText = methodName+"(:INFO_, :OBJID, :OBJVERSION, 'CHECK')";
               break;
            case ElredorBaseMethodAction.Do:
               this.CommandText = methodName+"(:INFO_, :OBJID, :OBJVERSION, 'DO')";
               break;
            default:
               throw new ArgumentException("Invalid base method action for Remove base method. Only actions 'Check' and 'Do' are allowed", "action");
         }
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.Out, "INFO_", new ElredorTextAttribute( ) ) );
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.In, "OBJID", associatedRecord["OBJID"] ) );
         this.BindVariables.Add( new ElredorBindVariable( ElredorBindVariableDirection.In, "OBJVERSION", associatedRecord["OBJVERSION"] ) );
      }

      /// <summary>
      /// Base processing runs first so the bind variables hold the returned values before ATTR is
      /// parsed.
      /// </summary>
      protected override void ProcessCommandRecord(ElredorDataRow commandRow) 
      {
         base.ProcessCommandRecord (commandRow);

         if (baseMethodType == ElredorBaseMethodType.New ||
             baseMethodType == ElredorBaseMethodType.Modify)
         {
            // The cast holds because New and Modify always bind ATTR as a text attribute.
            ElredorAttributeString attr = new ElredorAttributeString( ((ElredorTextAttribute)BindVariables["ATTR"].Value).GetValue() );
            string attrName;
            string attrValue;
            while( attr.GetNext( out attrName, out attrValue  ) )
            {
               // Names the record has no column for are skipped, so extra attributes from the
               // server do not raise errors.
               if( associatedRecord.Columns.AttributeExist( attrName ) ) 
                  associatedRecord[attrName].Parse( attrValue );
            }
            // After Check or Prepare the record stays dirty, since nothing was saved yet.
            if (action == ElredorBaseMethodAction.Do)
              associatedRecord.ClearDirty();
         }
      }
   }
}
