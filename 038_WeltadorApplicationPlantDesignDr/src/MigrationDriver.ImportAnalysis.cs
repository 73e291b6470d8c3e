/*
 * Analyses the records of an inbound package one business object type at a time. For each type,
 * AnalyzeImportBusinessObj turns the package nodes into parameter tables and picks that type's
 * driver. The driver first queries once for what already exists, then analyses each record, and
 * its resulting business object is stored in the record's instance entry. Abort checks, progress
 * and a passed/failed summary are raised as events along the way. The importPlant and
 * importStandard fields carry the plant and standard from the Plant and ConfigStandard passes to
 * later passes; a type analysed before them sees null and gets sequence numbers of 0.
 */
using System;
using System.Collections;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesign.Driver
{
	public partial class MigrationDriver
	{
		/// <summary>
		/// Set after the ConfigStandard pass, or by a lookup from the job settings during the
		/// Object pass. Later passes read its StdSq, and several drivers receive it directly. It is
		/// null until one of those sets it.
		/// </summary>
		private PlantStandard importStandard;
		/// <summary>
		/// Set after the Plant pass from plantDriver.PlantObject. It supplies PltSq and, when no
		/// standard is known, the fallback StdSq.
		/// </summary>
		private PlantPlant importPlant;

		/// <summary>
		/// Analyses all records of one business object type of the inbound package: runs the
		/// driver's preparatory queries for the whole batch, then the driver's AnalyzeImport for
		/// each record, keeps the row found or built in slot 2 of the instance entry, and reports
		/// the passed and failed counts.
		/// </summary>
		private void AnalyzeImportBusinessObj(AIBusinessObjectType type)
		{
			// The abort check comes first, so a cancelled analysis stops before any nodes are read
			// or queries run.
			this.OnCheckingAnalyzeAbort();
			this.OnSearchingObjects(type);

			Hashtable nodes = GetBuisnessObjectNodes(type);
			// DesignPart records are built together with their site. Group, DocumentIssue and
			// Template records are built with the named aggregate of child nodes. Every other type
			// uses the plain parameters.
			ArrayList bos = type == AIBusinessObjectType.DesignPart ? GetParametersForImportObjectsWithSite(nodes)
				: type == AIBusinessObjectType.Group ? GetParametersForImportObjectsInBOsWithAggregates(nodes, "TechnicalGroupSpecifications")
				: type == AIBusinessObjectType.DocumentIssue ? GetParametersForImportObjectsInBOsWithAggregates(nodes, "Files")
				: type == AIBusinessObjectType.Template ? GetParametersForImportObjectsInBOsWithAggregates(nodes, "TechnicalAttributeValueDefinitions")
				: GetParametersForImportObjects(nodes);
			// The standard comes from the package or the job; failing both, from the plant imported into.
			double stdSq = importStandard != null ? importStandard.StdSq.GetValue(0) : importPlant != null ? importPlant.StdSq.GetValue(0) : 0;
			// Without a plant, pltSq is 0. For example, importStandard null and importPlant with
			// StdSq 7 give stdSq 7; if both are null, stdSq is 0 as well.
			double pltSq = importPlant != null ? importPlant.PltSq.GetValue(0) : 0;
			// Stays null when the batch is empty for a type other than Plant or ConfigStandard.
			// The loop below then does not run, and no instance entry is written.
			DriverBase driver = null;

			// Preparatory queries: each driver looks up in one go what already exists for the batch.
			// An empty batch needs none; only a package without plant or standard is reported on.
			if (bos.Count > 0 || type == AIBusinessObjectType.Plant || type == AIBusinessObjectType.ConfigStandard)
			switch (type)
			{
				case AIBusinessObjectType.Plant:
					driver = plantDriver;
					// With no plant record in the package, the driver is told to handle the
					// missing plant instead. No record is looped over afterwards, but importPlant
					// is still taken from the driver below.
					if (bos.Count == 0) plantDriver.AnalyzeImportWhenNullPlantInstance(jobDriver);
					break;
				case AIBusinessObjectType.Object:
					driver = objectDriver;
					// When no standard is known yet, it is looked up from the job's settings and
					// kept in the field, so later passes see it too. stdSq changes only if the
					// lookup finds a standard; otherwise it keeps the plant fallback or 0.
					if (importStandard == null && (importStandard = QueryImportStandard()) != null)
						stdSq = importStandard.StdSq.GetValue(0);
					objectDriver.GetKeyAValuesForObjectsImported(stdSq, bos);
					objectDriver.QueryObjects(stdSq, pltSq);
					break;
				case AIBusinessObjectType.RelationType:
					driver = objectRelationTypeDriver;
					objectRelationTypeDriver.QueryRelationTypes();
					break;
				case AIBusinessObjectType.ConfigStandard:
					driver = standardDriver;
					// As with the plant, an empty ConfigStandard batch is handed to the driver's
					// own handling of a missing standard.
					if (bos.Count == 0) standardDriver.AnalyzeImportWhenNullStdInstance(jobDriver);
					break;
				case AIBusinessObjectType.IDModel:
					driver = keyLabelModelDriver;
					keyLabelModelDriver.QueryKeyLabelModels(stdSq, bos);
					break;
				case AIBusinessObjectType.IDSeparator:
					driver = identitySeperatorDriver;
					identitySeperatorDriver.QueryIdentitySeparators(stdSq);
					identitySeperatorDriver.QueryClassesForAnalyzeImport(stdSq, bos, this);
					break;
				case AIBusinessObjectType.Class:
					driver = classDriver;
					classDriver.QueryClasses(stdSq, bos);
					break;
				case AIBusinessObjectType.ClassRelation:
					driver = classRelationDriver;
					classRelationDriver.QueryClassRelations(stdSq, bos, this);
					classRelationDriver.QueryClassesForAnalyzeImport(stdSq, bos, this);
					break;
				case AIBusinessObjectType.ClassProperty:
					driver = classPropertiesDriver;
					// This query is fed the Class nodes of the whole package rather than this
					// batch. The template, group and characteristic queries below likewise use
					// TechnicalClass and Class nodes.
					classPropertiesDriver.QueryClassProperties(stdSq, GetBuisnessObjectNodes(AIBusinessObjectType.Class), this);
					break;
				case AIBusinessObjectType.ClassDesignPartKeyModel:
					driver = classDesignPartKeyModelDriver;
					classDesignPartKeyModelDriver.QueryClassDesignPartKeyModels(stdSq, bos);
					classDesignPartKeyModelDriver.QueryClassesForAnalyzeImport(stdSq, bos, this);
					break;
				case AIBusinessObjectType.ClassObjectKeyModel:
					driver = classObjKeyModelDriver;
					classObjKeyModelDriver.QueryClassObjectKeyModels(stdSq, bos);
					classObjKeyModelDriver.QueryClassesForAnalyzeImport(stdSq, bos, this);
					break;
				case AIBusinessObjectType.TechnicalClass:
					driver = technicalClassDefinitionDriver;
					technicalClassDefinitionDriver.QueryTechnicalClasses(bos);
					break;
				case AIBusinessObjectType.Template:
					driver = technicalClassTemplatesDriver;
					technicalClassTemplatesDriver.QueryTechnicalTemplates(GetBuisnessObjectNodes(AIBusinessObjectType.TechnicalClass));
					break;
				case AIBusinessObjectType.UnitOfMeasure:
					driver = unitOfMeasureDriver;
					unitOfMeasureDriver.QueryUnitsOfMeasures(bos);
					break;
				case AIBusinessObjectType.Attribute:
					driver = technicalAttributeDefinitionDriver;
					technicalAttributeDefinitionDriver.QueryAttributes(bos);
					break;
				case AIBusinessObjectType.Group:
					driver = technicalGroupDefinitionDriver;
					technicalGroupDefinitionDriver.QueryTechnicalGroups(GetBuisnessObjectNodes(AIBusinessObjectType.TechnicalClass));
					break;
				case AIBusinessObjectType.ObjectClassChars:
					driver = techClassObjClassRelationDriver;
					techClassObjClassRelationDriver.QueryTechnicalClassObjClassRelations(stdSq, GetBuisnessObjectNodes(AIBusinessObjectType.TechnicalClass), GetBuisnessObjectNodes(AIBusinessObjectType.Class));
					techClassObjClassRelationDriver.QueryClassesForAnalyzeImport(stdSq, bos, this);
					break;
				case AIBusinessObjectType.DesignPartClassChars:
					driver = techClassArtClassRelationDriver;
					techClassArtClassRelationDriver.QueryTechnicalClassArtClassRelations(stdSq, GetBuisnessObjectNodes(AIBusinessObjectType.TechnicalClass), GetBuisnessObjectNodes(AIBusinessObjectType.Class));
					techClassArtClassRelationDriver.QueryClassesForAnalyzeImport(stdSq, bos, this);
					break;
				case AIBusinessObjectType.DocumentClass:
					driver = docClassDriver;
					docClassDriver.QueryDocumentClasses(bos);
					break;
				case AIBusinessObjectType.DesignPart:
					driver = designPartDriver;
					// Collected before GetKeyAValuesForDesignPartsImported runs, and records
					// without a KEYA are left out. QueryPlantDesignParts therefore gets only the
					// KEYA values the records carry at this point.
					ArrayList keyAs = new ArrayList();
					foreach (Hashtable bo in bos)
						if (((Hashtable)bo["Instance"])["KEYA"] != null) keyAs.Add(((Hashtable)bo["Instance"])["KEYA"]);
					designPartDriver.GetKeyAValuesForDesignPartsImported(stdSq, bos);
					designPartDriver.QueryPlantDesignParts(stdSq, keyAs);
					break;
				case AIBusinessObjectType.DesignPartBOM:
					driver = designPartBillOfMaterialDriver;
					designPartBillOfMaterialDriver.QueryDesignPartBOMs(stdSq, GetBuisnessObjectNodes(AIBusinessObjectType.DesignPart));
					designPartBillOfMaterialDriver.QueryDesignPartsForAnalyzeImport(stdSq, bos, this);
					break;
				case AIBusinessObjectType.DesignObjectBOM:
					driver = objectBillOfMaterialDriver;
					// Object BOMs are searched by the package's Object nodes, with both the
					// standard and the plant sequence.
					objectBillOfMaterialDriver.QueryObjectBOMs(stdSq, pltSq, GetBuisnessObjectNodes(AIBusinessObjectType.Object), this);
					objectBillOfMaterialDriver.QueryDesignPartsForAnalyzeImport(stdSq, bos, this);
					break;
				case AIBusinessObjectType.DesignObjectConn:
					driver = objectConnectionDriver;
					objectConnectionDriver.QueryObjectConnections(pltSq, GetBuisnessObjectNodes(AIBusinessObjectType.Object));
					objectConnectionDriver.QueryObjectsForAnalyzeImport(stdSq, pltSq, bos, this);
					break;
				case AIBusinessObjectType.DocumentTitle:
					driver = documentTitleDriver;
					documentTitleDriver.QueryDocumentTitles(bos);
					break;
				case AIBusinessObjectType.DocumentIssue:
					driver = documentIssueDriver;
					documentIssueDriver.QueryDocumentIssues(bos);
					break;
				case AIBusinessObjectType.DocumentStructure:
					driver = documentStructureDriver;
					// Structures are queried by the DocumentIssue records, built as plain
					// parameters without their Files aggregate, not by this batch.
					documentStructureDriver.QueryDocumentStructures(GetParametersForImportObjects(GetBuisnessObjectNodes(AIBusinessObjectType.DocumentIssue)));
					break;
				case AIBusinessObjectType.DocumentObjectConn:
					driver = documentObjectConnectionDriver;
					// Connections are searched by the package's Object and DocumentIssue records,
					// both built as plain parameters.
					documentObjectConnectionDriver.QueryDocObjConnections(GetParametersForImportObjects(GetBuisnessObjectNodes(AIBusinessObjectType.Object)), GetParametersForImportObjects(GetBuisnessObjectNodes(AIBusinessObjectType.DocumentIssue)));
					documentObjectConnectionDriver.QueryObjectsForAnalyzeImport(stdSq, pltSq, bos, this);
					break;
				case AIBusinessObjectType.DocumentDesignPartConn:
					driver = documentDesignPartConnectionDriver;
					documentDesignPartConnectionDriver.QueryDocArtConnections(GetParametersForImportObjects(GetBuisnessObjectNodes(AIBusinessObjectType.DesignPart)), GetParametersForImportObjects(GetBuisnessObjectNodes(AIBusinessObjectType.DocumentIssue)));
					documentDesignPartConnectionDriver.QueryDesignPartsForAnalyzeImport(stdSq, bos, this);
					break;
			}

			// These counters are fields shared across passes, so they are zeroed before each
			// type's records are counted.
			businessObjectCount = 0;
			errorneousCount = 0;
			this.OnSubImportAnalyzeStart(bos.Count);
			// whether the package holds plants / standards does not change while its records are analysed
			bool packageHasPlant = type == AIBusinessObjectType.Object && GetBuisnessObjectNodes(AIBusinessObjectType.Plant).Count > 0;
			bool packageHasStandard = type == AIBusinessObjectType.DesignPart && GetBuisnessObjectNodes(AIBusinessObjectType.ConfigStandard).Count > 0;
			foreach (Hashtable bo in bos)
			{
				this.OnCheckingAnalyzeAbort();
				// isValid and isIgnore are read after the driver call. Resetting them here keeps
				// one record's result from carrying over to the next.
				isValid = true;
				isIgnore = false;
				switch (type)
				{
					case AIBusinessObjectType.Plant: plantDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.Object: objectDriver.AnalyzeImport(jobDriver, bo, this, importPlant, packageHasPlant); break;
					case AIBusinessObjectType.RelationType: objectRelationTypeDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.ConfigStandard: standardDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.IDModel: keyLabelModelDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.IDSeparator: identitySeperatorDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.Class: classDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.ClassRelation: classRelationDriver.AnalyzeImport(jobDriver, bo, this, importStandard); break;
					case AIBusinessObjectType.ClassProperty: classPropertiesDriver.AnalyzeImport(jobDriver, bo, this, importStandard); break;
					case AIBusinessObjectType.ClassDesignPartKeyModel: classDesignPartKeyModelDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.ClassObjectKeyModel: classObjKeyModelDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.TechnicalClass: technicalClassDefinitionDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.Template: technicalClassTemplatesDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.UnitOfMeasure: unitOfMeasureDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.Attribute: technicalAttributeDefinitionDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.Group: technicalGroupDefinitionDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.ObjectClassChars: techClassObjClassRelationDriver.AnalyzeImport(jobDriver, bo, this, importStandard); break;
					case AIBusinessObjectType.DesignPartClassChars: techClassArtClassRelationDriver.AnalyzeImport(jobDriver, bo, this, importStandard); break;
					case AIBusinessObjectType.DocumentClass: docClassDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.DesignPart: designPartDriver.AnalyzeImport(jobDriver, bo, this, importStandard, packageHasStandard); break;
					case AIBusinessObjectType.DesignPartBOM: designPartBillOfMaterialDriver.AnalyzeImport(jobDriver, bo, this, importStandard); break;
					case AIBusinessObjectType.DesignObjectBOM: objectBillOfMaterialDriver.AnalyzeImport(jobDriver, bo, this, importPlant); break;
					case AIBusinessObjectType.DesignObjectConn: objectConnectionDriver.AnalyzeImport(jobDriver, bo, this, importPlant); break;
					case AIBusinessObjectType.DocumentTitle: documentTitleDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.DocumentIssue:
						ArrayList issuesForTitle = new ArrayList();
						// A fresh list is built for each record. GetDocIssueForDocTitle fills it
						// from the whole batch, and it is handed with the record to the issue
						// driver.
						GetDocIssueForDocTitle(bo, bos, issuesForTitle);
						documentIssueDriver.AnalyzeImport(jobDriver, bo, issuesForTitle, this);
						break;
					case AIBusinessObjectType.DocumentStructure: documentStructureDriver.AnalyzeImport(jobDriver, bo, this); break;
					case AIBusinessObjectType.DocumentObjectConn: documentObjectConnectionDriver.AnalyzeImport(jobDriver, bo, this, importPlant); break;
					case AIBusinessObjectType.DocumentDesignPartConn: documentDesignPartConnectionDriver.AnalyzeImport(jobDriver, bo, this, importStandard); break;
					// AttributeValueDefinition and GroupSpecification have no analysis of their own:
					// they are analysed with their attribute and group.
				}
				// The entry is found by the record's GUID. A missing key, or a value that is not
				// an array, gives null; the record is then still counted, but nothing is stored.
				Array entry = instanceObjects[((Hashtable)bo["Instance"])["GUID"]] as Array;
				// driver.BusinessObject is read right after this record's AnalyzeImport, so it
				// holds the row found or built for this record.
				if (driver != null && entry != null)
					entry.SetValue(driver.BusinessObject, (int)AIAliasIndex.BusinessObjectInstance);
				// Ignored records count as neither passed nor failed. For example, 5 records with
				// 1 ignored and 1 invalid give 3 passed and 1 failed.
				if (!isIgnore)
				{
					if (isValid) businessObjectCount++; else errorneousCount++;
				}
				this.OnSubSerializationProgress(type);
			}
			this.OnSubImportAnalyzeFinnish();

			// The plant is taken from the driver even for an empty batch. For standards, a
			// non-empty batch takes StandardObject but keeps the earlier importStandard when that
			// is null. An empty batch keeps the earlier one, or looks one up from the job settings
			// if none was known.
			if (type == AIBusinessObjectType.Plant)
				importPlant = plantDriver.PlantObject;
			else if (type == AIBusinessObjectType.ConfigStandard)
				importStandard = bos.Count > 0 ? standardDriver.StandardObject ?? importStandard : importStandard ?? QueryImportStandard();

			// The summary carries the type's name along with both counts. It is raised after
			// importPlant or importStandard has been updated.
			this.OnAnalyzeImportMessage(businessObjectCount, errorneousCount, type.ToString());
			this.OnImportAnalyzeProgress(type);
		}

		/// <summary>
		/// The standard the job imports into, by the name stored in the job's import settings.
		/// </summary>
		private PlantStandard QueryImportStandard()
		{
			// Reads the standard's name from the job's IMPORT settings.
			string stdName = jobDriver.GetJobPropertyValue("IMPORT", "STANDARD", "STANDARD_NAME");
			// An empty name yields null without a query, so callers keep the plant's StdSq or 0.
			return stdName.Equals("") ? null : standardDriver.QueryStandard(stdName);
		}
	}
}
