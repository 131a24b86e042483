using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Delivery_Label_Printer.Tests
{
	/// <summary>
	/// Gives each test a data directory of its own (the label database and lic.dat) and closes
	/// its windows.
	/// </summary>
	public abstract class UiTest : IDisposable
	{
		protected readonly string DataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;

		protected UiTest()
		{
			Directory.CreateDirectory(DataDirectory);
			AppDomain.CurrentDomain.SetData("DataDirectory", DataDirectory);
		}

		public virtual void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Dispose();
			// Finalizers free GDI+ fonts and graphics; run them here, not while the next test
			// draws, since libgdiplus may not free and draw on two threads at once.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			Directory.Delete(DataDirectory, true);
		}

		/// <summary>The first label of a brand.</summary>
		protected static Guid LabelGuid(string brand)
		{
			LabelsDataDataSet data = new LabelsDataDataSet();
			new Delivery_Label_Printer.LabelsDataDataSetTableAdapters.TypesTableAdapter().Fill(data.Types, brand);
			return (Guid)data.Types.Rows[0]["LabelGuid"];
		}

		protected static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>Raises a control's Click as a click would.</summary>
		protected static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		protected static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(target, args);
		}

		/// <summary>
		/// Runs the action and answers the message box it shows, waiting for one that comes
		/// later; returns the texts of the boxes shown.
		/// </summary>
		protected static List<string> AnswerMessageBox(DialogResult answer, Action action)
		{
			List<string> shown = new List<string>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
				{
					shown.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
					form.DialogResult = answer;
				}
			};
			timer.Start();
			try
			{
				action();
				Stopwatch watch = Stopwatch.StartNew();
				while (shown.Count == 0 && watch.Elapsed.TotalSeconds < 15)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
			}
			finally
			{
				timer.Dispose();
			}
			return shown;
		}

		/// <summary>
		/// Starts the licensing stand-in and points the setting at it (Mono's test host reads
		/// no settings from the test assembly's config).
		/// </summary>
		protected static Process StartLicensingServer(params string[] args)
		{
			ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(frmLabelPrinter).Assembly.GetType("Delivery_Label_Printer.Properties.Settings").GetProperty("Default").GetValue(null);
			settings["Delivery_Label_Printer_net_dratezo_SoftwareLicensingService"] = "http://127.0.0.1:8731/";
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "stubs")))
				root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
			Process server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs", "licensing_server.py") + "\" " + string.Join(" ", args)) { UseShellExecute = false });
			for (int i = 0; i < 50; i++)
			{
				try { new System.Net.Sockets.TcpClient("127.0.0.1", 8731).Close(); break; }
				catch (System.Net.Sockets.SocketException) { Thread.Sleep(100); }
			}
			return server;
		}
	}
}
