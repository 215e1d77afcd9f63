// Stands in for the COM class ADODB.Connection: only the connection string the Data Link dialog edits.
namespace ADODB
{
    public class Connection
    {
        public string ConnectionString { get; set; } = "";
    }
}
