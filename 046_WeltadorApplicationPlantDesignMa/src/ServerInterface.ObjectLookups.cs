/*
 * Turns typed plant-object calls into activity executions and converts the results back into .NET
 * values and tables. Most single-value calls build a fresh parameter row, fill it with wrapped
 * arguments, run their activity with ExecuteNonQuery, and read the answer from the "__RESULT"
 * entry. Calls with ref arguments use the same row in both directions: values go in before the
 * activity runs and are copied back to the caller afterwards. List calls come in pairs: one
 * creates a new table and hands it to the other, which runs its activity with ExecuteReader to
 * fill that table. Every call runs through an activity field of this class, so one of these
 * methods has no state beyond that field.
 */
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using System;

namespace Weltador.Application.PlantDesignManagement
{
	/// <summary>
	/// The interface between the client layer of the framework and the user-defined
	/// code and situations in the server component in WELTADORApp. You can change
	/// the way the base class for a given activity handles values passed between the client and
	/// the server by overriding the base
	/// method for the corresponding activity.
	/// </summary>
	public partial class ServerInterface : ElredorActivityHandlerBase, IManufacturerManagement, IPlantClassArtKeyModelManagement, IPlantClassManagement, IPlantClassObjKeyModelManagement, IPlantClassPropertiesManagement, IPlantClassRelationManagement, IPlantDesignPartBillOfMaterialManagement, IPlantDesignPartManagement, IPlantIdentitySeperatorManagement, IPlantKeyLabelModelManagement, IPlantObjectBillOfMaterialManagement, IPlantObjectConnectionManagement, IPlantObjectManagement, IPlantObjectRelationTypeManagement, IPlantObjectTechnicalSpecificationManagement, IPlantPlantManagement, IPlantStandardManagement, IPlantTechClassArtClassRelationManagement, IPlantTechClassObjClassRelationManagement, IPlantTechnicalAttributeDefinitionManagement, IPlantTechnicalClassDefinitionManagement, IPlantTechnicalClassTemplateManagement, IPlantTechnicalGroupManagement, IPlantUnitOfMeasureManagement, ISupplierManagement
	{
		/// <summary>
		/// Returns the text result of the company activity for the given contract, passed in under
		/// the parameter name "Contract".
		/// </summary>
		string IPlantObjectManagement.GetCompany(string contract)
		{
			// The row name follows the activity name plus "_PARAMETERS" and is built new on every
			// call, so calls share no parameter state; the same naming is used by every scalar
			// getter here.
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETCOMPANY_PARAMETERS");
			// Parameter names are matched by the activity, so renaming "Contract" here without
			// changing the activity would send the value under a name it does not read.
			_____localActivityParameters.Add("Contract", new ElredorTextAttribute(contract));
			// ExecuteNonQuery writes its output back into the same row it was given, which is why
			// the row is read again on the next line and not thrown away.
			plantObjectManagementGetCompany.ExecuteNonQuery(_____localActivityParameters);
			// The cast requires the activity to store a text attribute under "__RESULT"; any other
			// attribute type there makes this cast throw InvalidCastException.
			return ((ElredorTextAttribute)_____localActivityParameters["__RESULT"]).GetValue();
		}

		/// <summary>
		/// Takes no arguments, so the parameter row carries no input entries; the activity fills
		/// "__RESULT" and the currency text is read from there.
		/// </summary>
		string IPlantObjectManagement.GetDefaultCurrency()
		{
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETDEFAULTCURRENCY_PARAMETERS");
			plantObjectManagementGetDefaultCurrency.ExecuteNonQuery(_____localActivityParameters);
			return ((ElredorTextAttribute)_____localActivityParameters["__RESULT"]).GetValue();
		}

		/// <summary>
		/// Same pattern as the currency getter: an empty row goes in and the text in "__RESULT"
		/// comes back as the default site.
		/// </summary>
		string IPlantObjectManagement.GetDefaultSite()
		{
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETDEFAULTSITE_PARAMETERS");
			plantObjectManagementGetDefaultSite.ExecuteNonQuery(_____localActivityParameters);
			return ((ElredorTextAttribute)_____localActivityParameters["__RESULT"]).GetValue();
		}

