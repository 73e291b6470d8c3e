/*
 * Three trace modes with explicit values starting at one, so a default zero value matches no
 * member.
 */
using System.Runtime;
using System.Net.Sockets;
using System.Security;

using Weltador.Elredor.Diagnostics;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Elredor.Diagnostics
{
	#region TraceMode
	public enum TraceMode
	{
		Framework = 1,
		Application = 2,
		Custom = 3
	}
	#endregion
}
