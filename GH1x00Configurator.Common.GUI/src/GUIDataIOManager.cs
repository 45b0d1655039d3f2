using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using GH1x00Configurator.DataStorage;
using Jalterex.Logging;

namespace GH1x00Configurator.Common.GUI
{
}
