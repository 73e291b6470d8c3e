namespace Weltador.Application.Br.Bres.Ooxml.OoxmlAddin
{
    using DocumentFormat.OpenXml.Packaging;
    using System.IO;
    using System.IO.Packaging;
    using System.Reflection;

    /// <summary>
    /// Opens the Excel file and sets up the Open XML SDK
    /// </summary>
    public class OoxmlSetup
    {
        #region Private fields

        private string fileNameIn;

        private string filePathOut;

        private string filePathIn;
        #endregion

        #region Constructor
        public OoxmlSetup(string fileNameIn, string filePathIn, string filePathOut)
        {
            this.filePathIn = filePathIn;
            // The output path is resolved against the folder of the running assembly, not the
            // working directory; an absolute filePathOut is kept as given by Path.Combine.
            this.filePathOut = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), filePathOut);

            // This overwrites the value set from filePathIn, so the field ends up holding the file
            // name.
            this.filePathIn = fileNameIn;
            // Copies the input only when it differs from the output, so the file is never copied
            // onto itself; an existing output is overwritten.
            if (!filePathIn.Equals(this.filePathOut))
            {
                File.Copy(filePathIn, this.filePathOut, true);
            }
            // The package must be opened before the spreadsheet document, which is built on top of
            // it.
            Package = GetPackage();
            SpreadsheetDocument = GetSpreadsheetDocument(Package);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Handles the cleanup for the ooxml package and the spreadsheet document
        /// </summary>
        public void SaveAndCleanup()
        {
            if (this.SpreadsheetDocument != null)
            {
                // Save writes the in-memory parts back to the package before it is closed.
                this.SpreadsheetDocument.Save();
            }
            CleanUpSetup();
        }


        public void CleanUpSetup()
        {
            //Due to the internals in Open XML SDK,
            //this needs to be called to sync the file with memory stream
            if (this.SpreadsheetDocument != null)
                this.SpreadsheetDocument.Close();
            // The document is closed before its package, since it sits on top of it; both are set
            // to null so a repeat call does nothing.
            if (this.Package != null)
                this.Package.Close();
            Package = null;
            SpreadsheetDocument = null;
        }

        #endregion

        #region Private Methods

        private SpreadsheetDocument GetSpreadsheetDocument(Package package)
        {
            return SpreadsheetDocument.Open(package);
        }

        private Package GetPackage()
        {
            // Opened read-write because the report is saved back to the same file.
            return Package.Open(this.filePathOut, FileMode.Open, FileAccess.ReadWrite);
        }
        #endregion

        #region Properties

        public SpreadsheetDocument SpreadsheetDocument { get; private set; }

        private Package Package { get; set; }

        #endregion
    }
}
