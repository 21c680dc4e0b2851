/*
 * Shared fixture for the UI tests. It launches a database server process on a free loopback port
 * with a new database file, and runs every UI action on one background STA thread fed through a
 * queue. OpenMain starts the main form through the host program pointed at that port, so StartDb
 * must come first. Until and Pump keep the message loop turning while waiting, a WinForms timer
 * records and answers message boxes, and Field and Call reach private members by reflection.
 * Parallel tests are disabled for the assembly because the server, port, message list and UI
 * thread are all static and shared.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PluginInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sto_Order_Buy.Tests
{
    // Starts the SQL Server stand-in on a fresh database (db/orion.sql, db/data.sql and the test's own script),
    // points the host at it as OrionHost does, and runs every UI step on one thread.
    public static class Orion
    {
        static Process server;
        public static string port;
        public static readonly string Root = FindRoot();

        /// <summary>
        /// Walks up from the test assembly's folder until it finds the solution file. If none is
        /// found, the directory becomes null and Path.Combine throws.
        /// </summary>
        static string FindRoot()
        {
            string dir = Path.GetDirectoryName(new Uri(typeof(Orion).Assembly.CodeBase).LocalPath);
            while (!File.Exists(Path.Combine(dir, "Sto_Order_Buy.sln")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        public static void StartDb(params string[] sql)
        {
            // Any earlier server is stopped first, so each test starts from its own fresh
            // database.
            StopDb();
            // Binding port 0 makes the OS pick a free port, which is read and then released for
            // the server to bind.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            port = ((IPEndPoint)l.LocalEndpoint).Port.ToString();
            l.Stop();
            // The database file is named after the port and deleted, so the data comes only from
            // the scripts.
            string db = Path.Combine(Path.GetTempPath(), "orion_test_" + port + ".db");
            File.Delete(db);
            string scripts = "";
            // Extra statements are joined by GO lines into one temp script passed as the last
            // argument. Two statements A and B give "A", "GO", "B" on separate lines; with none,
            // an empty argument is passed.
            if (sql.Length > 0)
            {
                scripts = Path.GetTempFileName();
                File.WriteAllText(scripts, string.Join(Environment.NewLine + "GO" + Environment.NewLine, sql) + Environment.NewLine);
                scripts = Quote(scripts);
            }
            server = Process.Start(new ProcessStartInfo("dotnet", string.Join(" ", new[] {
                Quote(Path.Combine(Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll")), port, Quote(db),
                Quote(Path.Combine(Root, "db/orion.sql")), Quote(Path.Combine(Root, "db/data.sql")), scripts }))
            { UseShellExecute = false });
            // Connects repeatedly until the server accepts. After 60 s the last SocketException is
            // rethrown.
            Stopwatch sw = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", int.Parse(port))) { break; }
                }
                catch (SocketException)
                {
                    if (sw.Elapsed.TotalSeconds > 60) throw;
                    Thread.Sleep(200);
                }
            }
        }

        static string Quote(string s) { return "\"" + s + "\""; }

        public static void StopDb()
        {
            if (server != null && !server.HasExited) server.Kill();
            server = null;
            // Clears pooled connections, so the next test does not reuse connections to the killed
            // server.
            SqlConnection.ClearAllPools();
        }

        public static object Scalar(string sql)
        {
            // Uses the host's current connection string, so the result comes from the server
            // OpenMain pointed at.
            using (SqlConnection c = new SqlConnection(FormPlugin.DBRes.conn.ConnectionString))
            {
                c.Open();
                return new SqlCommand(sql, c).ExecuteScalar();
            }
        }

        // the UI thread of the tests
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static Orion()
        {
            // The single consumer runs queued actions one at a time, in order, for the whole run.
            // It is STA as WinForms needs, and a background thread so it does not keep the process
            // alive.
            Thread t = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            AppDomain.CurrentDomain.DomainUnload += delegate { StopDb(); };
            AppDomain.CurrentDomain.ProcessExit += delegate { StopDb(); };
        }

        /// <summary>
        /// Blocks the caller until the action has run on the UI thread. Any exception is captured
        /// there and rethrown on the caller, wrapped with the same message. It must not be called
        /// from inside another Ui action, since the single worker would then wait for itself.
        /// </summary>
        public static void Ui(Action a)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() => { try { a(); } catch (Exception ex) { error = ex; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) throw new Exception(error.Message, error);
        }

        public static T Ui<T>(Func<T> f)
        {
            T r = default(T);
            Ui(() => { r = f(); });
            return r;
        }

        // pumps messages until cond holds (or the time runs out)
        public static bool Until(Func<bool> cond, int ms = 15000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!cond())
            {
                if (sw.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// The condition never holds, so this always pumps for the full time.
        /// </summary>
        public static void Pump(int ms) { Until(() => false, ms); }

        // message boxes shown while the test runs: their texts are kept and each is answered with `answer`
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult answer = DialogResult.OK;
        static System.Windows.Forms.Timer boxes;

        /// <summary>
        /// Clears the texts and resets the answer on every call, but creates the timer only once.
        /// Created on the UI thread, the timer ticks there every 100 ms and handles every visible
        /// form whose type is MessageBoxForm. It records the private msgbox_text, or the title when
        /// that field is absent, and sets DialogResult to end the box.
        /// </summary>
        public static void WatchMessageBoxes()
        {
            Messages.Clear();
            answer = DialogResult.OK;
            if (boxes != null) return;
            boxes = new System.Windows.Forms.Timer { Interval = 100 };
            boxes.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                    f.DialogResult = answer;
                }
            };
            boxes.Start();
        }

        public static PMain OpenMain(object[] paramList = null)
        {
            WatchMessageBoxes();
            // paramList is set before Show, so the form's loading can see it.
            PMain main = OrionHost.Program.Start(port);
            main.paramList = paramList;
            main.Show();
            // Waits up to 30 s for the supplier box, the dtSupp table and the loading form to be
            // gone. The result is ignored, so a slow load still continues after the extra 300 ms.
            Until(() => main.Controls.Find("luePartner", true).Length > 0 && Field<DataSet>(main, "DS").Tables.Contains("dtSupp") && FormPlugin.fLoadingForm == null, 30000);
            Pump(300);
            return main;
        }

        /// <summary>
        /// Walks the base types because GetField with these flags does not return private fields
        /// declared in a base class. A wrong T fails at the cast.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Looks methods up by name alone, so an overloaded name throws AmbiguousMatchException.
        /// Exceptions thrown by the method arrive wrapped in TargetInvocationException.
        /// </summary>
        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }
    }
}
