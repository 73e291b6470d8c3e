using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.BrLicenseUtility
{
   /// <summary>
   /// This class provides access to activity functions.
   /// </summary> 
   /// <remarks>
   /// For each activity declared in the feature definitions document for 
   /// this feature, an corresponding function declaration is created in this
   /// server interface class. The function declarations call their respective
   /// activities and performs the requested function.
   /// </remarks>
   internal class ServerInterface : ElredorActivityHandlerBase, IControlBrAccess
	{
		/// <summary>
		/// Only the context constructor creates this command; an instance built with the default
		/// constructor has no command to execute.
		/// </summary>
		private ElredorActivityCommand controlBrAccessBrAccessGranted;

		/// <summary> 
		/// Default constructor.
		/// </summary>
		public ServerInterface() : 
			base(null)
		{
		}

      /// <summary> 
      /// Constructs the ServerInterface object with an activity context 
      /// that it can associate itself with.
      /// </summary>
      /// <param name="ctx">The activity context.</param>
      public ServerInterface(ElredorActivityContext ctx) : 
			base(ctx)
		{
			controlBrAccessBrAccessGranted = new ElredorActivityCommand(ctx, "ControlBrAccess.BrAccessGranted");
		}

		/// <summary> 
		/// Returns an reference to the ControlBrAccess package provided by this interface class.
		/// </summary>
      public IControlBrAccess ControlBrAccess
		{
			// Returns this same object, so callers reach the explicit IControlBrAccess members
			// through the property.
			get { return this; }
		}

		#region ControlBrAccess functions implementation

      /// <summary>
      /// Implementation of the BrAccessGranted function.
      /// </summary>
      string IControlBrAccess.BrAccessGranted()
		{
			ElredorDataRow parameter = new ElredorDataRow("CONTROLBRACCESS_BRACCESSGRANTED_PARAMETERS");

			controlBrAccessBrAccessGranted.ExecuteNonQuery(parameter);

			// The result is read from the parameter row after execution; per the interface it is
			// 'TRUE' or 'FALSE' as text.
			return ((ElredorAlphaAttribute)parameter["__RESULT"]).GetValue();
		}

		#endregion
	}

}
