/*
 * Redirects the resource lookups of "Weltador." assemblies to Elredor resource managers, and
 * routes every translation query to event subscribers. On first use, the static constructor
 * subscribes to AppDomain.AssemblyLoad and scans the assemblies already loaded. For each eligible
 * assembly it overwrites the static resource manager field of the generated Properties.Resources
 * class. Each public lookup method builds an ElredorTranslationEventArgs, raises one static event
 * on a throwaway ElredorTranslation instance, and reads back what the subscribers wrote into the
 * args. When no handler is attached, a lookup returns a fallback such as false, 0, null or an
 * empty set.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Resources;
using Weltador.Elredor.Core;

namespace Weltador.Elredor
{
	#region TypeDefintions

	/// <summary>
	/// Delegates for the two event groups: cache control events use ElredorTermCacheEventArgs, and
	/// translation lookup events use ElredorTranslationEventArgs.
	/// </summary>
	public delegate void ElredorTermCacheEventHandler(object sender, ElredorTermCacheEventArgs e);
	public delegate void ElredorTranslationEventHandler(object sender, ElredorTranslationEventArgs e);

	#endregion

	#region Classes

	public class ElredorTranslation
	{
		private static bool showTranslated = false;
		private static bool useTermCache = true;
		/// <summary>
		/// Maps each examined Assembly to whether its resource manager field was replaced; the
		/// initial capacity is 256.
		/// </summary>
		private static Hashtable initializedAssemblies;
		private static bool isDirty = false;
		private static bool authenticated = false;
		private static bool isConfiguredLanguage = true;

		static ElredorTranslation()
		{
			// The table must exist before the handler is attached and before LoadAssemblies runs,
			// because both paths call LoadAssembly, which reads and writes it.
			initializedAssemblies = new Hashtable(256);
			// The handler is attached before the scan. If an assembly arrives through both paths
			// one after the other, the ContainsKey check in LoadAssembly skips the second arrival.
			AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
			LoadAssemblies();
		}

		private static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
		{
			LoadAssembly(args.LoadedAssembly);
		}

		/// <summary>
		/// Covers assemblies loaded before the static constructor ran, which the AssemblyLoad event
		/// will not report.
		/// </summary>
		private static void LoadAssemblies()
		{
			Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();

			foreach (Assembly asm in asms)
			{
				LoadAssembly(asm);
			}
		}

		/// <summary>
		/// Hashtable.Add throws on a duplicate key, so the ContainsKey test is what lets the same
		/// assembly be reported more than once without failing.
		/// </summary>
		private static void LoadAssembly(Assembly asm)
		{
			//We should not initialize resource managers for AssemblyBuilder object
			if (!initializedAssemblies.ContainsKey(asm) && (!(asm is AssemblyBuilder)) && asm.FullName.StartsWith("Weltador."))
			{
				// Stays false when SetElredorResourceManager throws, so the finally block records
				// the assembly as not replaced.
				bool success = false;

				// The finally block records the assembly even when SetElredorResourceManager throws. A
				// failing assembly is then stored as false and not tried again on the next load
				// event, and the exception still propagates to the caller.
				try
				{
					success = SetElredorResourceManager(asm);
				}
				finally
				{
					initializedAssemblies.Add(asm, success);
				}
			}
		}

		/// <summary>
		/// Returns true only when the generated resources type exists and has one of the two
		/// expected static non-public fields, which then receives the provider's manager. It
		/// returns false when no manifest name matches, when the type is absent, or when neither
		/// field exists. Only the first matching manifest resource is considered.
		/// </summary>
		private static bool SetElredorResourceManager(Assembly asm)
		{
			string[] resources = asm.GetManifestResourceNames();
			string resourceName = null;

			foreach (string res in resources)
			{
				if (res.EndsWith("Properties.Resources.resources"))
				{
					// Removing the 10-character ".resources" suffix turns the manifest name into
					// the name of the generated resource class. For example,
					// "Weltador.X.Properties.Resources.resources" becomes
					// "Weltador.X.Properties.Resources".
					resourceName = res.Remove(res.Length - 10);
					break;
				}
			}

			if (resourceName != null)
			{
				// Passing false makes GetType return null instead of throwing when no type has
				// that name, such as resources embedded without a generated class.
				Type asmType = asm.GetType(resourceName, false);

				if (asmType != null)
				{
					// "resourceMan" is tried first; "_resourceManager" is looked up only when the
					// first name is not found.
					FieldInfo resourceManField = asmType.GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static);
					if (resourceManField == null)
					{
						resourceManField = asmType.GetField("_resourceManager", BindingFlags.NonPublic | BindingFlags.Static);
					}

					if (resourceManField != null)
					{
						System.Resources.ResourceManager resMan = ElredorResourceManagerProvider.GetResourceManager(asmType);
						// Writing the static field makes every later Resources.* lookup in that
						// assembly go through the Elredor resource manager. This works only if the
						// field is written before the class has created and cached its own
						// manager.
						resourceManField.SetValue(null, resMan);
						return true;
					}
				}
			}

			return false;
		}

		#region Events

		/// <summary>
		/// Each event is the channel for one lookup, and a subscriber answers by writing into the
		/// args it receives. EditorBrowsable(Never) hides these events from editor completion;
		/// GetDisplayNameEvent lacks the attribute, so it stays visible.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTermCacheEventHandler ClearCacheEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTermCacheEventHandler CacheSizeEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTranslationEventHandler GetTranslationEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTranslationEventHandler GetTermEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTranslationEventHandler HasTranslationEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTranslationEventHandler GetWhatsThisEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTranslationEventHandler GetWhatsThisPageEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTranslationEventHandler GetActiveLanguagesEvent;
		public static event ElredorTranslationEventHandler GetDisplayNameEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTranslationEventHandler GetEntityTranslationEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTranslationEventHandler GetEntityListTranslationEvent;
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static event ElredorTranslationEventHandler UpdateDisplayNameEvent;

		#endregion


		#region static properties

		/// <summary>
		/// Only stored here; nothing in this class reads it.
		/// </summary>
		public static bool ShowTranslated
		{
			get { return showTranslated; }
			set { showTranslated = value; }
		}

		public static bool UseTermCache
		{
			get { return useTermCache; }
			set
			{
				// Assigning false always raises ClearCacheEvent through ClearCache, even when the
				// flag was already false; assigning true has no other effect.
				useTermCache = value;
				if (!useTermCache)
				{
					ClearCache();
				}
			}
		}

		public static bool IsDirty
		{
			get { return isDirty; }
			set { isDirty = value; }
		}

		public static bool Authenticated
		{
			get { return ElredorTranslation.authenticated; }
			set { ElredorTranslation.authenticated = value; }
		}

		/// <summary>
		/// The value is whatever Count a CacheSizeEvent handler writes into the args; with no
		/// handler it is 0. The new instance only serves as the event sender.
		/// </summary>
		public static int CacheSize
		{
			get
			{
				if (CacheSizeEvent != null)
				{
					ElredorTermCacheEventArgs args = new ElredorTermCacheEventArgs();
					ElredorTranslation translation = new ElredorTranslation();
					translation.OnCacheSizeEvent(args);
					return args.Count;
				}
				return 0;
			}
		}

		public static bool IsConfiguredLanguage
		{
			get
			{
				return isConfiguredLanguage;
			}
			set
			{
				isConfiguredLanguage = value;
			}
		}

		#endregion


		#region static methods

		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		public static void ClearCache()
		{
			if (ClearCacheEvent != null)
			{
				ElredorTermCacheEventArgs args = new ElredorTermCacheEventArgs();
				ElredorTranslation tran = new ElredorTranslation();
				tran.OnClearCacheEvent(args);
			}
		}

		/// <summary>
		/// Raises HasTranslationEvent through OnItemEvent. HasTranslated starts false, so the
		/// result is false unless a handler sets it.
		/// </summary>
		public static bool HasTranslation(string context, string controlName)
		{
			if (HasTranslationEvent != null)
			{
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(context, controlName);
				ElredorTranslation elredorTran = new ElredorTranslation();
				elredorTran.OnItemEvent(args);
				return args.HasTranslated;
			}
			return false;
		}

		/// <summary>
		/// The new display name travels in the Translation property of the args.
		/// </summary>
		public static void UpdateDisplayName(string context, string controlName, string displayName)
		{
			if (UpdateDisplayNameEvent != null)
			{
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(context, controlName);
				args.Translation = displayName;
				ElredorTranslation elredorTran = new ElredorTranslation();
				elredorTran.OnUpdateDisplayNameEvent(args);
			}
		}

		/// <summary>
		/// Wraps args.TranslatedItems, which stays null unless a GetTermEvent handler assigns it;
		/// without a handler the set wraps an empty Hashtable.
		/// </summary>
		public static ElredorTranslationSet GetTranslations(Hashtable terms)
		{
			if (GetTermEvent != null)
			{
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(terms);
				ElredorTranslation elredorTran = new ElredorTranslation();
				elredorTran.OnTermEvent(args);
				return new ElredorTranslationSet(args.TranslatedItems);
			}
			return new ElredorTranslationSet(new Hashtable());
		}

		/// <summary>
		/// Same as the terms overload, but raises GetTranslationEvent with only a context.
		/// </summary>
		public static ElredorTranslationSet GetTranslations(string context)
		{
			if (GetTranslationEvent != null)
			{
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(context);
				ElredorTranslation elredorTran = new ElredorTranslation();
				elredorTran.OnTranslationEvent(args);
				return new ElredorTranslationSet(args.TranslatedItems);
			}
			return new ElredorTranslationSet(new Hashtable());
		}

		/// <summary>
		/// With a handler attached that leaves ActiveLanguages unset, the result is null; without a
		/// handler it is an empty Hashtable.
		/// </summary>
		public static Hashtable GetActiveLanguages()
		{
			if (GetActiveLanguagesEvent != null)
			{
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs();
				ElredorTranslation elredorTran = new ElredorTranslation();
				elredorTran.OnGetActiveLanguagesEvent(args);
				return args.ActiveLanguages;
			}
			return new Hashtable();
		}

		/// <summary>
		/// Translation starts as string.Empty, so a handler that writes nothing yields "", while no
		/// handler yields null.
		/// </summary>
		public static string GetWhatsThis(string context, string controlName)
		{
			if (GetWhatsThisEvent != null)
			{
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(context, controlName);
				ElredorTranslation tran;

				tran = new ElredorTranslation();
				tran.OnWhatsThisEvent(args);

				return args.Translation;
			}
			return null;
		}

		public static string GetWhatsThisPage(string context, string controlNames)
		{
			if (GetWhatsThisPageEvent != null)
			{
				ElredorTranslationEventArgs args;
				// Appends a semicolon when none is present, so Split always yields a list. For
				// example, "txtA" becomes "txtA;", which splits to ["txtA", ""], while "txtA;txtB"
				// splits to ["txtA", "txtB"]. controlNames must not be null.
				string controlNamesWsc = controlNames.Contains(";") ? controlNames : controlNames + ";";
				args = new ElredorTranslationEventArgs(context, new List<string>(controlNamesWsc.Split(';')));
				ElredorTranslation tran = new ElredorTranslation();
				tran.OnWhatsThisPageEvent(args);

				return args.Translation;
			}
			return null;
		}

		/// <summary>
		/// Derives a lookup context and a control name from the control's runtime type and the name
		/// of the field that holds variableObject, then raises GetWhatsThisEvent. The result is
		/// null when the control is null, when no field holds the object, or when no handler is
		/// attached.
		/// </summary>
		public static string GetWhatsThis(Control declaringControl, object variableObject)
		{
			if (declaringControl != null)
			{
				string context = declaringControl.GetType().FullName;
				// Reflection joins a nested type to its declaring type with '+'. Only for such
				// nested names is '+' turned into '.' and "TableWindow" removed.
				if (context.IndexOf('+') > 0)
				{
					context = context.Replace('+', '.');
					context = context.Replace("TableWindow", "");
				}
				if (ElredorString.HasValue(context))
				{
					// Null when no instance field of the control holds variableObject.
					string instanceName = GetInstanceName(declaringControl, variableObject);
					if (ElredorString.HasValue(instanceName) && GetWhatsThisEvent != null)
					{
						string newContextF = string.Empty;
						string cName = "";
						String conTxt = context + "." + instanceName;
						string[] splittedContext = conTxt.Split(new char[] { '.' });
						int contextLength = 0;

						// The branches are tested in order, so a context containing ".tbl" never
						// reaches the ".dlg"/".tbw" test.
						if (context.Contains("Properties.Resources"))
						{
							// Keeps every segment, so the context sent includes the instance name.
							// For example, "A.Properties.Resources" with "Title" gives context
							// "A.Properties.Resources.Title" and control "Title".
							contextLength = splittedContext.Length;
						}
						else if (context.Contains(".tbl"))
						{
							// Drops the last two segments and moves the second-to-last into the
							// control name. For example, "A.frm.tblOrders" with "colId" gives
							// context "A.frm" and control "tblOrders.colId".
							contextLength = splittedContext.Length - 2;
							cName = splittedContext[contextLength] + ".";
						}
						else if (context.Contains(".dlg") && context.Contains(".tbw"))
						{
							if (context.IndexOf(".dlg") < context.IndexOf(".tbw"))
							{
								contextLength = splittedContext.Length - 2;
								cName = splittedContext[contextLength] + ".";
							}
						}
						else
						{
							// Drops only the instance name again. For example, "A.frmMain" with
							// "txtName" gives context "A.frmMain" and control "txtName".
							contextLength = splittedContext.Length - 1;
						}

						// Joins the first contextLength segments with dots.
						for (int i = 0; i < contextLength; i++)
						{
							if (i == 0)
							{
								newContextF += splittedContext[i];
							}
							else
							{
								newContextF = newContextF + "." + splittedContext[i];
							}
						}
						ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(newContextF, cName + instanceName);
						ElredorTranslation tran = new ElredorTranslation();
						tran.OnWhatsThisEvent(args);

						return args.Translation;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Leaves DefaultText at string.Empty for the handler.
		/// </summary>
		[Obsolete]
		public static string GetDisplayName(string context, string controlName)
		{
			if (GetDisplayNameEvent != null)
			{
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(context, controlName);
				ElredorTranslation tran = new ElredorTranslation();
				tran.OnGetDisplayNameEvent(args);

				return args.Translation;
			}
			return null;
		}

		/// <summary>
		/// Passes defaultText to the handler but does not return it by itself. The result is "" if
		/// the handler writes nothing, and null with no handler.
		/// </summary>
		public static string GetDisplayName(string context, string controlName, string defaultText)
		{
			if (GetDisplayNameEvent != null)
			{
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(context, controlName, defaultText);
				ElredorTranslation tran = new ElredorTranslation();
				tran.OnGetDisplayNameEvent(args);

				return args.Translation;
			}
			return null;
		}

		public static string GetEntityTranslation(string entity)
		{
			if (GetEntityTranslationEvent != null)
			{
				// The single-string constructor stores the entity as the Context of the args.
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(entity);
				ElredorTranslation tran = new ElredorTranslation();
				tran.OnEntityTranslationEvent(args);

				return args.Translation;
			}
			return null;
		}

		public static List<EntityTranslateItem> GetEntityTranslations(List<EntityTranslateItem> entities)
		{
			if (GetEntityListTranslationEvent != null)
			{
				ElredorTranslationEventArgs args = new ElredorTranslationEventArgs(entities);
				ElredorTranslation tran = new ElredorTranslation();
				tran.OnEntityListTranslationEvent(args);

				// Returns the same list object that was passed in, unless a handler assigns a new
				// one to Entities; with no handler the result is null.
				return args.Entities;
			}
			return null;
		}

		#endregion

		#region events

		/// <summary>
		/// Each On method checks its event and raises it with this instance as sender. The static
		/// methods always construct ElredorTranslation itself, so overrides in subclasses are not
		/// reached from them.
		/// </summary>
		internal virtual void OnClearCacheEvent(ElredorTermCacheEventArgs e)
		{
			if (ClearCacheEvent != null)
			{
				ClearCacheEvent(this, e);
			}
		}

		internal virtual void OnCacheSizeEvent(ElredorTermCacheEventArgs e)
		{
			if (CacheSizeEvent != null)
			{
				CacheSizeEvent(this, e);
			}
		}

		internal virtual void OnWhatsThisEvent(ElredorTranslationEventArgs e)
		{
			if (GetWhatsThisEvent != null)
			{
				GetWhatsThisEvent(this, e);
			}
		}

		internal virtual void OnWhatsThisPageEvent(ElredorTranslationEventArgs e)
		{
			if (GetWhatsThisPageEvent != null)
			{
				GetWhatsThisPageEvent(this, e);
			}
		}

		internal virtual void OnTermEvent(ElredorTranslationEventArgs e)
		{
			if (GetTermEvent != null)
			{
				GetTermEvent(this, e);
			}
		}

		/// <summary>
		/// Raises HasTranslationEvent and is called by HasTranslation.
		/// </summary>
		internal virtual void OnItemEvent(ElredorTranslationEventArgs e)
		{
			if (HasTranslationEvent != null)
			{
				HasTranslationEvent(this, e);
			}
		}

		internal virtual void OnGetActiveLanguagesEvent(ElredorTranslationEventArgs e)
		{
			if (GetActiveLanguagesEvent != null)
			{
				GetActiveLanguagesEvent(this, e);
			}
		}

		internal virtual void OnUpdateDisplayNameEvent(ElredorTranslationEventArgs e)
		{
			if (UpdateDisplayNameEvent != null)
			{
				UpdateDisplayNameEvent(this, e);
			}
		}

		internal virtual void OnTranslationEvent(ElredorTranslationEventArgs e)
		{
			if (GetTranslationEvent != null)
			{
				GetTranslationEvent(this, e);
			}
		}

		internal virtual void OnGetDisplayNameEvent(ElredorTranslationEventArgs e)
		{
			if (GetDisplayNameEvent != null)
			{
				GetDisplayNameEvent(this, e);
			}
		}

		internal virtual void OnEntityTranslationEvent(ElredorTranslationEventArgs e)
		{
			if (GetEntityTranslationEvent != null)
			{
				GetEntityTranslationEvent(this, e);
			}
		}

		internal virtual void OnEntityListTranslationEvent(ElredorTranslationEventArgs e)
		{
			if (GetEntityListTranslationEvent != null)
			{
				GetEntityListTranslationEvent(this, e);
			}
		}
		#endregion

		/// <summary>
		/// Returns the name of the first instance field whose declared type equals variableObject's
		/// exact runtime type and whose value Equals it. A field declared as a base type does not
		/// match, and GetFields does not return private fields declared on base classes.
		/// variableObject must not be null.
		/// </summary>
		private static string GetInstanceName(Control declaringControl, object variableObject)
		{
			FieldInfo[] fields = declaringControl.GetType().GetFields(System.Reflection.BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

			foreach (FieldInfo fieldInfo in fields)
			{
				if (fieldInfo.FieldType.Equals(variableObject.GetType()))
				{
					object o = fieldInfo.GetValue(declaringControl);
					if (o != null && o.Equals(variableObject))
					{
						return fieldInfo.Name;
					}
				}
			}
			return null;
		}
	}
	#endregion

	#region ElredorTranslationEventArgs

	/// <summary>
	/// One args type carries both input and output for every lookup. Each constructor sets only its
	/// own inputs; the other strings stay string.Empty and the other collections stay null.
	/// </summary>
	public class ElredorTranslationEventArgs : EventArgs
	{
		private string translation = string.Empty;
		private string context = string.Empty;
		private string controlName = string.Empty;
		private string defaultText = string.Empty;
		private bool hasTranslated = false;
		private Hashtable translatedItems;
		private Hashtable terms;
		private Hashtable activeLanguages;
		private List<EntityTranslateItem> entities;
		private List<string> controlNames;

		/// <summary>
		/// Used by GetActiveLanguages, which sends no input.
		/// </summary>
		public ElredorTranslationEventArgs()
		{
		}

		/// <summary>
		/// Used for both context lookups and single-entity lookups.
		/// </summary>
		public ElredorTranslationEventArgs(string context)
		{
			this.context = context;
		}

		public ElredorTranslationEventArgs(Hashtable terms)
		{
			this.terms = terms;
		}

		public ElredorTranslationEventArgs(string context, string controlName)
		{
			this.context = context;
			this.controlName = controlName;
		}

		public ElredorTranslationEventArgs(string context, string controlName, string defaultText)
		{
			this.context = context;
			this.controlName = controlName;
			this.defaultText = defaultText;
		}

		public ElredorTranslationEventArgs(List<EntityTranslateItem> entities)
		{
			this.entities = entities;
		}

		public ElredorTranslationEventArgs(string context, List<string> controlNames)
		{
			this.context = context;
			this.controlNames = controlNames;
		}

		public bool HasTranslated
		{
			get { return this.hasTranslated; }
			set { this.hasTranslated = value; }
		}

		public Hashtable TranslatedItems
		{
			get { return translatedItems; }
			set { translatedItems = value; }
		}

		public Hashtable ActiveLanguages
		{
			get { return activeLanguages; }
			set { activeLanguages = value; }
		}

		/// <summary>
		/// Has no setter, so the context is fixed by the constructor.
		/// </summary>
		public string Context
		{
			get { return context; }
		}

		public string ControlName
		{
			get { return controlName; }
			set { controlName = value; }
		}

		public List<string> ControlNames
		{
			get { return controlNames; }
			set { controlNames = value; }
		}

		/// <summary>
		/// Output for most lookups, and input for UpdateDisplayName.
		/// </summary>
		public string Translation
		{
			get { return translation; }
			set { translation = value; }
		}

		public Hashtable Terms
		{
			get { return this.terms; }
			set { this.terms = value; }
		}

		public string DefaultText
		{
			get { return defaultText; }
			set { defaultText = value; }
		}

		public List<EntityTranslateItem> Entities
		{
			get { return entities; }
			set { entities = value; }
		}
	}

	#endregion
}