		/// <summary>
		/// The ref reference is never reassigned here, so the caller's variable still points to the
		/// same PlantObject afterwards, and any result must come through that object.
		/// </summary>
		void IPlantObjectManagement.GetIdVersionByKeys(ref PlantObject plantObject)
		{
			// The entity itself is passed as the parameter set, with no wrapping row; the activity
			// reads its key fields from it and works on that same instance.
			plantObjectManagementGetIdVersionByKeys.ExecuteNonQuery(plantObject);
		}

		/// <summary>
		/// Sends the type, standard, class name and ten key parts to the activity and returns the
		/// text it produces; the B-key method below follows the same layout with B names.
		/// </summary>
		string IPlantObjectManagement.GetKeyA(string type, double standard, string className, string keyA01, string keyA02, string keyA03, string keyA04, string keyA05, string keyA06, string keyA07, string keyA08, string keyA09, string keyA10)
		{
			// All thirteen inputs go into one row in declaration order, each under a name that
			// matches its argument, so adding a key part means a new Add call and a new interface
			// parameter.
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETKEYA_PARAMETERS");
			_____localActivityParameters.Add("Type", new ElredorTextAttribute(type));
			// Standard is a double, so it is wrapped as a number attribute; the other twelve
			// inputs are wrapped as text.
			_____localActivityParameters.Add("Standard", new ElredorNumberAttribute(standard));
			_____localActivityParameters.Add("ClassName", new ElredorTextAttribute(className));
			_____localActivityParameters.Add("KeyA01", new ElredorTextAttribute(keyA01));
			_____localActivityParameters.Add("KeyA02", new ElredorTextAttribute(keyA02));
			_____localActivityParameters.Add("KeyA03", new ElredorTextAttribute(keyA03));
			_____localActivityParameters.Add("KeyA04", new ElredorTextAttribute(keyA04));
			_____localActivityParameters.Add("KeyA05", new ElredorTextAttribute(keyA05));
			_____localActivityParameters.Add("KeyA06", new ElredorTextAttribute(keyA06));
			_____localActivityParameters.Add("KeyA07", new ElredorTextAttribute(keyA07));
			_____localActivityParameters.Add("KeyA08", new ElredorTextAttribute(keyA08));
			_____localActivityParameters.Add("KeyA09", new ElredorTextAttribute(keyA09));
			_____localActivityParameters.Add("KeyA10", new ElredorTextAttribute(keyA10));
			// Only "__RESULT" is read back after this call; anything else the activity writes into
			// the row is ignored.
			plantObjectManagementGetKeyA.ExecuteNonQuery(_____localActivityParameters);
			return ((ElredorTextAttribute)_____localActivityParameters["__RESULT"]).GetValue();
		}

