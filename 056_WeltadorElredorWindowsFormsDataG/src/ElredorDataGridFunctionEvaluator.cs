/*
 * Builds C# source text for an Evaluate method around a user-written body, compiles it in memory
 * with CodeDom and calls the resulting Evaluator object through the nested interfaces. Init, or
 * Init(Type) for property-based ranges, parses the parameters, then fills the class header, the
 * top part and the bottom part of the generated code. GenerateClass joins these with the using
 * list and the body. Compile or CompileEx then turns that text into an instance. In non-range mode
 * the parsed row:column parameters select values from a grid row, while range mode passes a cell
 * value and an appearance key. All of this state lives in fields, so the body must be set before
 * GenerateClass runs, and Recompile runs it again.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.CodeDom.Compiler;
using System.Text;

using Weltador.Elredor;
using Weltador.Elredor.Windows;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommonControls;

using Microsoft.CSharp;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	/// <summary>
	/// Holds one compiled evaluator at a time; every successful Compile or CompileEx replaces the
	/// previous instance and _Evaluator.
	/// </summary>
	public class ElredorDataGridFunctionEvaluator: IDisposable
	{
        internal ElredorDataGridFunctionEvaluator() 
        {
			// The source is compiled as a class library kept in memory, so no file is written and
			// the type is created straight from the CompiledAssembly.
			parameters.GenerateExecutable = false;
			parameters.GenerateInMemory = true;
			this.compiler = new CSharpCodeProvider();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ElredorDataGridFunctionEvaluator"/> class.
		/// </summary>
		/// <param name="properties">Properties of grid control</param>
		/// <param name="row">Current row index</param>
		/// <param name="column">Current column index</param>
		internal ElredorDataGridFunctionEvaluator(ElredorDataGridComponentProperties properties, int row, int column):this()
		{
            // Init builds the source text but does not compile it; Compile or Recompile must
            // follow before Evaluate returns anything but null.
            Init(properties, row, column);
		}

        /// <summary>
        /// One parsed parameter entry; -1 in row or column means that part was absent, and
        /// isRowMacro marks an entry that had only a row part.
        /// </summary>
        internal class ParamInfo  
        {
			public bool isRowMacro=false;
			public int row=-1;
			public int column=-1;
			public ParamInfo(bool isrowMacro, int irow, int icolumn)
			{
				this.row=irow;
				this.isRowMacro=isrowMacro;
				this.column=icolumn;
			}
		}

        #region IElredorDataGridEvaluator Interface

        /// <summary>
        /// Implemented by the generated Evaluator class; note that Init here takes column before
        /// row, the reverse of the outer Init methods.
        /// </summary>
        public interface IElredorDataGridEvaluator 
        {
			object Evaluate(object[] values);
            void Init(ElredorDataGridComponentProperties properties, int column, int row);
		}

        /// <summary>
        /// Range rules additionally receive the table of appearance items, which the generated code
        /// indexes by the key passed in values[1].
        /// </summary>
        public interface IElredorDataGridEvaluatorRange : IElredorDataGridEvaluator
        {
			void InitRange(Hashtable appearanceItems);
		}

        public interface IElredorDataGridEvaluatorRangeNumeric : IElredorDataGridEvaluatorRange
        {
			/// <summary>
			/// The two lists hold the values that MinimumX and MaximumX test in the generated
			/// numeric code.
			/// </summary>
			void InitRange(Hashtable appearanceItems, ArrayList minimumX, ArrayList maximumX );
		}

        #endregion

        /// <summary>
        /// Initializes the evaluator again with the current properties, row and column.
        /// </summary>
        internal void ReInit()
        {
            // Rebuilds the generated fragments from the stored properties, row and column, for
            // example after FunctionParameters has changed sTypeDefs.
            Init(properties, row, column);
        }

        internal void Init(ElredorDataGridComponentProperties properties, int row, int column) 
        {
            // These fields are read later by Compile and RefereshReferences, so they must be set
            // before any compile.
            this.properties=properties;
			this.row = row;
			this.column = column;

            if (isRange)
            {
                // In range mode the single parameter is the rule's own column, so ResetParams
                // takes its range branch with a non-empty string.
                sParameters = ":" + column;
            }
			// Must run before topPartCode is built, because the typedef line appended below is
			// read from sTypeDefs.
			ResetParams();

            bottomPartCode=new StringBuilder();
            topPartCode=new StringBuilder();

            // The generated Evaluate always takes object[] values; range mode returns a bool,
            // otherwise the string in returnValue.
            topPartCode.Append("public object Evaluate(object[] values){" + nl);
			if(isRange)
				topPartCode.Append("   bool returnValue=false;" + nl);
			else
				topPartCode.Append("   string returnValue=string.Empty;" + nl);
			// Declares the typed locals (v0, v1, ... or cell and key) that the user's body can
			// use.
			topPartCode.Append("   " + this.sTypeDefs + nl);

            StringBuilder builder = new StringBuilder();

			//Create a Wrapper for a Evaluator some other namespaces can be added here.
			builder.Append("using Weltador.Elredor.Windows.Forms.DataGrid;" + nl);
			builder.Append("namespace Weltador.Elredor.Windows.Forms.DataGrid{" + nl);

			if(isRange)
			{
                // Numeric columns get helper methods in the generated class: MinimumX and MaximumX
                // use ArrayList.Contains on a boxed double, so they only match list entries that
                // are doubles too.
                if (Utilities.IsNumeric(properties.columns[column].DataType))
				{
                    builder.Append("public class Evaluator:ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRangeNumeric{" + nl);

					builder.Append("System.Collections.ArrayList minimumX=null;" + nl);
					builder.Append("System.Collections.ArrayList maximumX=null;" + nl);

					builder.Append("public void InitRange(System.Collections.Hashtable appearanceItems, System.Collections.ArrayList minimumX, System.Collections.ArrayList maximumX){" + nl);
					builder.Append(" this.appearanceItems=appearanceItems;" + nl);
					builder.Append(" this.minimumX=minimumX;"+ nl);
					builder.Append(" this.maximumX=maximumX;}" + nl);
					builder.Append("bool MinimumX(double cell){" + nl);
					builder.Append(" return minimumX.Contains(cell);}" + nl);
					builder.Append("bool MaximumX(double cell){" + nl);
					builder.Append(" return maximumX.Contains(cell);}" + nl);

					builder.Append("bool CanConvertToDouble(object val){"+ nl);
					builder.Append("if(val==null) return false;" + nl);
					builder.Append("IFormatProvider provider=System.Globalization.CultureInfo.CurrentCulture;" + nl);
					builder.Append("double retval=double.NaN;" + nl);
					// Uses NumberStyles.Any with the current culture; a null or unparsable value
					// makes the generated code drop the appearance item and return false.
					builder.Append("return double.TryParse(val.ToString(), System.Globalization.NumberStyles.Any, provider, out retval);}"+ nl);
				}
				else
                    builder.Append("public class Evaluator:ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRange{" + nl);

                // Emitted in both range branches, so the numeric InitRange above can assign
                // appearanceItems as well.
                builder.Append("System.Collections.Hashtable appearanceItems=null;" + nl);
                builder.Append("public void InitRange(System.Collections.Hashtable appearanceItems){" + nl);
                builder.Append("this.appearanceItems=appearanceItems;}" + nl);
			}
			else 
			{                
                // Non-range bodies are wrapped in a try whose catch sits in bottomPartCode; a
                // SecurityException turns into the returned text instead of escaping.
                topPartCode.Append("   try{(new System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)).Deny();" + nl);
                bottomPartCode.Append("   }catch(System.Security.SecurityException ex){returnValue=ex.Message;}" + nl);


                builder.Append("public class Evaluator:ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluator{" + nl);
			}

            // Closes the generated Evaluate method; GenerateClass then adds two braces for the
            // class and the namespace.
            bottomPartCode.Append("   return returnValue;" + nl);
			bottomPartCode.Append("}" + nl);

            // Every generated class stores the properties, column and row given to its Init, which
            // Compile calls after creating the instance.
            builder.Append("ElredorDataGridComponentProperties properties=null;"+ nl);
            builder.Append("int column=-1;"+ nl);
            builder.Append("int row=-1;"+ nl);
            builder.Append("public void Init(ElredorDataGridComponentProperties properties, int column, int row){"+ nl);
            builder.Append("this.properties=properties;"+ nl);
            builder.Append("this.column=column;"+ nl);
            builder.Append("this.row=row;}"+ nl);

			// Kept as a string so Recompile can rejoin it with a changed body without running Init
			// again.
			topClassCode=builder.ToString();
            // GenerateClass reads sBody now; a body set later reaches the source only through
            // Recompile or another GenerateClass.
            GenerateClass();
            GenerateAssemblies();
        }

        /// <summary>
        /// Builds a range evaluator driven by a .NET property type instead of a grid column;
        /// PropertyType must be set or passed here before compiling.
        /// </summary>
        internal void Init(Type propertyType) 
        {
            this.propertyType=propertyType;
            if (isRange)
            {
                sParameters=":"+column;
            }
            ResetParamsEx();

            bottomPartCode=new StringBuilder();
            topPartCode=new StringBuilder();
            
            topPartCode.Append("public object Evaluate(object[] values){" + nl);
            if(isRange)
                topPartCode.Append("   int returnValue=-1;" + nl);
            else
                topPartCode.Append("   string returnValue=string.Empty;" + nl);
            topPartCode.Append("   "+this.sTypeDefs+nl);
           
            bottomPartCode.Append("   return returnValue;" + nl);
            bottomPartCode.Append("}" + nl);

            StringBuilder builder=new StringBuilder();
            //Create a Wrapper for a Evaluator some other namespaces can be added here.
            builder.Append("using Weltador.Elredor.Windows.Forms.DataGrid;" + nl);
            builder.Append("namespace Weltador.Elredor.Windows.Forms.DataGrid{" + nl);
            // The class declares both InitRange overloads, but only the one-argument form belongs
            // to the implemented interface.
            builder.Append("public class Evaluator:ElredorDataGridFunctionEvaluator.IElredorDataGridEvaluatorRange{" + nl);
            builder.Append("System.Collections.ArrayList minimumX=null;" + nl);
			builder.Append("System.Collections.ArrayList maximumX=null;" + nl);
			builder.Append("public void InitRange(System.Collections.Hashtable appearanceItems, System.Collections.ArrayList minimumX, System.Collections.ArrayList maximumX){" + nl);
			builder.Append(" this.appearanceItems=appearanceItems;" + nl);
			builder.Append(" this.minimumX=minimumX;"+ nl);
			builder.Append(" this.maximumX=maximumX;}" + nl);

            builder.Append("System.Collections.Hashtable appearanceItems=null;" + nl);
            builder.Append("public void InitRange(System.Collections.Hashtable appearanceItems){" + nl);
            builder.Append("this.appearanceItems=appearanceItems;}" + nl);

            builder.Append("ElredorDataGridComponentProperties properties=null;"+ nl);
            builder.Append("int column=-1;"+ nl);
            builder.Append("int row=-1;"+ nl);
            builder.Append("public void Init(ElredorDataGridComponentProperties properties, int column, int row){"+ nl);
            builder.Append("this.properties=properties;"+ nl);
            builder.Append("this.column=column;"+ nl);
            builder.Append("this.row=row;}"+ nl);
            
            topClassCode=builder.ToString();
            GenerateClass();
            GenerateAssemblies();
        }

        internal void GenerateClass() 
        {
            // Order of the joined source: using list, class header and fields, Evaluate header
            // with typedefs, user body, return line, then two braces.
            code=new StringBuilder(sUsing);
            code.Append(topClassCode);
            code.Append(topPartCode.ToString());
            code.Append(sBody);
            code.Append(bottomPartCode.ToString());
            code.Append("}}");
        }

        internal void GenerateAssemblies() 
        {
			// References are gathered once per instance, so a later change to ReferencesCollection
			// is not added to the compiler parameters.
			if(!referenceFilesAdded)
			{
				StringCollection collection=parameters.ReferencedAssemblies;
				string sref="";
				Assembly masterAssembly=typeof(ElredorDataGrid).Assembly;
				foreach(AssemblyName asmNm in masterAssembly.GetReferencedAssemblies())
				{
					// Assembly.Load loads each dependency of the grid assembly so its file
					// location can be handed to the compiler.
					sref=Assembly.Load(asmNm.FullName).Location;
					if(!collection.Contains(sref))
						collection.Add(sref);
				}
				string thisRef=masterAssembly.Location;
				if(!collection.Contains(thisRef))
					collection.Add(thisRef);

				// sReferences holds one assembly path or name per line, split on the same newline
				// used throughout the generated text.
				ArrayList refList=Utilities.StringToArray(sReferences,nl);
				for(int i=0; i<refList.Count;i++)
				{
					sref=refList[i].ToString();
					if(!collection.Contains(sref))
						collection.Add(sref);
				}
                referenceFilesAdded=true;
            }
        }

        /// <summary>
        /// Use after changing FunctionBody or UsingCollection; the fragments from the last Init are
        /// reused as they are.
        /// </summary>
        internal bool Recompile() 
        {
            GenerateAssemblies();       
            GenerateClass();
			return Compile();
        }


        internal bool Compile() 
        {
			// Cleared first, so a failed compile leaves no stale evaluator and Evaluate falls back
			// to null.
			instance=null;
			_Evaluator=null;
            CompilerResults results=compiler.CompileAssemblyFromSource(parameters, new string[]{code.ToString()});
            if (!results.Errors.HasErrors) 
            {
                // The name must match the namespace and class written into topClassCode, otherwise
                // CreateInstance yields null.
                instance =results.CompiledAssembly.CreateInstance("Weltador.Elredor.Windows.Forms.DataGrid.Evaluator");
				// All generated classes implement IElredorDataGridEvaluator directly or through
				// the range interfaces, so this cast covers every mode.
				_Evaluator=(instance as IElredorDataGridEvaluator);
				if(_Evaluator!=null)
				{
					_Evaluator.Init(properties, column, row);
					// Only a compiled evaluator updates the column dependency lists.
					RefereshReferences();
				}
            }
			// Called for success and failure alike, so errors is reset to an empty string after a
			// clean build.
			SetErrors(results,null); 
			return (instance!=null); 
        }

        /// <summary>
        /// Compiles without calling Init on the instance, without updating references and without
        /// filling errors; the caller has to do whatever setup the body needs.
        /// </summary>
        internal bool CompileEx() 
        {
			instance=null;
			_Evaluator=null;
            CompilerResults results=compiler.CompileAssemblyFromSource(parameters, new string[]{code.ToString()});
            if (!results.Errors.HasErrors) 
            {
                instance =results.CompiledAssembly.CreateInstance("Weltador.Elredor.Windows.Forms.DataGrid.Evaluator");
				_Evaluator=(instance as IElredorDataGridEvaluator);
            }
			return (instance!=null);
		}

        /// <summary>
        /// Makes this column appear in the macroReferences of exactly the columns its parameters
        /// read. Example: column 4 with parameters on columns 1 and 2 is removed from every list
        /// and then added to columns[1] and columns[2]. Row-only parameters (column -1) are
        /// skipped. The match uses each column's index field, which is taken to equal its position.
        /// </summary>
        internal void RefereshReferences()  
        {
			ElredorDataGridColumnCollection columns=properties.columns;
			ElredorDataGridColumn elredorColumnItem=null;
			ElredorDataGridColumn thiscolumn=columns[column];
			ArrayList referedWith=null;
			for(int i=0;i<columns.Count;i++) 
            {
				referedWith=columns[i].macroReferences;
				if(referedWith.Contains(thiscolumn))
					referedWith.Remove(thiscolumn);
				for(int j=0;j<this.paramArr.Count;j++) 
                {
					if(((ParamInfo)paramArr[j]).column<0)
						continue;
					elredorColumnItem=columns[((ParamInfo)paramArr[j]).column];
					referedWith=elredorColumnItem.macroReferences;
					if(elredorColumnItem.index==i && !referedWith.Contains(thiscolumn))
						referedWith.Add(thiscolumn);
				}
			}
		} 

        /// <summary>
        /// Returns null when no evaluator exists or the call throws (including a null result, whose
        /// ToString fails), and an empty string when any parameter value is null or DBNull.
        /// </summary>
        internal string Evaluate(ElredorDataGridRow oRow, int colIndex) 
        {
			if(_Evaluator!=null) 
            {
				ParamInfo param=null;

				object[] values=null;

				#region Passing all parameters.
				values=new Object[this.paramArr.Count];
				for(int j=0; j<this.paramArr.Count;j++) 
                {
					param=(ParamInfo)paramArr[j];
					// A row-only parameter reads the cell in the colIndex passed in, not a fixed
					// column; other parameters read their own column in the same row.
					values[j]=(param.isRowMacro?oRow[colIndex].Value:oRow[param.column].Value);
					if(values[j]==null || values[j] is System.DBNull)
						return string.Empty;
				}

				try 
                {
					// Exceptions from user code are swallowed here, so callers only see the null
					// result.
					return _Evaluator.Evaluate(values).ToString();
				}
				catch {}
				#endregion
			}
            return null;
		}

        /// <summary>
        /// Passes the cell value and the appearance key as values[0] and values[1], the layout the
        /// range typedefs expect; a DateTime column needs values[0] as a boxed long, because the
        /// generated cast unboxes Int64.
        /// </summary>
        internal bool EvaluateRange(object cellValue, int cellKey) 
        {
			if(_Evaluator!=null) 
            {
				try 
                {
					return (bool)_Evaluator.Evaluate(new object[]{cellValue, cellKey});
				} 
                catch {}
			}
            // Also reached when the generated code throws or returns a non-bool.
            return false;
		}
        
        /// <summary>
        /// Evaluate the function.
        /// </summary>
        /// <param name="cellValue">Value to compare</param>
        /// <returns>Values returned from evaluate function</returns>
        public int EvaluateRange(object cellValue) 
        {
            if(_Evaluator!=null) 
            {
                try
                {
                    // An empty string cannot be converted to the listed numeric types, so null is
                    // passed and lands in the nullable cell declared by ResetParamsEx; a null
                    // cellValue throws on ToString and ends in the catch with -1.
                    if (cellValue.ToString()=="" && (Type.GetTypeCode(this.PropertyType) == TypeCode.Double
                        || Type.GetTypeCode(this.PropertyType) == TypeCode.Int16
                        || Type.GetTypeCode(this.PropertyType) == TypeCode.Int32
                        || Type.GetTypeCode(this.PropertyType) == TypeCode.Int64
                        || Type.GetTypeCode(this.PropertyType) == TypeCode.UInt16
                        || Type.GetTypeCode(this.PropertyType) == TypeCode.UInt32
                        || Type.GetTypeCode(this.PropertyType) == TypeCode.UInt64
                        || Type.GetTypeCode(this.PropertyType) == TypeCode.Decimal)
                        ) 
                    {
                        return (int)_Evaluator.Evaluate(new object[]{null});
                    }

                    // Convert.ChangeType uses the current culture, so "3.5" becomes the double 3.5
                    // only where the decimal separator is a dot.
                    cellValue=Convert.ChangeType(cellValue, this.PropertyType);
                    if (Type.GetTypeCode(this.PropertyType) == TypeCode.DateTime)
                    {
                        // Dates are passed as ticks because ResetParamsEx declares cell as Int64
                        // for DateTime.
                        cellValue=((DateTime)cellValue).Ticks;
                    }
                    return (int)_Evaluator.Evaluate(new object[]{cellValue});
                }
                catch{}
            }
            return -1;
        }

        /// <summary>
        /// Lists each compiler entry as "ErrorN: text" on its own line, numbered from 1, then
        /// appends the extra message; warnings in the collection are listed the same way.
        /// </summary>
        private void SetErrors(CompilerResults results, string error)
        {
            errors="";
            if(results!=null && results.Errors.Count>0) 
            {
                for( int i = 0; i < results.Errors.Count; i++ )
                    errors+="Error"+(i+1)+": "+results.Errors[i].ErrorText+nl;
            }
            if(!ElredorString.IsEmpty(error))
                errors+=error;
        }

        /// <summary>
        /// Parses sParameters, a comma-separated list of "row:column" entries, into paramArr and
        /// builds sTypeDefs; each entry is expected to contain a colon.
        /// </summary>
        private void ResetParams() 
        {
			paramArr.Clear();
            sTypeDefs = "";
            if(!ElredorString.IsEmpty(sParameters)) 
            {                
                ElredorDataGridColumnCollection columns=properties.columns;
                string[] param=sParameters.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                string[] p=null;
                TypeCode typeCode;
				ElredorDataGridColumn columnItem=null;
				IConvertible val=null;
				int colIndex=-1, rowIndex=-1;
                if(isRange) 
                {
                    // Range mode adds nothing to paramArr and returns after building the typedefs,
                    // so values carries only the cell value and the key.
                    typeCode=columns[column].DataType;
					sTypeDefs="int key=(int)values[1];";
					sTypeDefs+="ElredorDataGridValueRange.ElredorDataGridRangeAppearance appearance=(ElredorDataGridValueRange.ElredorDataGridRangeAppearance)appearanceItems[key];";

					if(Utilities.IsNumeric(typeCode)) 
                    {
						sTypeDefs+="if(!CanConvertToDouble(values[0])){";
						sTypeDefs+="\tif(appearance!=null) appearanceItems.Remove(key);";
						sTypeDefs+="return false;}";
					}

                    if (typeCode == TypeCode.DateTime) 
                    {
						// TypeCode names such as Int64, String or Double are written as type
						// names; they resolve through the using System directive in the default
						// using list.
						sTypeDefs+= TypeCode.Int64 + " cell=("+TypeCode.Int64+")values[0];";
                    }
                    else if (typeCode == TypeCode.Object) 
                    {
                        // Object columns are compared as text, using the value's ToString.
                        sTypeDefs+=TypeCode.String+" cell=values[0].ToString();";
                    }
                    else if (Utilities.IsNumeric(typeCode)) 
                    {
                        // The value is parsed with the current culture here, as
                        // CanConvertToDouble checks it with the current culture.
                        sTypeDefs+=TypeCode.Double+" cell= Double.Parse(values[0].ToString(), System.Globalization.CultureInfo.CurrentCulture.NumberFormat);";
                    } 
                    else 
                    {
                        // Any other code is a plain cast, for example "String
                        // cell=(String)values[0];".
                        sTypeDefs+=typeCode+" cell=("+typeCode+")values[0];";
                    }
                    return;
                }

                ElredorDataGridRowCollection rows=properties.grid.Rows;
				for(int i=0;i<param.Length; i++) 
                {                    
					// Example ":2" gives p = ["", "2"] and one column parameter; "0:2" first adds
					// (false, -1, 2) and then replaces it with (false, 0, 2); "3:" adds a row
					// macro (true, 3, -1).
					p=param[i].Split(":".ToCharArray());
					colIndex=-1;
					rowIndex=-1;
					columnItem=null;
					if(p[1]!="")
					{
                        val=p[1];
						if (val!=null)
						{
							colIndex=val.ToInt32(CultureInfo.CurrentCulture);  
							paramArr.Add(new ParamInfo(false, -1, colIndex));                            
							columnItem=columns[colIndex];
						}
					}
					if(p[0]!="") 
                    {
                        val=p[0];
						if (val!=null)
						{
                            rowIndex=val.ToInt32(CultureInfo.CurrentCulture);
							if(colIndex==-1)
								paramArr.Add(new ParamInfo(true, rowIndex, -1));
							else
								paramArr[paramArr.Count-1]=new ParamInfo(false, rowIndex, colIndex);
						}
                    }
                    if(columnItem!=null)
                        sTypeDefs+=columnItem.DataType+" v"+i+"=("+columnItem.DataType+")values["+i+"]; ";
                }
            }
        }

        /// <summary>
        /// Typedefs for the property-type range path; only the cell local is declared and paramArr
        /// stays empty.
        /// </summary>
        private void ResetParamsEx() 
        {
            paramArr.Clear();
            sTypeDefs="";
            if (!ElredorString.IsEmpty(sParameters) && isRange) 
            {
                TypeCode typeCode=Type.GetTypeCode(this.PropertyType);

                if (typeCode == TypeCode.DateTime) 
                {
                    sTypeDefs+=TypeCode.Int64+" cell=("+TypeCode.Int64+")values[0];";
                }
                else if (PropertyType.IsValueType) 
                {
                    // Value types get a nullable cell such as "Double? cell=(Double?)values[0];",
                    // which lets EvaluateRange(object) pass null for empty numeric input.
                    sTypeDefs+=typeCode+"? cell=("+typeCode+"?)values[0];";
                } 
                else 
                {
                    sTypeDefs+=typeCode+" cell=("+typeCode+")values[0];";
                }
            }
        }

        #region Public Properties

        /// <summary>
        /// Parameters for the evaluate function.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FunctionParameters 
        {
            get{return sParameters;}
            set
            {
                sParameters = value;
                // ResetParams reads properties.columns, so it is skipped until the evaluator is
                // bound; the new typedefs reach the source only when Init or ReInit rebuilds
                // topPartCode.
                if(properties!=null && properties.ctrl!=null)
                    ResetParams();
            }
        }

        /// <summary>
        /// The complete body for the evaluate function.
        /// </summary>
        [DefaultValue("")]
        [Localizable(false)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FunctionBody 
        {
            get{return sBody;}
            set{sBody=value;}
        }

        /// <summary>
        /// The body for the evaluate function but now using macros.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FunctionBodySimple 
        {
            get{return sBodySimple;}
            set{sBodySimple=value;}
        }

        /// <summary>
        /// Using list for the function 'Evaluate'.
        /// </summary>
        [DefaultValue(constUsing)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string UsingCollection 
        {
            get{return sUsing;}
            set{sUsing=value;}
        }

        /// <summary>
        /// Assemblies references of the function 'Evaluate'.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ReferencesCollection 
        {
            get{return sReferences;}
            set{sReferences=value;}
        }
        /// <summary>
        /// The type of size ranged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type PropertyType 
        {
            get { return propertyType; }
            set { propertyType=value; }
        }
        #endregion

        #region Constants
        /// <summary>
        /// The default using list; it supplies the System namespace the generated typedefs depend
        /// on.
        /// </summary>
        internal const string constUsing="using System;\r\nusing System.Windows.Forms;";
		internal const string constReferences="";

		#endregion
		#region Fields

		#region Internal Fields
		internal string sUsing=constUsing;
		internal string sBody="";
        internal string sBodySimple="";

        internal string sReferences = constReferences;
        internal string errors="";
		/// <summary>
		/// Its order matches the values array built in Evaluate(row, colIndex).
		/// </summary>
		internal ArrayList paramArr=new ArrayList(); // List of ParamInfo
        /// <summary>
        /// Set by the owner before Init, since it selects the generated return type, interface and
        /// typedefs.
        /// </summary>
        internal bool isRange=false;

        private bool referenceFilesAdded=false;
        internal StringBuilder topPartCode;
        internal StringBuilder bottomPartCode;
		internal IElredorDataGridEvaluator _Evaluator;

		#endregion
		#region Private Fields

		//Only use these for the parameters change.
        private int row = -1;
        private int column = -1;

        private string sTypeDefs="";
        private string sParameters="";
        private string nl=System.Environment.NewLine;
        private string topClassCode;
        private object instance;

        private StringBuilder code;
        private CSharpCodeProvider compiler;
		private CompilerParameters parameters=new CompilerParameters();
        private ElredorDataGridComponentProperties properties;

        private Type propertyType;
		#endregion
		#endregion

        #region IDisposable
        /// <summary>
        /// Disposes the CodeDom provider only on an explicit Dispose; the compiler parameters are
        /// dropped in either case, so no compile can follow.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(this.compiler!=null) 
                {
                    compiler.Dispose();
                    compiler=null;
                }
            }
            parameters=null;
        }
        /// <summary>
        /// Release all managed and un-managed objects.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
			GC.SuppressFinalize(this);
		}
        #endregion
	}
}
