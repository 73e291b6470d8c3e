#region Using directives
using System;
#endregion Using directives

namespace Weltador.Elredor.Feature
{
	/// <summary>
	/// Encapsulates event data for when a feature is unloaded.
	/// </summary>
	public class ElredorUnloadFeatureEventArgs:EventArgs
	{
		#region Private Fields
		
		/// <summary>
		/// Defaults to true, so the parameterless constructor asks for navigation to the default.
		/// </summary>
		private bool navigateToDefault = true;
		
		#endregion Private Fields
		
		#region Constructors
		/// <summary>
        /// Initializes a new instance of the ElredorUnloadFeatureEventArgs class.
		/// </summary>
        public ElredorUnloadFeatureEventArgs()
        {
		}

        /// <summary>
        /// Initializes a new instance of the ElredorUnloadFeatureEventArgs class.
        /// </summary>
		public ElredorUnloadFeatureEventArgs(bool navigateToDefault)
		{
			// Passing false keeps the current navigation rather than moving to the default.
			this.navigateToDefault = navigateToDefault;
		}

		#endregion Constructors
        
        #region Properties
        /// <summary>
        /// Informs the navigation listener whether or not to retain the current navigation history
        /// </summary>
        public bool NavigateToDefault
        {
            get { return this.navigateToDefault; }
            set
            {
                // Writable so a handler can change the decision before the raiser reads it back.
                this.navigateToDefault = value;
            }
        }
        #endregion Properties
	}
}