		/// <summary>
		/// A round trip with four ref arguments: type and standard are sent and then overwritten
		/// with what the activity leaves in the row, and both tables are sent and refilled or
		/// replaced.
		/// </summary>
		void IPlantObjectManagement.GetKeyAValuesForObjects(ref string type, ref double standard, ref ObjectKeyViewTable keyAValues, ref KeyValuesTable keyValues)
		{
			// The row carries both the inputs and the outputs of this call, so every name added
			// here is read back from it after the activity runs.
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETKEYAVALUESFOROBJECTS_PARAMETERS");
			_____localActivityParameters.Add("Type", new ElredorTextAttribute(type));
			_____localActivityParameters.Add("Standard", new ElredorNumberAttribute(standard));
			// A non-null table is wrapped with its rows so the activity receives the caller's
			// data.
			if (keyAValues != null)
			{
				_____localActivityParameters.Add("KeyAValues", new ElredorArrayAttribute(keyAValues));
			}
			else
			{
				// For a null table an empty array column is still declared, typed with
				// ObjectKeyView.Schema, so that the activity knows the record shape and can write
				// rows into it.
				_____localActivityParameters.Columns.Add("KeyAValues", ElredorAttributeType.Array).ContainedRecordMeta = ObjectKeyView.Schema;
			}
			if (keyValues != null)
			{
				_____localActivityParameters.Add("KeyValues", new ElredorArrayAttribute(keyValues));
			}
			else
			{
				// Same null handling as KeyAValues, but the column is typed with KeyValues.Schema.
				_____localActivityParameters.Columns.Add("KeyValues", ElredorAttributeType.Array).ContainedRecordMeta = KeyValues.Schema;
			}
			// After this call the row holds the activity's values for all four names, and the
			// steps below copy them back in the order they were added.
			plantObjectManagementGetKeyAValuesForObjects.ExecuteNonQuery(_____localActivityParameters);
			// The caller's type string is replaced even if the activity left it unchanged, so
			// callers see exactly what is in the row.
			type = ((ElredorTextAttribute)_____localActivityParameters["Type"]).GetValue();
			// The number attribute is read with GetValue(0), the same way GetModelSq reads its
			// numeric result.
			standard = ((ElredorNumberAttribute)_____localActivityParameters["Standard"]).GetValue(0);
			// Example: a caller passes an existing ObjectKeyViewTable, so LoadDataTable refills
			// that same instance; any other code holding a reference to it sees the new rows.
			if (keyAValues != null)
			{
				keyAValues.LoadDataTable(((ElredorArrayAttribute)_____localActivityParameters["KeyAValues"]).GetValue());
			}
			else
			{
				// Example: a caller passes null, so the array value is cast to ObjectKeyViewTable
				// and assigned to the caller's variable; the cast throws InvalidCastException if
				// the activity returns another table type.
				keyAValues = (ObjectKeyViewTable)((ElredorArrayAttribute)_____localActivityParameters["KeyAValues"]).GetValue();
			}
			// Same rule as for KeyAValues: the caller's instance is refilled if one was given,
			// otherwise the returned array is cast and assigned.
			if (keyValues != null)
			{
				keyValues.LoadDataTable(((ElredorArrayAttribute)_____localActivityParameters["KeyValues"]).GetValue());
			}
			else
			{
				keyValues = (KeyValuesTable)((ElredorArrayAttribute)_____localActivityParameters["KeyValues"]).GetValue();
			}
		}

		/// <summary>
		/// Mirror of GetKeyA that sends KeyB01 to KeyB10 to a separate activity; the two calls
		/// share no code, so a change to one has to be repeated by hand in the other.
		/// </summary>
		string IPlantObjectManagement.GetKeyB(string type, double standard, string className, string keyB01, string keyB02, string keyB03, string keyB04, string keyB05, string keyB06, string keyB07, string keyB08, string keyB09, string keyB10)
		{
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETKEYB_PARAMETERS");
			_____localActivityParameters.Add("Type", new ElredorTextAttribute(type));
			_____localActivityParameters.Add("Standard", new ElredorNumberAttribute(standard));
			_____localActivityParameters.Add("ClassName", new ElredorTextAttribute(className));
			_____localActivityParameters.Add("KeyB01", new ElredorTextAttribute(keyB01));
			_____localActivityParameters.Add("KeyB02", new ElredorTextAttribute(keyB02));
			_____localActivityParameters.Add("KeyB03", new ElredorTextAttribute(keyB03));
			_____localActivityParameters.Add("KeyB04", new ElredorTextAttribute(keyB04));
			_____localActivityParameters.Add("KeyB05", new ElredorTextAttribute(keyB05));
			_____localActivityParameters.Add("KeyB06", new ElredorTextAttribute(keyB06));
			_____localActivityParameters.Add("KeyB07", new ElredorTextAttribute(keyB07));
			_____localActivityParameters.Add("KeyB08", new ElredorTextAttribute(keyB08));
			_____localActivityParameters.Add("KeyB09", new ElredorTextAttribute(keyB09));
			_____localActivityParameters.Add("KeyB10", new ElredorTextAttribute(keyB10));
			// Runs the B-key activity, not the A-key one; the row name and this field have to
			// match, or the parameters go to the wrong activity.
			plantObjectManagementGetKeyB.ExecuteNonQuery(_____localActivityParameters);
			return ((ElredorTextAttribute)_____localActivityParameters["__RESULT"]).GetValue();
		}

