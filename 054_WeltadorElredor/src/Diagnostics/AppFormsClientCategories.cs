/*
 * Bit flags for client trace categories; values combine with bitwise OR, and None (zero) means no
 * category.
 */
using System;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Elredor.Diagnostics
{
	[Flags]
	public enum AppFormsClientCategories
	{
		None = 0x00000000,
		AppForms = 0x00000001,
		DatabaseCalls = 0x00000002,
		Security = 0x00000004,
		OtherFramework = 0x00000020,
		User = 0x00000040
	}
}
