// Stand-in for the Orion host API (PluginInterface.dll, not available here): the plug-in form base and the host's statics.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PluginInterface
{
    public class FormPlugin : DevExpress.XtraEditors.XtraForm
    {
        // session values, set by the host from its settings
        public static int UserID;
        public static string USERNAME = "";
        public static string UserLoginName = "";
        public static string com_regno = "";
        public static string com_server = "";
        public static string wholesale1C_SQLServerUser = "";
        public static string orion_token = "";
        public static string orion_webservice = "";   // connection string of the database behind the Orion web service
        public static bool is_db_online;
        public static SqlConnection conn_Orion;
        public static SqlConnection conn_Orion_2;
        public static FLoadingForm fLoadingForm;
        public static readonly List<object> NULL = new List<object> { null, DBNull.Value };
        private static string loading_err;

        public static class DefaultSettings
        {
            public static int active_warehouse_id;
            public static int suulgats_id = -1;
        }

        public class Common_Output
        {
            public bool is_succeeded;
            public string msg = "";
        }

        public class WebApiParam
        {
            public string name, type;
            public int size;
            public object value;
        }

        public static class DBRes
        {
            public static SqlConnection conn;
            private static readonly List<SqlParameter> pars = new List<SqlParameter>();

            public static SqlParameter AddParam(SqlParameter p)
            {
                pars.Add(p);
                return p;
            }

            public static bool Fill(DataSet ds, string sql, string tableName)
            {
                return Fill(ds, sql, tableName, CommandType.Text, false, conn, null);
            }

            public static bool Fill(DataSet ds, string sql, string tableName, CommandType cmdType, bool b, SqlConnection connection, SqlTransaction tran)
            {
                SqlParameter[] ps = pars.ToArray();
                pars.Clear();
                try
                {
                    using (SqlCommand cmd = new SqlCommand(sql, connection, tran))
                    {
                        cmd.CommandType = cmdType;
                        cmd.Parameters.AddRange(ps);
                        FillTable(ds, cmd, tableName);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    SetOrShowErrMsg(ex.Message);
                    return false;
                }
            }
        }

        private static void FillTable(DataSet ds, SqlCommand cmd, string tableName)
        {
            DataTable dt = new DataTable(tableName);
            new SqlDataAdapter(cmd).Fill(dt);
            if (ds.Tables.Contains(tableName))
            {
                ds.Tables.Remove(tableName);
            }
            ds.Tables.Add(dt);
        }

        // instance members
        public SqlConnection Conn;
        public object[] paramList;
        public object[] resultList;
        public bool IsDBChanged;
        protected bool isLoading = true;
        private readonly List<WebApiParam> webapi_params = new List<WebApiParam>();

        protected void SetPermissionVars()
        {
        }

        protected string ConvertAsciiToUnicode(string s)
        {
            return s;
        }

        protected WebApiParam webapi_add_sql_param(string name, string sqlTypeName, int size)
        {
            WebApiParam p = new WebApiParam { name = name, type = sqlTypeName, size = size };
            lock (webapi_params) webapi_params.Add(p);
            return p;
        }

        // stand-in for the Orion web service: runs the command on the database named by orion_webservice
        protected Common_Output webapi_dbres_fill(DataSet ds, string sql, string url, string tableName, string x)
        {
            Common_Output output = new Common_Output();
            WebApiParam[] ps;
            lock (webapi_params)
            {
                ps = webapi_params.ToArray();
                webapi_params.Clear();
            }
            try
            {
                using (SqlConnection c = new SqlConnection(orion_webservice))
                using (SqlCommand cmd = new SqlCommand(sql, c))
                {
                    cmd.CommandType = sql.Trim().IndexOf(' ') < 0 ? CommandType.StoredProcedure : CommandType.Text;
                    foreach (WebApiParam p in ps)
                    {
                        cmd.Parameters.Add(p.name, (SqlDbType)Enum.Parse(typeof(SqlDbType), p.type, true), p.size).Value = p.value ?? DBNull.Value;
                    }
                    FillTable(ds, cmd, tableName);
                }
                output.is_succeeded = true;
            }
            catch (Exception ex)
            {
                output.msg = ex.Message;
            }
            return output;
        }

        // loading window; synchronous, the process runs on the calling thread
        public static void ShowLoading(FLoadingForm.TheProcess process, FLoadingForm.TheActionIfSucceed ifSucceed, string message)
        {
            Run(delegate
            {
                string errMsg = "", errLog = "";
                process(ref errMsg, ref errLog);
                return string.IsNullOrEmpty(errMsg) ? errLog : errMsg;
            }, ifSucceed, message);
        }

        public static void ShowLoading(Action process, FLoadingForm.TheActionIfSucceed ifSucceed = null, string message = null)
        {
            Run(delegate { process(); return null; }, ifSucceed, message);
        }

        public static void ShowLoading(Action process, string message)
        {
            ShowLoading(process, null, message);
        }

        private static void Run(Func<string> process, FLoadingForm.TheActionIfSucceed ifSucceed, string message)
        {
            FLoadingForm outer = fLoadingForm;
            string outer_err = loading_err;
            loading_err = "";
            fLoadingForm = new FLoadingForm(message);
            fLoadingForm.Show();
            fLoadingForm.Refresh();
            try
            {
                string err = process();
                if (!string.IsNullOrEmpty(err))
                {
                    SetOrShowErrMsg(err);
                }
            }
            catch (Exception ex)
            {
                SetOrShowErrMsg(ex.Message);
            }
            finally
            {
                fLoadingForm.Close();
                fLoadingForm = outer;
            }
            string error = loading_err;
            loading_err = outer_err;
            if (error != "")
            {
                SetOrShowErrMsg(error);
            }
            else if (ifSucceed != null)
            {
                ifSucceed();
            }
        }

        public static void SetOrShowErrMsg(string msg)
        {
            if (fLoadingForm != null)
            {
                loading_err += (loading_err == "" ? "" : Environment.NewLine) + msg;
            }
            else
            {
                MessageBox.Show(msg);
            }
        }

        public static void SetProcessMsg(string msg)
        {
            if (fLoadingForm != null)
            {
                fLoadingForm.SetMsg(msg);
            }
        }

        private static string OpenConn(SqlConnection c)
        {
            try
            {
                if (c.State != ConnectionState.Open)
                {
                    c.Close();
                    c.Open();
                }
                return null;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static bool OpenConnOrion()
        {
            string err = OpenConn(conn_Orion);
            if (err != null)
            {
                SetOrShowErrMsg(err);
            }
            return err == null;
        }

        public static bool OpenConnOrion_2()
        {
            return OpenConn(conn_Orion_2) == null;
        }

        public static SqlConnection ConnectToOnlineDB(string url, string password, bool b)
        {
            SqlConnection c = new SqlConnection(orion_webservice);
            return OpenConn(c) == null ? c : null;
        }

        public static bool CheckForInternetConnection()
        {
            using (SqlConnection c = new SqlConnection(orion_webservice))
            {
                return OpenConn(c) == null;
            }
        }

        public static string EscapeLikeValue(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '[' || c == ']' || c == '%' || c == '*')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static string EscapeEqualOperator(string s)
        {
            return s.Replace("'", "''");
        }

        public static FormPlugin ShowModule(string moduleName, object[] args)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(moduleName, false) ?? a.GetType(a.GetName().Name + "." + moduleName, false);
                if (t != null && typeof(FormPlugin).IsAssignableFrom(t))
                {
                    FormPlugin f = (FormPlugin)Activator.CreateInstance(t);
                    f.Conn = DBRes.conn;
                    f.paramList = args;
                    f.ShowDialog();
                    return f;
                }
            }
            return new FormPlugin();
        }
    }
}