		/// <summary>
		/// The result is numeric, so it is read back through ElredorNumberAttribute rather than the
		/// text cast used by the string getters.
		/// </summary>
		double IPlantObjectManagement.GetModelSq(double stdSq, string className)
		{
			// Sends a numeric StdSq and a text class name; the row name ends in
			// "GETMODELSQ_PARAMETERS" like the other scalar calls.
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETMODELSQ_PARAMETERS");
			_____localActivityParameters.Add("StdSq", new ElredorNumberAttribute(stdSq));
			_____localActivityParameters.Add("ClassName", new ElredorTextAttribute(className));
			plantObjectManagementGetModelSq.ExecuteNonQuery(_____localActivityParameters);
			return ((ElredorNumberAttribute)_____localActivityParameters["__RESULT"]).GetValue(0);
		}

		/// <summary>
		/// Passes the caller's object as input and a separate new object as output, so the argument
		/// is passed to the activity only as the input and the result comes back as a different
		/// instance.
		/// </summary>
		PlantObject IPlantObjectManagement.GetPlantObject(PlantObject plantObject)
		{
			// A new empty object is created on each call to receive the activity's output; callers
			// get this object, not the one they passed in.
			PlantObject plantObject_returning = new PlantObject();
			// This two-argument overload takes the input first and the output second, unlike the
			// single-row form used by the scalar getters.
			plantObjectManagementGetPlantObject.ExecuteNonQuery(plantObject, plantObject_returning);
			return plantObject_returning;
		}

		/// <summary>
		/// Takes two numeric ids and a text revision and returns the text the activity stores in
		/// "__RESULT".
		/// </summary>
		string IPlantObjectManagement.GetSite(double pltSq, double objectSq, string objectRevision)
		{
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETSITE_PARAMETERS");
			_____localActivityParameters.Add("PltSq", new ElredorNumberAttribute(pltSq));
			_____localActivityParameters.Add("ObjectSq", new ElredorNumberAttribute(objectSq));
			_____localActivityParameters.Add("ObjectRevision", new ElredorTextAttribute(objectRevision));
			plantObjectManagementGetSite.ExecuteNonQuery(_____localActivityParameters);
			return ((ElredorTextAttribute)_____localActivityParameters["__RESULT"]).GetValue();
		}

		/// <summary>
		/// Takes no input, so the activity gets null as its input and fills a new SiteViewTable
		/// that is returned to the caller.
		/// </summary>
		SiteViewTable IPlantObjectManagement.GetUserAllowedSites()
		{
			SiteViewTable siteViewTable_returning = new SiteViewTable();
			// Passing null as the input is how this call says it has no condition; the output
			// table starts empty and holds only what the activity writes.
			plantObjectManagementGetUserAllowedSites.ExecuteNonQuery(null, siteViewTable_returning);
			return siteViewTable_returning;
		}

		/// <summary>
		/// Sends two text inputs, Identifier and Name, and returns the text result from "__RESULT".
		/// </summary>
		string IPlantObjectManagement.GetUserDefaultPlant(string identifier, string name)
		{
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_GETUSERDEFAULTPLANT_PARAMETERS");
			_____localActivityParameters.Add("Identifier", new ElredorTextAttribute(identifier));
			_____localActivityParameters.Add("Name", new ElredorTextAttribute(name));
			plantObjectManagementGetUserDefaultPlant.ExecuteNonQuery(_____localActivityParameters);
			return ((ElredorTextAttribute)_____localActivityParameters["__RESULT"]).GetValue();
		}

