/*
 * Drives job J1's parts, objects and documents branches through export, analysis and import,
 * building on PlantDesignConfigurationTests through a contained instance whose program fixture it
 * shares. SetUp ticks the requested branches plus Parts, PartStandard and DesignPart, sets up
 * plant objects and a unit, and saves design parts DP-100 and DP-200. Each test saves rows through
 * a ServerInterface and registers the exact query texts and activity answers the export needs on
 * the test server. It then runs ExportAnalyseImport with a callback that follows the package's ID
 * references and sometimes edits the package before analysis. Some tests run the cycle again to
 * check what the first import left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Weltador.Application.PlantDesign.Driver;
using Weltador.Application.PlantDesignManagement;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Buffer;
using Weltador.Stubs.FileTransfer;
using Xunit;
using DocumentFile = Weltador.Application.DocumentManagement.DocumentFile;
using DocumentIssue = Weltador.Application.DocumentManagement.DocumentIssue;

namespace Weltador.Tests.Part017
{
    /// <summary>
    /// The Export tab's Parts, Objects and Documents branches of 045, each exported and its package analysed and imported back.
    /// </summary>
    public class PlantDesignPartsTests : IDisposable
    {
        /// <summary>
        /// Owns the whole fixture. Disposing it disposes the shared program.
        /// </summary>
        private readonly PlantDesignConfigurationTests configuration = new PlantDesignConfigurationTests();
        /// <summary>
        /// Forwards to the configuration instance's program, so both classes act on the same server
        /// and form.
        /// </summary>
        private PlantDesignProgramTests program { get { return configuration.program; } }

        public void Dispose()
        {
            configuration.Dispose();
        }

        /// <summary>
        /// Job J1 with STD7, P1's pumps and the given branches ticked (with the branches the tree ticks with them),
        /// and design parts DP-100 and DP-200 of STD7 on the server.
        /// </summary>
        private ServerInterface SetUp(params string[] branches)
        {
            // configuration.SetUp also ticks ConfigStandard and saves standard 7, which the parts
            // below use as ArtstdSq and StdSq.
            ServerInterface plantDesign = configuration.SetUp(branches.Concat(new[] { "Parts", "PartStandard", "DesignPart" }).ToArray());
            program.SetUpPlantObjects();
            PlantDesignCharacteristicsTests.SaveUnit(program, plantDesign);
            // Filters on standard 7, Available state and latest version. The two parts saved below
            // meet all three, hence a count of 2.
            program.server.SetPlsqlRows("SELECT count(*) FROM PLANT_ARTICLE where std_sq = 7 and OBJSTATE = 'Available' and LATEST_VERSION_DB = '1'", new Dictionary<string, object> { { "COUNT(*)", 2 } });
            // i = 1 gives ArticleSq 201, key DP-100 and KeyRef "KEYA=DP-100^". i = 2 gives 202,
            // DP-200 and "KEYA=DP-200^".
            for (int i = 1; i <= 2; i++)
            {
                PlantDesignPart part = new PlantDesignPart();
                part.ArticleSq.SetValue(200 + i);
                part.ArticleVersion.SetValue(1);
                part.ArtstdSq.SetValue(7);
                part.StdSq.SetValue(7);
                part.Keya.SetValue("DP-" + i + "00");
                part.KeyRef.SetValue("KEYA=DP-" + i + "00^");
                // "Yes" and "Available" match the count query's filters. The package shows the
                // latest version as IsLatestVersion "True".
                part.LatestVersion.SetValue("Yes");
                part.Objstate.SetValue("Available");
                part.Site.SetValue("S1");
                part.UnitCode.SetValue("kg");
                plantDesign.PlantDesignPartManagement.SavePlantDesignPart(ref part);
            }
            return plantDesign;
        }

        [Fact]
        public void DesignPartsWithBomAndCharacteristicsExportAndAreReadBack()
        {
            ServerInterface plantDesign = SetUp("DesignPartBOM", "DesignPartChars");
            // Part 201 version 1 (DP-100) holds 2 of part 202 version 1 (DP-200).
            PlantDesignPartBillOfMaterial bom = new PlantDesignPartBillOfMaterial();
            bom.ArticleSq.SetValue(201);
            bom.ArticleVersion.SetValue(1);
            bom.ArtstdSq.SetValue(7);
            bom.SubSq.SetValue(202);
            bom.SubVersion.SetValue(1);
            bom.SubStdSq.SetValue(7);
            bom.Quantity.SetValue(2);
            plantDesign.PlantDesignPartBillOfMaterialManagement.SavePlantDesignPartBillOfMaterial(ref bom);
            TechnicalObjectSpecification characteristic = new TechnicalObjectSpecification();
            // The specification is attached to DP-100 by its KeyRef, under the PlantArticle LU
            // name.
            characteristic.KeyRef.SetValue("KEYA=DP-100^");
            characteristic.LuName.SetValue("PlantArticle");
            characteristic.TechnicalClass.SetValue("PUMPS");
            PlantTechnicalSpecNumericTable numerics = new PlantTechnicalSpecNumericTable();
            PlantTechnicalSpecNumeric weight = new PlantTechnicalSpecNumeric();
            weight.Attribute.SetValue("WEIGHT");
            weight.ClearDirty();
            numerics.Add(weight);
            characteristic.SpecNumerics.SetValue(numerics);
            plantDesign.PlantObjectTechnicalSpecificationManagement.SaveTechnicalObjectSpecification(ref characteristic);

            string report = configuration.ExportAnalyseImport(package =>
            {
                // Maps a part key to its package ID. The BOM and specification rows refer to parts
                // only by these IDs.
                Func<string, string> part = key => (string)package.Elements("DesignPart").Single(p => (string)p.Element("KeyA") == key).Attribute("ID");
                XElement dp100 = package.Elements("DesignPart").Single(p => (string)p.Attribute("ID") == part("DP-100"));
                // Version 1, site S1, and the "Yes" latest-version flag exported as "True".
                Assert.Equal(new[] { "1", "S1", "True" }, new[] { "Version", "Site", "IsLatestVersion" }.Select(n => (string)dp100.Element(n)).ToArray());
                // The part's Standard and UnitOfMeasure children are IDs of the single exported
                // standard and unit.
                Assert.Equal((string)package.Elements("Standard").Single().Attribute("ID"), (string)dp100.Element("Standard"));
                Assert.Equal((string)package.Elements("UnitOfMeasure").Single().Attribute("ID"), (string)dp100.Element("UnitOfMeasure"));
                XElement bomRow = package.Elements("DesignPartBillOfMaterial").Single();
                // The BOM row's children, in document order, are the super part ID, the sub part
                // ID and the quantity.
                Assert.Equal(new[] { part("DP-100"), part("DP-200"), "2" }, bomRow.Elements().Select(e => e.Value).ToArray());
                XElement specification = package.Elements("DesignPartTechnicalSpecification").Single();
                // The first two children are the part reference and the technical class. The
                // single attribute value gives the attribute name and its type, NUMERIC.
                Assert.Equal(new[] { part("DP-100"), "PUMPS" }, specification.Elements().Take(2).Select(e => e.Value).ToArray());
                Assert.Equal(new[] { "WEIGHT", "NUMERIC" }, specification.Descendants("TechnicalAttributeValue").Single().Elements().Select(e => e.Value).ToArray());
            });
            // Only the row-count prefix is matched here, so the error count is not checked.
            Assert.Contains("'Design part' - 2 ", report);
            Assert.Contains("'Design part BOM' - 1 ", report);
            Assert.Contains("INVOKE alice PlantDesignPartManagement.ImportDesignParts", program.server.Log);
            Assert.Contains("INVOKE alice PlantDesignPartBillOfMaterialManagement.ImportDesignPartBOM", program.server.Log);
        }

        [Fact]
        public void DesignPartBomEntryWithoutItsSuperPartIsAnalysedAsNotImported()
        {
            ServerInterface plantDesign = SetUp("DesignPartBOM");
            // This BOM row sets no Quantity. Only the super part reference matters to this test.
            PlantDesignPartBillOfMaterial bom = new PlantDesignPartBillOfMaterial();
            bom.ArticleSq.SetValue(201);
            bom.ArticleVersion.SetValue(1);
            bom.ArtstdSq.SetValue(7);
            bom.SubSq.SetValue(202);
            bom.SubVersion.SetValue(1);
            bom.SubStdSq.SetValue(7);
            plantDesign.PlantDesignPartBillOfMaterialManagement.SavePlantDesignPartBillOfMaterial(ref bom);

            // The super part reference is removed before analysis. Passing false stops after the
            // analysis, so nothing is imported.
            string report = configuration.ExportAnalyseImport(package => package.Elements("DesignPartBillOfMaterial").Single().Element("SuperDesignPart").Remove(), false);
            // The message names the row by its sub part DP-200. The referenced part's key is
            // empty, hence the double space.
            Assert.Contains("Design part bill of material (sub design part DP-200) : The referenced Design part  is not available.", report);
        }

        [Fact]
        public void ObjectLocatedInAnotherExportsItsLocationRelation()
        {
            // No branches beyond the defaults of configuration.SetUp are requested here.
            ServerInterface plantDesign = configuration.SetUp();
            program.SetUpPlantObjects();
            // Registers PLT_SQ and OBJECT_SQ as the key columns of PlantObjectManagement rows, so
            // the save below is known by plant 1 and object 102.
            program.server.SetKeys("PlantObjectManagement", "PLT_SQ", "OBJECT_SQ");
            PlantObject pump = new PlantObject();
            pump.PltSq.SetValue(1);
            pump.ObjectSq.SetValue(102);
            // Object 102 is placed in PUMP-01. The assert below expects the located object as
            // Source (PUMP-02) and its location as Target (PUMP-01).
            pump.LocationKeya.SetValue("PUMP-01");
            plantDesign.PlantObjectManagement.SavePlantObject(ref pump);

            configuration.ExportAnalyseImport(package =>
            {
                Func<string, string> pumpId = key => (string)package.Elements("Object").Single(o => (string)o.Element("KeyA") == key).Attribute("ID");
                XElement location = package.Elements("ObjectLocation").Single();
                Assert.Equal(new[] { pumpId("PUMP-02"), pumpId("PUMP-01") }, new[] { (string)location.Element("Source"), (string)location.Element("Target") });
            });
        }

        [Fact]
        public void DesignObjectBomAndConnectionsExportAndAreReadBack()
        {
            ServerInterface plantDesign = SetUp("Objects", "DesignObjectBOM", "DesignPartObjConn", "DesignObjectConnections", "RelationType");
            // Object 1/101 revision 1 is linked to part 201 version 1 (DP-100), with drawing
            // DWG-7.
            PlantArticleObject bom = new PlantArticleObject();
            bom.PltSq.SetValue(1);
            bom.ObjectSq.SetValue(101);
            bom.ObjectRevision.SetValue("1");
            bom.ArtstdSq.SetValue(7);
            bom.ArticleSq.SetValue(201);
            bom.ArticleVersion.SetValue(1);
            bom.DrawingNo.SetValue("DWG-7");
            plantDesign.PlantObjectBillOfMaterialManagement.SavePlantArticleObject(ref bom);
            // Adds relation type 101, which the connection rows below use.
            configuration.SaveRelationType(plantDesign);
            // the pumps with their key part, as the README's: the import holds them (two kept anew, without a key, would end the next export)
            program.server.SetKeys("PlantObjectManagement", "PLT_SQ", "OBJECT_SQ");
            // i = 1 gives object 101 with key PUMP-01. i = 2 gives 102 with PUMP-02.
            for (int i = 1; i <= 2; i++)
            {
                PlantObject pump = new PlantObject();
                pump.PltSq.SetValue(1);
                pump.ObjectSq.SetValue(100 + i);
                pump.Keya01.SetValue("PUMP-0" + i);
                plantDesign.PlantObjectManagement.SavePlantObject(ref pump);
            }
            // the export lists the pumps in the order it holds them
            foreach (string pumps in new[] { "101 or OBJECT_SQ = 102", "102 or OBJECT_SQ = 101" })
                program.server.SetPlsqlRows("SELECT * FROM PLANT_OBJECT_CONSIST WHERE PLT_SQ = 1 and (( OBJECT_SQ = " + pumps + ") or ( SUB_OBJECT_SQ = " + pumps.Replace("OBJECT_SQ", "SUB_OBJECT_SQ") + "))",
                    new Dictionary<string, object> { { "PLT_SQ", 1 }, { "OBJECT_SQ", 101 }, { "OBJECT_REVISION", "1" }, { "SUB_PLT_SQ", 1 }, { "SUB_OBJECT_SQ", 102 },
                        { "SUB_OBJECT_REVISION", "1" }, { "RELATION_TYPE", 101 }, { "SORT_SQ", 1 }, { "SUB_SORT_SQ", 1 } });

            string report = configuration.ExportAnalyseImport(package =>
            {
                Func<string, string> pump = key => (string)package.Elements("Object").Single(o => (string)o.Element("KeyA") == key).Attribute("ID");
                XElement objectBom = package.Elements("ObjectBillOfMaterial").Single();
                // The BOM row refers to PUMP-01 and DP-100 by ID, and carries the drawing number
                // as text.
                Assert.Equal(pump("PUMP-01"), (string)objectBom.Element("Object"));
                Assert.Equal((string)package.Elements("DesignPart").Single(p => (string)p.Element("KeyA") == "DP-100").Attribute("ID"), (string)objectBom.Element("DesignPart"));
                Assert.Equal("DWG-7", (string)objectBom.Element("DrawingNumber"));
                XElement connection = package.Elements("ObjectConnection").Single();
                Assert.Equal(pump("PUMP-01"), (string)connection.Element("SuperObject"));
                Assert.Equal(pump("PUMP-02"), (string)connection.Element("SubObject"));
                // The connection's relation type ID leads to type 101, exported as SUPER101.
                Assert.Equal("SUPER101", (string)package.Elements("ObjectRelationType").Single(r => (string)r.Attribute("ID") == (string)connection.Element("RelationType")).Element("RelationType"));
            });
            Assert.Contains("'Design object BOM' - 1 ", report);
            Assert.Contains("'Design object connection' - 1 ", report);
            Assert.Contains("INVOKE alice PlantObjectBillOfMaterialManagement.ImportObjectBOM", program.server.Log);
            Assert.Contains("INVOKE alice PlantObjectConnectionManagement.ImportObjectConnections", program.server.Log);

            // the next export holds the BOM row and the connection once (the import kept its own rows, not the pumps and parts they name) and goes through again
            report = configuration.ExportAnalyseImport(package =>
            {
                // Single fails if the first import added a second copy of either row.
                Assert.Single(package.Elements("ObjectBillOfMaterial"));
                Assert.Single(package.Elements("ObjectConnection"));
            });
            // The full text is matched this time, so the second pass must have no errors.
            Assert.Contains("'Design object BOM' - 1 rows, 0 errors", report);
        }

        [Fact]
        public void DocumentsExportWithTheirFileStructureAndConnectionsAndAreReadBack()
        {
            SetUp("Documents", "DocumentTitle", "DocumentIssue", "DocumentFile", "DocumentStructure", "DocumentObjectConn", "DesignObjectDocConn", "DocDesignPartConn", "DesignPartDocConn");
            ElredorConnection connection = new ElredorConnection(program.server.Url, "alice", "secret");
            connection.CatchExceptions = false;
            // a new document takes its sheet and revision from the package (the Import tab's choice), and its number: the class's number generator is not ADVANCED
            new JobPropertyDriver { Connection = connection }.SaveJobProperty("J1", "IMPORT", "DocumentIssue", "CreatingDocTitleorSheet", "IntegrationPackage");
            program.server.SetActivityAnswer("DocumentOperationsManagement", "GetDocClassDefault", new Dictionary<string, object> { { "__RESULT", "BASIC" } });
            // Declares the key columns for issues, files and titles on the test server, so later
            // saves are matched to existing rows by these keys.
            program.server.SetKeys("DocumentIssueManagement", "DOC_CLASS", "DOC_NO", "DOC_SHEET", "DOC_REV");
            program.server.SetKeys("DocumentFileManagement", "DOC_CLASS", "DOC_NO", "DOC_SHEET", "DOC_REV", "FILE_NAME");
            program.server.SetKeys("DocumentTitleManagement", "DOC_CLASS", "DOC_NO");
            Weltador.Application.DocumentManagement.ServerInterface documents = new Weltador.Application.DocumentManagement.ServerInterface(new ElredorActivityContext(connection, ""));
            // Each pass saves a title and then issue sheet 1, revision A1, revision number 1. The
            // query rows registered below select issues by these same values.
            foreach (string number in new[] { "D-1000", "D-1001" })
            {
                // the title saved as the README's set-up saves it, without a client row's identity: a later save of it is known by its key only
                ElredorBuffer title = new ElredorBuffer(), row = new ElredorBuffer(), body = new ElredorBuffer(), request = new ElredorBuffer();
                // Each title column goes in as an item of type "A" holding its value.
                foreach (string[] column in new[] { new[] { "DOC_CLASS", "DWG" }, new[] { "DOC_NO", number }, new[] { "TITLE", "Pump drawing " + number } })
                    title.Add(new ElredorItem(column[0], "A", null, column[1]));
                // The title buffer is nested in a Create DATA row, the row in a DocumentTitle
                // item, and that body goes into the request Base64-encoded under BODY.
                row.Add(new ElredorItem("DATA", "DocumentManagementGroup.DocumentTitle", "Create", title));
                body.Add(new ElredorItem("DocumentManagementGroup.DocumentTitle", null, null, row));
                foreach (string[] item in new[] { new[] { "USER", "alice" }, new[] { "PASSWORD", "secret" }, new[] { "INTERFACE", "DocumentTitleManagement" }, new[] { "OPERATION", "SaveDocumentTitle" } })
                    request.Add(new ElredorItem(item[0], null, null, item[1]));
                request.Add(new ElredorItem("BODY", "R.B64", null, Convert.ToBase64String(body.SaveBytes())));
                // The request is posted straight to the server's invoke endpoint, not through the
                // documents ServerInterface.
                new System.Net.WebClient().UploadData(program.server.Url + "elredor/invoke", request.SaveBytes());
                DocumentIssue issue = new DocumentIssue();
                issue.DocClass.SetValue("DWG");
                issue.DocNo.SetValue(number);
                issue.DocSheet.SetValue("1");
                issue.DocRev.SetValue("A1");
                issue.RevNo.SetValue(1);
                issue.SheetOrder.SetValue(1);
                issue.FormatSize.SetValue("A3");
                issue.Objstate.SetValue("Preliminary");
                documents.DocumentIssueManagement.SaveDocumentRevision(ref issue);
            }
            // the drawing's file on the file-transfer server, its reference on the application server
            FileTransferServer files = FileTransferServer.Start(0);
            // The same ticket is used for the upload here and returned by the
            // GetFileTransferTicket answer below.
            string ticket = files.IssueTicket();
            string drawing = Path.Combine(Path.GetTempPath(), "D-1000.txt");
            File.WriteAllText(drawing, "Pump assembly, sheet 1");
            new Weltador.Application.Docman.FileManagement.FileTransfer(files.Url).UploadFile(drawing, ticket);
            // Only the temporary copy is deleted. The content stays on the file-transfer server.
            File.Delete(drawing);
            // These answers tell the export where the file lives, which ticket to use, and that
            // the file's type is ORIGINAL.
            program.server.SetActivityAnswer("DocumentFileManagement", "GetCurrentLocation", new Dictionary<string, object> { { "__RESULT", files.Url } });
            program.server.SetActivityAnswer("DocumentFileManagement", "GetFileTransferTicket", new Dictionary<string, object> { { "__RESULT", ticket } });
            program.server.SetActivityAnswer("DocumentFileManagement", "GetDocumentType", new Dictionary<string, object> { { "__RESULT", "ORIGINAL" } });
            // File number 1, named D-1000.txt, of issue D-1000 sheet 1 revision A1. DocType
            // matches the GetDocumentType answer.
            DocumentFile reference = new DocumentFile();
            reference.DocClass.SetValue("DWG");
            reference.DocNo.SetValue("D-1000");
            reference.DocSheet.SetValue("1");
            reference.DocRev.SetValue("A1");
            reference.DocType.SetValue("ORIGINAL");
            reference.FileNo.SetValue(1);
            reference.FileName.SetValue("D-1000.txt");
            documents.DocumentFileManagement.SaveDocumentFileReference(ref reference);
            // the structure and the connections, selected by the issues (D-1002 too, after the new document) and pumps the export holds, in each order
            foreach (string order in new[] { "01", "10", "012", "021", "102", "120", "201", "210" })
            {
                // Each digit n adds "(DOC_NO = 'D-100n' AND DOC_REV = 'A1')", joined with OR. For
                // example, "10" names D-1001 and then D-1000. Every order answers the one
                // structure row from D-1000 to D-1001.
                program.server.SetPlsqlRows("SELECT * FROM DOC_STRUCTURE WHERE (" + string.Join(" OR ", order.Select(n => "(DOC_NO = 'D-100" + n + "' AND DOC_REV = 'A1')")) + ")",
                    new Dictionary<string, object> { { "DOC_CLASS", "DWG" }, { "DOC_NO", "D-1000" }, { "DOC_SHEET", "1" }, { "DOC_REV", "A1" },
                        { "SUB_DOC_CLASS", "DWG" }, { "SUB_DOC_NO", "D-1001" }, { "SUB_DOC_SHEET", "1" }, { "SUB_DOC_REV", "A1" }, { "RELATIVE_PATH", "impeller" } });
                // Registered only for the two-document orders. 1 + order[k] - '0' turns digit '0'
                // into pump 1 and '1' into pump 2, so "10" names PUMP-02 and then PUMP-01. The
                // answer links D-1000 to PUMP-01.
                if (order.Length == 2)
                    program.server.SetPlsqlRows("SELECT * FROM DOC_REFERENCE_OBJECT WHERE LU_NAME like 'Plant%' AND LU_NAME != 'PlantArticle' AND KEY_REF like '%^PLT_SQ=1^%'"
                        + " AND (KEY_REF = 'KEYA=PUMP-0" + (1 + order[0] - '0') + "^' OR KEY_REF = 'KEYA=PUMP-0" + (1 + order[1] - '0') + "^' OR (DOC_CLASS, DOC_NO, DOC_SHEET, DOC_REV) IN"
                        + " (SELECT doc_class, doc_no, doc_sheet, doc_rev FROM doc_issue WHERE (doc_class, doc_no, doc_sheet, rev_no) IN (select doc_class, doc_no, doc_sheet, latest_rev from"
                        + " (select t.doc_class, t.doc_no, t.doc_sheet, Max(t.rev_no) as latest_rev from doc_issue t group by t.doc_class, t.doc_no, t.doc_sheet))))",
                        new Dictionary<string, object> { { "DOC_CLASS", "DWG" }, { "DOC_NO", "D-1000" }, { "DOC_SHEET", "1" }, { "DOC_REV", "A1" }, { "LU_NAME", "PlantObject" },
                            { "KEY_REF", "KEYA=PUMP-01^" }, { "KEY_VALUE", "1^101^1^" }, { "CATEGORY", "Design" }, { "COPY_FLAG", "Ok" }, { "KEEP_LAST_DOC_REV", "Fixed" },
                            { "SURVEY_LOCKED_FLAG", "Unlocked" }, { "DOC_OBJECT_DESC", "Pump 1" } });
                // Both part orders are registered for each document order. Each answers the row
                // linking D-1001 to DP-100 (part 201 version 1).
                foreach (string[] parts in new[] { new[] { "1", "2" }, new[] { "2", "1" } })
                    program.server.SetPlsqlRows("SELECT * FROM DOC_REFERENCE_OBJECT WHERE LU_NAME = 'PlantArticle' AND KEY_REF like '%^ARTSTD_SQ=7^%' AND (KEY_REF = 'KEYA=DP-" + parts[0] + "00^'"
                        + " OR KEY_REF = 'KEYA=DP-" + parts[1] + "00^'" + string.Concat(order.Select(n => " OR (DOC_CLASS = 'DWG' AND DOC_NO = 'D-100" + n + "' AND DOC_REV = 'A1' AND DOC_SHEET = '1')")) + ")",
                        new Dictionary<string, object> { { "DOC_CLASS", "DWG" }, { "DOC_NO", "D-1001" }, { "DOC_SHEET", "1" }, { "DOC_REV", "A1" }, { "LU_NAME", "PlantArticle" },
                            { "KEY_REF", "KEYA=DP-100^" }, { "KEY_VALUE", "201^1^" }, { "CATEGORY", "Design" }, { "COPY_FLAG", "Ok" }, { "KEEP_LAST_DOC_REV", "Fixed" },
                            { "SURVEY_LOCKED_FLAG", "Unlocked" }, { "DOC_OBJECT_DESC", "Impeller" } });
            }

            string report = configuration.ExportAnalyseImport(package =>
            {
                // Maps a document number to its issue's package ID. Structure and connection rows
                // refer to issues only by these IDs.
                Func<string, string> issue = number => (string)package.Elements("DocumentIssue").Single(i => (string)i.Element("Number") == number).Attribute("ID");
                Assert.Equal("Pump drawing D-1001", (string)package.Elements("DocumentTitle").Single(t => (string)t.Element("Number") == "D-1001").Element("Title"));
                // The file element sits under its issue's Files element, not at the package's top
                // level.
                XElement file = package.Elements("DocumentIssue").Single(i => (string)i.Attribute("ID") == issue("D-1000")).Element("Files").Element("DocumentFile");
                Assert.Equal("D-1000.txt", (string)file.Element("Name"));
                package.Elements("DocumentIssue").Single(i => (string)i.Attribute("ID") == issue("D-1000")).SetElementValue("RevisionText", "Resealed");
                package.Elements("DocumentTitle").Single(t => (string)t.Element("Number") == "D-1000").SetElementValue("Title", "Pump assembly, resealed");
                // The exported copy lives under StartupPath, xml, J1 and the file's Path. Its
                // content must equal what was uploaded.
                string exported = Path.Combine(System.Windows.Forms.Application.StartupPath, "xml", "J1", (string)file.Element("Path"), "D-1000.txt");
                Assert.Equal("Pump assembly, sheet 1", File.ReadAllText(exported));
                // what the import sends is the package's file
                File.WriteAllText(exported, "Pump assembly, sheet 1, revised");
                XElement structure = package.Elements("DocumentStructure").Single();
                // The structure row refers to D-1000 as super and D-1001 as sub, by issue ID.
                Assert.Equal(issue("D-1000"), (string)structure.Element("SuperDocumentIssue"));
                Assert.Equal(issue("D-1001"), (string)structure.Element("SubDocumentIssue"));
                XElement pumpConnection = package.Elements("DocumentObjectConnection").Single();
                Assert.Equal(issue("D-1000"), (string)pumpConnection.Element("DocumentIssue"));
                Assert.Equal((string)package.Elements("Object").Single(o => (string)o.Element("KeyA") == "PUMP-01").Attribute("ID"), (string)pumpConnection.Element("Object"));
                XElement partConnection = package.Elements("DocumentDesignPartConnection").Single();
                Assert.Equal(issue("D-1001"), (string)partConnection.Element("DocumentIssue"));
                Assert.Equal((string)package.Elements("DesignPart").Single(p => (string)p.Element("KeyA") == "DP-100").Attribute("ID"), (string)partConnection.Element("DesignPart"));
                // D-1001 goes back as a new document, D-1002, with a file of its own
                foreach (XElement row in package.Elements().Where(e => (string)e.Element("Number") == "D-1001"))
                    row.Element("Number").Value = "D-1002";
                // A copy of D-1000's file element keeps its Path but gets a new ID and the name
                // D-1002.txt. It is added under the renamed issue, which issue("D-1002") now
                // finds.
                XElement newFile = new XElement(file);
                newFile.SetAttributeValue("ID", Guid.NewGuid());
                newFile.Element("Name").Value = "D-1002.txt";
                package.Elements("DocumentIssue").Single(i => (string)i.Attribute("ID") == issue("D-1002")).Element("Files").Add(newFile);
                // Written next to D-1000.txt, because the copied element keeps the same Path.
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(exported), "D-1002.txt"), "Impeller detail, sheet 1");
            });
            // The file-transfer server now holds both files, with D-1000.txt carrying the text
            // rewritten in the callback.
            Assert.Equal("Impeller detail, sheet 1", System.Text.Encoding.UTF8.GetString(files.GetFile("D-1002.txt")));
            Assert.Equal("Pump assembly, sheet 1, revised", System.Text.Encoding.UTF8.GetString(files.GetFile("D-1000.txt")));
            Assert.Contains("INVOKE alice DocumentFileManagement.PutFile", program.server.Log);
            Assert.Contains("'Document title' - 2 ", report);
            Assert.Contains("'Document issue' - 2 ", report);
            Assert.Contains("'Document structure' - 1 ", report);
            Assert.Contains("'Document object connection' - 1 ", report);
            Assert.Contains("'Document design part connection' - 1 ", report);
            // The two edits made in the callback show up as modifications in the analysis report.
            Assert.Contains("Document issue[D-1000] : Revision text has been modified.", report);
            Assert.Contains("Document title[DWG] : Title has been modified.", report);

            // the next export (without plant and pumps: the import kept the pumps anew without a key, see the README's stand-ins) holds
            // each issue once with its revision number (the new one's too) and each file once, and goes through again
            foreach (string process in new[] { "EXPORT", "IMPORT" })
                foreach (string branch in new[] { "Plant", "DesignObject", "DocumentObjectConn", "DesignObjectDocConn" })
                    new JobPropertyDriver { Connection = connection }.SaveJobProperty("J1", process, branch, "CHECKED", "False");
            // Clears the plant name for the import.
            new JobPropertyDriver { Connection = connection }.SaveJobProperty("J1", "IMPORT", "PLANT", "PLANT_NAME", "");
            // and imported with the Import tab's Document issue options as they come, a Preliminary issue with files gets a new revision
            new JobPropertyDriver { Connection = connection }.SaveJobProperty("J1", "IMPORT", "DocumentFile", "CheckInCondition", "CreateNew&CheckIn");
            // Sets the Document issue import options the Import tab offers.
            foreach (string[] option in new[] { new[] { "CreatingNewRevision", "Generate" }, new[] { "RecordData", "True" }, new[] { "DocumentAccess", "True" }, new[] { "ApprovalProcess", "True" }, new[] { "DocumentStructure", "True" } })
                new JobPropertyDriver { Connection = connection }.SaveJobProperty("J1", "IMPORT", "DocumentIssue", option[0], option[1]);
            report = configuration.ExportAnalyseImport(package =>
            {
                Assert.Equal("Pump assembly, resealed", (string)package.Elements("DocumentTitle").Single(t => (string)t.Element("Number") == "D-1000").Element("Title"));
                package.Elements("DocumentIssue").Single(i => (string)i.Element("Number") == "D-1000").SetElementValue("RevisionText", "Resealed again");
                // Each of the three issues appears once, each with revision sequence 1, sorted by
                // number.
                Assert.Equal(new[] { "D-1000:1", "D-1001:1", "D-1002:1" }, package.Elements("DocumentIssue").Select(i => i.Element("Number").Value + ":" + (string)i.Element("RevisionSequence")).OrderBy(n => n));
                // Two files, each with file number 1. D-1001 has none.
                Assert.Equal(new[] { "D-1000.txt:1", "D-1002.txt:1" }, package.Descendants("DocumentFile").Select(f => f.Element("Name").Value + ":" + (string)f.Element("FileNumber")).OrderBy(n => n));
                Assert.Single(package.Elements("DocumentStructure"));
                Assert.Single(package.Elements("DocumentDesignPartConnection"));
            });
            Assert.Contains("'Document issue' - 3 rows, 0 errors", report);
            // No issue or title is analysed as new, so the rows from the first import are matched
            // to their existing documents.
            Assert.DoesNotContain("New Document issue", report);
            Assert.DoesNotContain("New Document title", report);

            // D-1000's new revision, its number generated (the next revision number), holds the package's text and its file
            report = configuration.ExportAnalyseImport(package =>
            {
                XElement issue = package.Elements("DocumentIssue").Single(i => (string)i.Element("Number") == "D-1000");
                // The new revision of D-1000 has revision 2, sequence 2, and the text set in the
                // second cycle.
                Assert.Equal("2:2:Resealed again", (string)issue.Element("Revision") + ":" + (string)issue.Element("RevisionSequence") + ":" + (string)issue.Element("RevisionText"));
                Assert.Equal("D-1000.txt", (string)issue.Element("Files").Element("DocumentFile").Element("Name"));
            });
            // Stopped only after the last cycle, because each import sends files to this server.
            files.Stop();
            Assert.Contains("'Document issue' - 3 rows, 0 errors", report);
        }
    }
}
