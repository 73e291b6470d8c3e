namespace Weltador.Application.BrLicenseUtility
{
   /// <summary>
   /// Declares methods of an instance accessible via a CONTROL_BR_ACCESS client activity context.
   /// </summary> 
   internal interface IControlBrAccess 
   {
		/// <summary>
		/// Returns 'TRUE' if BRs are accessible, 'FALSE' otherwise.
		/// </summary>
		string BrAccessGranted();
	}
}