		/// <summary>
		/// Imports a batch of plant objects: both tables and both text flags go to the activity,
		/// and all four ref arguments are then refreshed from the row, so the caller sees the
		/// activity's log and flag values.
		/// </summary>
		void IPlantObjectManagement.ImportPlantObjects(ref PlantObjectTable plantObjects, ref LogTable logs, ref string setReDesign, ref string setComplete)
		{
			ElredorDataRow _____localActivityParameters = new ElredorDataRow("PLANTOBJECTMANAGEMENT_IMPORTPLANTOBJECTS_PARAMETERS");
			// Each table follows the same rule as in GetKeyAValuesForObjects: a non-null one is
			// sent with its rows, a null one becomes an empty column typed by its schema.
			if (plantObjects != null)
			{
				_____localActivityParameters.Add("PlantObjects", new ElredorArrayAttribute(plantObjects));
			}
			else
			{
				// The schema has to be PlantObject.Schema, because the table cast after the call
				// expects PlantObjectTable rows.
				_____localActivityParameters.Columns.Add("PlantObjects", ElredorAttributeType.Array).ContainedRecordMeta = PlantObject.Schema;
			}
			if (logs != null)
			{
				_____localActivityParameters.Add("Logs", new ElredorArrayAttribute(logs));
			}
			else
			{
				// Logs may be null on entry; this declares the empty column with Log.Schema so the
				// activity can still write log records into it.
				_____localActivityParameters.Columns.Add("Logs", ElredorAttributeType.Array).ContainedRecordMeta = Log.Schema;
			}
			// The two flag strings are added after the tables; order does not matter for reading
			// them back, since they are read by name.
			_____localActivityParameters.Add("SetReDesign", new ElredorTextAttribute(setReDesign));
			_____localActivityParameters.Add("SetComplete", new ElredorTextAttribute(setComplete));
			// Everything needed by the import is in this one row, and the activity writes its
			// outputs into the same row.
			plantObjectManagementImportPlantObjects.ExecuteNonQuery(_____localActivityParameters);
			// Example: if the caller passed a PlantObjectTable with three rows, that same table is
			// reloaded with whatever rows the activity left in "PlantObjects".
			if (plantObjects != null)
			{
				plantObjects.LoadDataTable(((ElredorArrayAttribute)_____localActivityParameters["PlantObjects"]).GetValue());
			}
			else
			{
				// For null input the caller's variable is set to the returned table; the cast
				// fails with InvalidCastException if the activity stores another table type.
				plantObjects = (PlantObjectTable)((ElredorArrayAttribute)_____localActivityParameters["PlantObjects"]).GetValue();
			}
			if (logs != null)
			{
				logs.LoadDataTable(((ElredorArrayAttribute)_____localActivityParameters["Logs"]).GetValue());
			}
			else
			{
				// With a null logs argument, the caller receives the log table created by the
				// activity through this assignment.
				logs = (LogTable)((ElredorArrayAttribute)_____localActivityParameters["Logs"]).GetValue();
			}
			// Both flags are overwritten with the row's values, so the caller gets back what the
			// activity left under SetReDesign and SetComplete.
			setReDesign = ((ElredorTextAttribute)_____localActivityParameters["SetReDesign"]).GetValue();
			setComplete = ((ElredorTextAttribute)_____localActivityParameters["SetComplete"]).GetValue();
		}

		/// <summary>
		/// The returning overload only makes an empty table and delegates; all query work happens
		/// in the three-argument overload below.
		/// </summary>
		AccountingCodePartValueTable IPlantObjectManagement.ListAccountingCodePartValue(AccountingCodePartValue condition, ElredorQueryOptions options)
		{
			// A new destination table on every call means results never mix with rows from an
			// earlier call.
			AccountingCodePartValueTable accountingCodePartValueTable_returning = new AccountingCodePartValueTable();
			((IPlantObjectManagement)this).ListAccountingCodePartValue(condition, options, accountingCodePartValueTable_returning);
			// The table is returned after the reader overload has filled it; if nothing matches
			// the condition, it comes back empty, not null.
			return accountingCodePartValueTable_returning;
		}

