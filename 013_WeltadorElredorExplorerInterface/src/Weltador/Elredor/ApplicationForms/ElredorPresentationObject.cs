/*
 * Groups the presentation object attributes as nested classes of one static class, so they are
 * written as ElredorPresentationObject.UsedBy, ElredorPresentationObject.IncludeView and so on.
 * Each takes a params list of names and exposes it as an IList<string>, except Exclude, which is a
 * marker with no data.
 */
using System;
using System.Collections.Generic;

namespace Weltador.Elredor.ApplicationForms
{
	public static class ElredorPresentationObject
	{
		/// <summary>
		/// Inherited is false, so a subclass does not pick up its base class's UsedBy lists and
		/// must declare its own.
		/// </summary>
		[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
		public sealed class UsedBy : Attribute
		{
			public UsedBy(params string[] windows)
			{
				Windows = windows;
			}

			public IList<string> Windows { get; private set; }
		}

		/// <summary>
		/// AllowMultiple is false, so this marker appears at most once per class.
		/// </summary>
		[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
		public sealed class Exclude : Attribute
		{
			public Exclude()
			{
			}
		}

		[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
		public sealed class IncludeMethod : Attribute
		{
			public IncludeMethod(params string[] methods)
			{
				Methods = methods;
			}

			public IList<string> Methods { get; private set; }
		}

		[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
		public sealed class IncludeView : Attribute
		{
			public IncludeView(params string[] views)
			{
				Views = views;
			}

			public IList<string> Views { get; private set; }
		}

		[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
		public sealed class IncludeLovView : Attribute
		{
			public IncludeLovView(params string[] lovViews)
			{
				LovViews = lovViews;
			}
			public IList<string> LovViews { get; private set; }
		}

		[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
		public sealed class IncludeWindow : Attribute
		{
			public IncludeWindow(params string[] windows)
			{
				Windows = windows;
			}

			public IList<string> Windows { get; private set; }
		}
	}
}
