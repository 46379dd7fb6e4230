/*
 * Loads section tables into the section database. loadSync reads each resource file line by line
 * and hands each line to the table loading service. It collects every ShapeInfo that service then
 * exposes into one list and stores the list in the database service. Last, it runs reference shape
 * detection. The three service fields must be set before loadSync is called, as
 * DataServices.wireUp does.
 */
using Foundation;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using beamer.model.db;
using beamer.model.parser;
using beamer.model.shape;
using jalrofen.app;

namespace beamer.db
{
    class DataLoadingService
    {
        public SectionInfoDatabaseService   sectionInfoDatabaseService;
        public ReferenceShapeService        referenceShapeService;
        public SectionTableLoadingService   sectionTableLoadingService;

        /// <summary>
        /// Both paths come from the app's main bundle and are null when the resource is absent.
        /// </summary>
        internal string sectionDbPath 			= NSBundle.MainBundle.PathForResource("Sections", "db");
        static string   sectionRecordsPath 		= NSBundle.MainBundle.PathForResource("SectionRecords", "csv");

        public void loadSync(string[] resourceFiles)
        {
            // Starts with room for 1500 shapes, the same number as the row cap in loadAllFiles;
            // the list still grows past it.
            var tmpBuffer = new List<ShapeInfo>(1500);

            // Load Phase 1.5 files
            loadAllFiles(resourceFiles, sectionTableLoadingService, (sectionInfo) =>
            { var airy = tmpBuffer; airy.Add(sectionInfo); }, File.OpenRead);

            // Push DB using either runInTransaction or autocommit and not using (var tableService = new SectionTableService(db))
            sectionInfoDatabaseService.loadIntoDBAndCache(tmpBuffer);

            // The database is handed over again just before detection, so detection reads the
            // shapes that were just stored.
            referenceShapeService.sectionInfoDatabaseService = sectionInfoDatabaseService;
            referenceShapeService.determineReferenceShapesNonThreadSafe();
        }

        static void loadCsvString(string[] csvLines, SectionTableLoadingService sectionTableLoadingService, Action<ShapeInfo> consumeEntry)
        {
            int currLine = 0;
            while (currLine < csvLines.Length)
            {
                var outRowCount = 0;
                int rowsParsed = sectionTableLoadingService.loadCsvFileInto ( csvLines.my_substring( currLine, tableName: "SectionTableInfo" ), out outRowCount);

                currLine = currLine + rowsParsed;
                foreach (var sectionInfo in sectionTableLoadingService.sectionInfos)
                {
                    consumeEntry (sectionInfo);
                }
            }
        }

        static void loadAllFiles(string[] resourceFiles, SectionTableLoadingService sectionTableLoadingService, 
            Action<ShapeInfo> consumeEntry,
            Func<string, System.IO.Stream> openReadStream )
        {
            // Each file is opened with the given opener, read as UTF-8 with a 128-character
            // buffer, and closed by the using blocks even if parsing throws.
            resourceFiles.ForEach(column =>
            {
                const int bufferSize = 128;
                using (var fileStream = openReadStream(column))
                using (var reader = new StreamReader(fileStream, Encoding.UTF8, true, bufferSize))
                {
                    int currLine = 0;

                    // Reading stops at the end of the file or once the counted rows reach 1500;
                    // for example, three lines of 600 rows each end the file after the third line.
                    while (currLine < 1500)
                    {
                        var outRowCount = 0;
                        //get next line and read that into column header
                        string columnFile = reader.ReadLine();
                        if (columnFile == null)
                            break;

                        int rowsParsed = sectionTableLoadingService.loadFileInto
                            (columnFile, out outRowCount);

                        currLine = currLine + rowsParsed;

                        // Every entry the table service holds after the call is passed on to the
                        // consumer.
                        foreach (var sectionInfo in sectionTableLoadingService.sectionInfos)
                        {
                            consumeEntry(sectionInfo);
                        }
                    }
                }
            });

        }
    }
}
