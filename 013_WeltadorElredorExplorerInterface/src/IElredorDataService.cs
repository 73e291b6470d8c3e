/*
 * Declares custom help entries tied to a control, and containers that return either all of their
 * entries or one of them.
 */
using System.Collections.Generic;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
	public interface IElredorCustomHelp
	{
		string ControlID { get; }
		string HelpTitle { get; }
		string HelpText { get; }
		string ControlName { get; }
	}

	public interface IElredorCustomHelpContainer
	{
		List<IElredorCustomHelp> GetCustomHelps();
		IElredorCustomHelp GetCustomHelp();
	}
}
