using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using App.Interop;

namespace App.Editor
{
    /// <summary>Where the program's parts find the record repository.</summary>
    public static class ServiceLocator
    {
        public static RecordRepository Repository { get; } = new RecordRepository();
    }

    /// <summary>
    /// The record repository: event records (EventDetails: definitions, settings documents, licence and list records)
    /// and status records (DocumentRecord), kept in one XML file in the program's own folder, so that the records one
    /// run writes are found by the next. Each record is a row of its fields in the order of the record's
    /// constructor from values; a record that is added gets the next serial number of its kind.
    /// </summary>
    public class RecordRepository
    {
        private readonly object fileLock = new object();

        public string FilePath => Path.Combine(AppHost.RootFolder, "Records.xml");

        public RecordQuery GetRecordQuery() => new RecordQuery(this);

        public StatusStore GetStatusStore() => new StatusStore(this);

        /// <summary>The rows of one kind, newest first.</summary>
        internal List<string[]> Rows(string kind)
        {
            lock (fileLock)
            {
                if (!File.Exists(FilePath)) return new List<string[]>();
                return XDocument.Load(FilePath).Root.Elements(kind).Reverse()
                    .Select(row => row.Elements().Select(field => field.Value).ToArray()).ToList();
            }
        }

        /// <summary>Adds a row of one kind and gives back its serial number, the row's first field.</summary>
        internal string Add(string kind, string[] fields)
        {
            lock (fileLock)
            {
                var document = File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("records"));
                fields[0] = (document.Root.Elements(kind).Count() + 1).ToString();
                document.Root.Add(new XElement(kind, fields.Select(field => new XElement("field", field ?? string.Empty))));
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                document.Save(FilePath);
                return fields[0];
            }
        }

        /// <summary>Whether every field that a search names (not null) has that value.</summary>
        internal static bool Matches(string[] row, params string[] search)
        {
            for (int index = 0; index < search.Length; index++)
                if (search[index] != null && search[index] != row[index + 1]) return false;
            return true;
        }
    }

    /// <summary>Searches and writes the event records of the repository.</summary>
    public class RecordQuery
    {
        private readonly RecordRepository repository;

        internal RecordQuery(RecordRepository repository) => this.repository = repository;

        /// <summary>
        /// The records whose fields equal every search value that is not null, newest first. The fields are those of
        /// EventDetails after its serial number; the last argument, false at every caller, asks for nothing more.
        /// </summary>
        public IReadOnlyList<EventDetails> Find(string eventName, string dateOfCreation, string eventSource, string category, string severity,
            string operatorName, string location, string remarks, string status, bool reserved)
        {
            return repository.Rows("event")
                .Where(row => RecordRepository.Matches(row, eventName, dateOfCreation, eventSource, category, severity, operatorName, location, remarks, status))
                .Select(row => new EventDetails(row)).ToList();
        }

        /// <summary>Stores the record and gives it its serial number.</summary>
        public void Add(EventDetails record)
        {
            record.SerialNo = repository.Add("event", new[] { record.SerialNo, record.EventName, record.DateOfCreation, record.EventSource,
                record.Category, record.Severity, record.OperatorName, record.Location, record.Remarks, record.Status });
        }
    }

    /// <summary>Searches and writes the status records of the repository.</summary>
    public class StatusStore
    {
        private readonly RecordRepository repository;

        internal StatusStore(RecordRepository repository) => this.repository = repository;

        /// <summary>The status records whose fields equal every search value that is not null, newest first.</summary>
        public IReadOnlyList<DocumentRecord> Find(string status, string subject, string category, string owner, string remarks)
        {
            return repository.Rows("status")
                .Where(row => RecordRepository.Matches(row, status, null, subject, category, owner, remarks))
                .Select(row => new DocumentRecord(row)).ToList();
        }

        /// <summary>Stores the record and gives it its serial number.</summary>
        public void Save(DocumentRecord record)
        {
            record.SerialNo(repository.Add("status", new[] { record.SerialNo(), record.Status(), record.DateOfCreation(), record.Subject(),
                record.Category(), record.Owner(), record.Remarks() }));
        }
    }
}
