#region Using directives

using System;

#endregion Using directives

namespace Weltador.Elredor.Feature
{
	/// <summary>
	/// OutputChannelStateChangedEventArgs is the base class for system event arguments for Output Channel events.  
	/// The class adds an additional properties that specify new state on outputchannel.
	/// </summary>
	public class OutputChannelStateChangedEventArgs : EventArgs
	{	
		#region Private fields
		/// <summary>
		/// State of the channel , as specified by the user
		/// </summary>
		private bool channelState; 
		#endregion Private fields

		#region Public properties
		/// <summary>
		/// State of the channel , as specified by the user
		/// </summary>
		public bool ChannelState
		{
			// Plain storage; the value is whatever the raiser set, false when the parameterless
			// constructor is used.
			get { return this.channelState; }
			set { this.channelState = value; }
		}
		#endregion Public properties

		#region Constructors
		/// <summary>
		/// Initializes an empty instance of the OutputChannelStateChangedEventArgs 
		/// class
		/// </summary>
		public OutputChannelStateChangedEventArgs() : base() {}
		/// <summary>
		/// Initializes an instance of the OutputChannelStateChangedEventArgs 
		/// class with the state to assign to the  outputchannel.
		/// </summary>
		/// <param name="state"></param>
		public OutputChannelStateChangedEventArgs(bool state)
		{
			// Sets the new state that handlers read through ChannelState.
			this.channelState = state;
		}
		#endregion Constructors
	}
}
