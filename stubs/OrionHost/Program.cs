// Stand-in for the Orion host program (not available here): reads OrionHost.exe.config, sets the host's statics, opens the connections and opens PMain.
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Windows.Forms;
using PluginInterface;

namespace OrionHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Sto_Order_Buy.PMain main;
            try
            {
                main = Start(args.Length > 0 ? args[0] : null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            main.ShowDialog();
        }

        // as the host does after login: settings, connections, then the plug-in's main form with its Conn open
        public static Sto_Order_Buy.PMain Start(string port)
        {
            Configure(port);
            FormPlugin.DBRes.conn.Open();
            FormPlugin.OpenConnOrion();
            FormPlugin.OpenConnOrion_2();
            return new Sto_Order_Buy.PMain { Conn = FormPlugin.DBRes.conn };
        }

        // sets the host's statics from OrionHost.exe.config; port, when given, replaces the SQL Server port of every connection string
        public static void Configure(string port)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(Program).Assembly.Location);
            KeyValueConfigurationCollection s = config.AppSettings.Settings;
            FormPlugin.UserID = Convert.ToInt32(s["UserID"].Value);
            FormPlugin.USERNAME = s["USERNAME"].Value;
            FormPlugin.UserLoginName = s["UserLoginName"].Value;
            FormPlugin.com_regno = s["com_regno"].Value;
            FormPlugin.orion_token = s["orion_token"].Value;
            FormPlugin.DefaultSettings.active_warehouse_id = Convert.ToInt32(s["active_warehouse_id"].Value);
            FormPlugin.DefaultSettings.suulgats_id = Convert.ToInt32(s["suulgats_id"].Value);
            FormPlugin.orion_webservice = ConnStr(config, s["orion_webservice"].Value, port);
            FormPlugin.DBRes.conn = new SqlConnection(ConnStr(config, "Company", port));
            FormPlugin.conn_Orion = new SqlConnection(ConnStr(config, "Orion", port));
            FormPlugin.conn_Orion_2 = new SqlConnection(ConnStr(config, "Orion", port));
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(FormPlugin.DBRes.conn.ConnectionString);
            FormPlugin.com_server = b.DataSource;
            FormPlugin.wholesale1C_SQLServerUser = b.UserID;
        }

        private static string ConnStr(Configuration config, string name, string port)
        {
            SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(config.ConnectionStrings.ConnectionStrings[name].ConnectionString);
            if (!string.IsNullOrEmpty(port))
            {
                b.DataSource = b.DataSource.Split(',')[0] + "," + port;
            }
            return b.ConnectionString;
        }
    }
}