		/// <summary>
		/// Fills a caller-supplied table, so callers can reuse their own table instead of taking a
		/// new one.
		/// </summary>
		void IPlantObjectManagement.ListAccountingCodePartValue(AccountingCodePartValue condition, ElredorQueryOptions options, AccountingCodePartValueTable destination)
		{
			// Condition, options and destination are bundled into one query row, and ExecuteReader
			// writes the matching records into the destination.
			plantObjectManagementListAccountingCodePartValue.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same two-overload pattern: this one creates the table and the one below fills it through
		/// its activity.
		/// </summary>
		EquipmentCriticalityBaseTable IPlantObjectManagement.ListEquipmentCriticality(EquipmentCriticalityBase condition, ElredorQueryOptions options)
		{
			EquipmentCriticalityBaseTable equipmentCriticalityBaseTable_returning = new EquipmentCriticalityBaseTable();
			((IPlantObjectManagement)this).ListEquipmentCriticality(condition, options, equipmentCriticalityBaseTable_returning);
			return equipmentCriticalityBaseTable_returning;
		}

		/// <summary>
		/// The destination table is filled by the activity; this method adds nothing to the
		/// condition or options.
		/// </summary>
		void IPlantObjectManagement.ListEquipmentCriticality(EquipmentCriticalityBase condition, ElredorQueryOptions options, EquipmentCriticalityBaseTable destination)
		{
			plantObjectManagementListEquipmentCriticality.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Creates an EquipmentObjCategoryTable and delegates to the filling overload through the
		/// interface cast.
		/// </summary>
		EquipmentObjCategoryTable IPlantObjectManagement.ListEquipmentObjCategory(EquipmentObjCategory condition, ElredorQueryOptions options)
		{
			EquipmentObjCategoryTable equipmentObjCategoryTable_returning = new EquipmentObjCategoryTable();
			((IPlantObjectManagement)this).ListEquipmentObjCategory(condition, options, equipmentObjCategoryTable_returning);
			return equipmentObjCategoryTable_returning;
		}

		/// <summary>
		/// Runs the category list activity with the given condition and options into the
		/// destination table.
		/// </summary>
		void IPlantObjectManagement.ListEquipmentObjCategory(EquipmentObjCategory condition, ElredorQueryOptions options, EquipmentObjCategoryTable destination)
		{
			plantObjectManagementListEquipmentObjCategory.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Creates the group table and delegates; the cast to the interface is needed because both
		/// overloads are explicit interface members.
		/// </summary>
		EquipmentObjectGroupBaseTable IPlantObjectManagement.ListEquipmentObjectGroup(EquipmentObjectGroupBase condition, ElredorQueryOptions options)
		{
			EquipmentObjectGroupBaseTable equipmentObjectGroupBaseTable_returning = new EquipmentObjectGroupBaseTable();
			((IPlantObjectManagement)this).ListEquipmentObjectGroup(condition, options, equipmentObjectGroupBaseTable_returning);
			return equipmentObjectGroupBaseTable_returning;
		}

		void IPlantObjectManagement.ListEquipmentObjectGroup(EquipmentObjectGroupBase condition, ElredorQueryOptions options, EquipmentObjectGroupBaseTable destination)
		{
			plantObjectManagementListEquipmentObjectGroup.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Lists currencies by creating a table and passing it to the filling overload below.
		/// </summary>
		IsoCurrencyTable IPlantObjectManagement.ListIsoCurrency(IsoCurrency condition, ElredorQueryOptions options)
		{
			IsoCurrencyTable isoCurrencyTable_returning = new IsoCurrencyTable();
			((IPlantObjectManagement)this).ListIsoCurrency(condition, options, isoCurrencyTable_returning);
			return isoCurrencyTable_returning;
		}

		void IPlantObjectManagement.ListIsoCurrency(IsoCurrency condition, ElredorQueryOptions options, IsoCurrencyTable destination)
		{
			plantObjectManagementListIsoCurrency.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same create-and-delegate pattern for manufacturer records.
		/// </summary>
		ManufacturerInfoBaseTable IPlantObjectManagement.ListManufacturerInfo(ManufacturerInfoBase condition, ElredorQueryOptions options)
		{
			ManufacturerInfoBaseTable manufacturerInfoBaseTable_returning = new ManufacturerInfoBaseTable();
			((IPlantObjectManagement)this).ListManufacturerInfo(condition, options, manufacturerInfoBaseTable_returning);
			return manufacturerInfoBaseTable_returning;
		}

		void IPlantObjectManagement.ListManufacturerInfo(ManufacturerInfoBase condition, ElredorQueryOptions options, ManufacturerInfoBaseTable destination)
		{
			plantObjectManagementListManufacturerInfo.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same create-and-delegate pattern for part catalog records.
		/// </summary>
		PartCatalogBaseTable IPlantObjectManagement.ListPartCatalog(PartCatalogBase condition, ElredorQueryOptions options)
		{
			PartCatalogBaseTable partCatalogBaseTable_returning = new PartCatalogBaseTable();
			((IPlantObjectManagement)this).ListPartCatalog(condition, options, partCatalogBaseTable_returning);
			return partCatalogBaseTable_returning;
		}

		void IPlantObjectManagement.ListPartCatalog(PartCatalogBase condition, ElredorQueryOptions options, PartCatalogBaseTable destination)
		{
			plantObjectManagementListPartCatalog.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same pattern with the serial-part list types; the activity field name matches the method
		/// name, not the record type name.
		/// </summary>
		PlantSerialPartEquipLovTable IPlantObjectManagement.ListPartSerialCatalog(PlantSerialPartEquipLov condition, ElredorQueryOptions options)
		{
			PlantSerialPartEquipLovTable plantSerialPartEquipLovTable_returning = new PlantSerialPartEquipLovTable();
			((IPlantObjectManagement)this).ListPartSerialCatalog(condition, options, plantSerialPartEquipLovTable_returning);
			return plantSerialPartEquipLovTable_returning;
		}

		void IPlantObjectManagement.ListPartSerialCatalog(PlantSerialPartEquipLov condition, ElredorQueryOptions options, PlantSerialPartEquipLovTable destination)
		{
			plantObjectManagementListPartSerialCatalog.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same create-and-delegate pattern for design part records.
		/// </summary>
		PlantDesignPartBaseTable IPlantObjectManagement.ListPlantDesignPart(PlantDesignPartBase condition, ElredorQueryOptions options)
		{
			PlantDesignPartBaseTable plantDesignPartBaseTable_returning = new PlantDesignPartBaseTable();
			((IPlantObjectManagement)this).ListPlantDesignPart(condition, options, plantDesignPartBaseTable_returning);
			return plantDesignPartBaseTable_returning;
		}

		void IPlantObjectManagement.ListPlantDesignPart(PlantDesignPartBase condition, ElredorQueryOptions options, PlantDesignPartBaseTable destination)
		{
			plantObjectManagementListPlantDesignPart.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Lists full PlantObject records; the base list below uses the separate PlantObjectBase
		/// types and activity.
		/// </summary>
		PlantObjectTable IPlantObjectManagement.ListPlantObject(PlantObject condition, ElredorQueryOptions options)
		{
			PlantObjectTable plantObjectTable_returning = new PlantObjectTable();
			((IPlantObjectManagement)this).ListPlantObject(condition, options, plantObjectTable_returning);
			return plantObjectTable_returning;
		}

		/// <summary>
		/// The condition is a PlantObject, so the activity reads its filter values from that
		/// object's fields.
		/// </summary>
		void IPlantObjectManagement.ListPlantObject(PlantObject condition, ElredorQueryOptions options, PlantObjectTable destination)
		{
			plantObjectManagementListPlantObject.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Uses the base record types, so results come back as PlantObjectBaseTable and not
		/// PlantObjectTable.
		/// </summary>
		PlantObjectBaseTable IPlantObjectManagement.ListPlantObjectBase(PlantObjectBase condition, ElredorQueryOptions options)
		{
			PlantObjectBaseTable plantObjectBaseTable_returning = new PlantObjectBaseTable();
			((IPlantObjectManagement)this).ListPlantObjectBase(condition, options, plantObjectBaseTable_returning);
			return plantObjectBaseTable_returning;
		}

		void IPlantObjectManagement.ListPlantObjectBase(PlantObjectBase condition, ElredorQueryOptions options, PlantObjectBaseTable destination)
		{
			plantObjectManagementListPlantObjectBase.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same create-and-delegate pattern for object class records.
		/// </summary>
		PlantObjectClassTable IPlantObjectManagement.ListPlantObjectClass(PlantObjectClass condition, ElredorQueryOptions options)
		{
			PlantObjectClassTable plantObjectClassTable_returning = new PlantObjectClassTable();
			((IPlantObjectManagement)this).ListPlantObjectClass(condition, options, plantObjectClassTable_returning);
			return plantObjectClassTable_returning;
		}

		void IPlantObjectManagement.ListPlantObjectClass(PlantObjectClass condition, ElredorQueryOptions options, PlantObjectClassTable destination)
		{
			plantObjectManagementListPlantObjectClass.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// The four code list pairs from here on are alike apart from the number in their types and
		/// activity fields; each pair must use the matching field.
		/// </summary>
		PlantObjectCode1LovTable IPlantObjectManagement.ListPlantObjectCode1Lov(PlantObjectCode1Lov condition, ElredorQueryOptions options)
		{
			PlantObjectCode1LovTable plantObjectCode1LovTable_returning = new PlantObjectCode1LovTable();
			((IPlantObjectManagement)this).ListPlantObjectCode1Lov(condition, options, plantObjectCode1LovTable_returning);
			return plantObjectCode1LovTable_returning;
		}

		void IPlantObjectManagement.ListPlantObjectCode1Lov(PlantObjectCode1Lov condition, ElredorQueryOptions options, PlantObjectCode1LovTable destination)
		{
			plantObjectManagementListPlantObjectCode1Lov.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same pattern as the Code1 list, through the Code2 types and activity.
		/// </summary>
		PlantObjectCode2LovTable IPlantObjectManagement.ListPlantObjectCode2Lov(PlantObjectCode2Lov condition, ElredorQueryOptions options)
		{
			PlantObjectCode2LovTable plantObjectCode2LovTable_returning = new PlantObjectCode2LovTable();
			((IPlantObjectManagement)this).ListPlantObjectCode2Lov(condition, options, plantObjectCode2LovTable_returning);
			return plantObjectCode2LovTable_returning;
		}

		void IPlantObjectManagement.ListPlantObjectCode2Lov(PlantObjectCode2Lov condition, ElredorQueryOptions options, PlantObjectCode2LovTable destination)
		{
			plantObjectManagementListPlantObjectCode2Lov.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same pattern as the Code1 list, through the Code3 types and activity.
		/// </summary>
		PlantObjectCode3LovTable IPlantObjectManagement.ListPlantObjectCode3Lov(PlantObjectCode3Lov condition, ElredorQueryOptions options)
		{
			PlantObjectCode3LovTable plantObjectCode3LovTable_returning = new PlantObjectCode3LovTable();
			((IPlantObjectManagement)this).ListPlantObjectCode3Lov(condition, options, plantObjectCode3LovTable_returning);
			return plantObjectCode3LovTable_returning;
		}

		void IPlantObjectManagement.ListPlantObjectCode3Lov(PlantObjectCode3Lov condition, ElredorQueryOptions options, PlantObjectCode3LovTable destination)
		{
			plantObjectManagementListPlantObjectCode3Lov.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same pattern as the Code1 list, through the Code4 types and activity.
		/// </summary>
		PlantObjectCode4LovTable IPlantObjectManagement.ListPlantObjectCode4Lov(PlantObjectCode4Lov condition, ElredorQueryOptions options)
		{
			PlantObjectCode4LovTable plantObjectCode4LovTable_returning = new PlantObjectCode4LovTable();
			((IPlantObjectManagement)this).ListPlantObjectCode4Lov(condition, options, plantObjectCode4LovTable_returning);
			return plantObjectCode4LovTable_returning;
		}

		void IPlantObjectManagement.ListPlantObjectCode4Lov(PlantObjectCode4Lov condition, ElredorQueryOptions options, PlantObjectCode4LovTable destination)
		{
			plantObjectManagementListPlantObjectCode4Lov.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Same create-and-delegate pattern for plant base records.
		/// </summary>
		PlantPlantBaseTable IPlantObjectManagement.ListPlantPlantBase(PlantPlantBase condition, ElredorQueryOptions options)
		{
			PlantPlantBaseTable plantPlantBaseTable_returning = new PlantPlantBaseTable();
			((IPlantObjectManagement)this).ListPlantPlantBase(condition, options, plantPlantBaseTable_returning);
			return plantPlantBaseTable_returning;
		}

		void IPlantObjectManagement.ListPlantPlantBase(PlantPlantBase condition, ElredorQueryOptions options, PlantPlantBaseTable destination)
		{
			plantObjectManagementListPlantPlantBase.ExecuteReader(new ElredorActivityQueryRow(condition, options, destination));
		}

		/// <summary>
		/// Creates the buyer table and fills it through the three-argument ListPurchBuyer overload
		/// reached by the interface cast.
		/// </summary>
		PurchBuyerTable IPlantObjectManagement.ListPurchBuyer(PurchBuyer condition, ElredorQueryOptions options)
		{
			PurchBuyerTable purchBuyerTable_returning = new PurchBuyerTable();
			((IPlantObjectManagement)this).ListPurchBuyer(condition, options, purchBuyerTable_returning);
			// Returns the filled table to the caller, empty if the query matched nothing.
			return purchBuyerTable_returning;
		}
	}
}
