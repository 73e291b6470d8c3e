/*
 * Keeps a list of activity commands that share one activity context. Setting ActivityContext
 * pushes the new context into every command already held. The Add overloads that build a command
 * use the stored context, while Add(command) and Insert leave the given command's context alone.
 */
namespace Weltador.Elredor.AccessProvider.Activity {
  
  using System;
  using System.Collections;
  
  /// <summary>
  /// A collection of command objects
  /// </summary>
  public class ElredorActivityCommandCollection : CollectionBase {
    private ElredorActivityContext context;
	  
    public ElredorActivityCommandCollection() {
    }
    
    public ElredorActivityCommandCollection( ElredorActivityContext context ) {
      this.context = context;
    }
    
    public ElredorActivityContext ActivityContext {
      get {
        return context;
      }
      set {
        context = value;
        // Commands added later through Add(command) or Insert keep their own context until this
        // setter runs again.
        DistributeContext();
      }
    }
    
    private void DistributeContext() {
      foreach (ElredorActivityCommand command in this)
        command.ActivityContext = context;
    }
    
    public void Insert(int index, ElredorActivityCommand command) {
      InnerList.Insert( index, command );
    }
    
    /// <summary>
    /// Inserts this collection's commands into the target collection, starting at the given index.
    /// </summary>
    public void CopyTo( ElredorActivityCommandCollection commands, int index ) {
      // The target receives the same command references, its existing items from index onward
      // shift right, and this collection is unchanged.
      commands.InnerList.InsertRange( index, InnerList );
    }
    
    public void Add(ElredorActivityCommand command) {
      InnerList.Add( command );
    }
    
    public ElredorActivityCommand Add() {
      ElredorActivityCommand command = new ElredorActivityCommand(context);
      InnerList.Add(command);
      return command;
    }
    
    public ElredorActivityCommand Add(string commandText) {
      ElredorActivityCommand command = new ElredorActivityCommand(context, commandText);
      InnerList.Add(command);
      return command;
    }
  }
}
