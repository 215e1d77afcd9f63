using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
