/*
 * Runs one server activity named by the inherited CommandText in the form Interface.Operation,
 * after CheckConnection confirms a context and a connection. Every execute method splits that
 * text. It then routes the call to ActivityContext.InvokeIntegration when the inherited
 * DeployedOnIntegrationGateway flag is set, and to ActivityContext.Invoke otherwise. The
 * ExecuteReader overloads read the reply back from the row's RESULT column, and the second one
 * also reads PARTIAL_RESULT.
 */
namespace Weltador.Elredor.AccessProvider.Activity {
  
  using System;
  using System.Data;
  using Weltador.Elredor.Data;
  
  /// <summary>
  /// Command object to handle querying of data, create, update, invoke etc.
  /// </summary>
  public class ElredorActivityCommand : ElredorCommandBase {
    public ElredorActivityCommand() {		
    }
    
    public ElredorActivityCommand( ElredorActivityContext context ) : base( context ) {	  
    }
    
    public ElredorActivityCommand( ElredorActivityContext context, string commandText ) : base( context, commandText ) {	  
    }

	public ElredorActivityCommand( ElredorActivityContext context, string commandText, bool isService ) : base(context, commandText, isService) {
		// Empty
	}

	public ElredorActivityCommand( string commandText ) : base( commandText ) {		
	}
	
	public ElredorDataTable ExecuteReader(ElredorDataRow row) {
	  CheckConnection();
	  
	  // Exactly two parts are accepted: "Orders.Find" gives ["Orders", "Find"], while "Orders" or
	  // "A.B.C" give one or three parts and throw.
	  string[] tmp = CommandText.Split(new char[]{'.'});
		
	  if (tmp.Length != 2)
	    throw new InvalidOperationException("Invalid CommandText : " + CommandText);
	    		
		if (DeployedOnIntegrationGateway)
			ActivityContext.InvokeIntegration(tmp[0], tmp[1], row);
		else
			ActivityContext.Invoke(tmp[0], tmp[1], row);
		
		// The three-argument Invoke sends the row as both request and response, so the reply's
		// RESULT lands in that same row.
		if (QueryResultExists(row))
		  return ((ElredorArrayAttribute)row["RESULT"]).GetValue();
		
		// With no result, this returns the value of a fresh, unset RESULT attribute instead of
		// casting a missing or null column.
		return new ElredorArrayAttribute("RESULT").GetValue();		  	    
	}
	
	public void ExecuteReader(ElredorDataRow row, ElredorDataTable destination) {
	  CheckConnection();
	  
	  string[] tmp = CommandText.Split(new char[]{'.'});
		
	  if (tmp.Length != 2)
	    throw new InvalidOperationException("Invalid CommandText : " + CommandText);

		if (DeployedOnIntegrationGateway)
			ActivityContext.InvokeIntegration(tmp[0], tmp[1], row);
		else
			ActivityContext.Invoke(tmp[0], tmp[1], row);

		// With no result the destination is cleared, so it never keeps rows from an earlier call.
		if (QueryResultExists(row))
		  destination.LoadDataTable(((ElredorArrayAttribute)row["RESULT"]).GetValue());
		else
		  destination.Rows.Clear();
		
		// PartialResult is only touched when the reply has that column; otherwise it keeps its
		// previous value.
		if (row.Columns.AttributeExist("PARTIAL_RESULT")) { 
		  ElredorBoolAttribute partialResult = (ElredorBoolAttribute) row["PARTIAL_RESULT"];
		  destination.PartialResult = partialResult.GetValue();
		}
	}
	
	/// <summary>
	/// A null row, a missing RESULT column and a null value all count as no result.
	/// </summary>
	private static bool QueryResultExists(ElredorDataRow row) { 
	  return row != null && row.Columns.AttributeExist("RESULT") && !row["RESULT"].IsNull;
	}
	
  public void ExecuteNonQuery(object body) {
    CheckConnection();
    
    string[] tmp = CommandText.Split(new char[]{'.'});
    
    if (tmp.Length != 2)
      throw new InvalidOperationException("Invalid CommandText : " + CommandText);
      
	if (DeployedOnIntegrationGateway)
		ActivityContext.InvokeIntegration(tmp[0], tmp[1], body, body);
	else
		ActivityContext.Invoke(tmp[0], tmp[1], body, body);
  }
  
  public void ExecuteNonQuery(object request, object response) {
    CheckConnection();
    
    string[] tmp = CommandText.Split(new char[]{'.'});
    
    if (tmp.Length != 2)
      throw new InvalidOperationException("Invalid CommandText : " + CommandText);
    
		if (DeployedOnIntegrationGateway)
			ActivityContext.InvokeIntegration(tmp[0], tmp[1], request, response);
		else
			ActivityContext.Invoke(tmp[0], tmp[1], request, response);
  }
  
  /// <summary>
  /// Runs first in every execute method, so a missing context or connection fails before
  /// CommandText is parsed.
  /// </summary>
  protected override void CheckConnection() {
    if (ActivityContext == null)
      throw new InvalidOperationException( "ActivityContext property not set on " + GetType().ToString());
    
    if (ActivityContext.Connection == null)
      throw new InvalidOperationException( "Connection property not set on ActivityContext");
  }
}
}
