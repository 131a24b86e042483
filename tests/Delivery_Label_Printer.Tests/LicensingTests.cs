/*
 * Checks the licence key dialog and the main window's version notice against the server process
 * that StartLicensingServer launches, and checks that LicenseKeys saves and loads its three keys
 * through lic.dat in the test's data directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Licensing;
using Xunit;

namespace Delivery_Label_Printer.Tests
{
	public class LicensingTests : UiTest
	{
		private Process server;

		/// <summary>
		/// The server process is killed if it is still running, before the base class disposes the
		/// windows and deletes the data directory.
		/// </summary>
		public override void Dispose()
		{
			if (server != null && !server.HasExited)
				server.Kill();
			base.Dispose();
		}

		[Fact]
		public void ATypedKeyIsRefusedAndNoProductKeyIsStored()
		{
			server = StartLicensingServer();
			LicenseKey dialog = new LicenseKey(true);
			dialog.Show();
			// Constructed with true, the dialog labels its cancel button Exit.
			Assert.Equal("E&xit", Find<Button>(dialog, "btnCancel").Text);
			Find<TextBox>(dialog, "txtLicenseKey").Text = "ABCD-1234";
			Assert.Equal(new[] { "The licence key was not accepted." }, AnswerMessageBox(DialogResult.OK, () => Click(Find<Button>(dialog, "btnOk"))));
			Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
			LicenseKeys keys = LicenseKeys.Load();
			// The refused key is still stored as it was typed, but neither a server key nor a
			// product key is kept.
			Assert.Equal("ABCD-1234", keys.LicenseKey);
			Assert.Equal(string.Empty, keys.ServerKey);
			Assert.Equal(string.Empty, keys.ProductKey);
		}

		[Fact]
		public void TheMainWindowSaysWhenANewerVersionIsOut()
		{
			server = StartLicensingServer("--newest", "11111111-1111-1111-1111-111111111111");
			string[] shown = AnswerMessageBox(DialogResult.OK, () => new frmLabelPrinter().Show()).ToArray();
			// Showing the main window leads to exactly one message box, and that box mentions a
			// newer version.
			Assert.Contains("newer version", Assert.Single(shown));
		}

		[Fact]
		public void LicenseKeysAreSavedAndLoaded()
		{
			LicenseKeys keys = new LicenseKeys();
			keys.LicenseKey = "licence";
			keys.ServerKey = "server";
			keys.ProductKey = "product";
			keys.Save();
			keys = LicenseKeys.Load();
			Assert.Equal(new[] { "licence", "server", "product" }, new[] { keys.LicenseKey, keys.ServerKey, keys.ProductKey });
		}

		[Fact]
		public void AnEmptyLicenceFileOrOneOfAnotherTypeLoadsAsEmptyKeys()
		{
			string file = DataDirectory + "lic.dat";
			File.WriteAllBytes(file, new byte[0]);
			Assert.Equal(string.Empty, LicenseKeys.Load().LicenseKey);
			// A file holding a serialized object of another type, here a Version, loads as empty
			// keys, just as an empty file does.
			using (FileStream stream = File.Create(file))
				new BinaryFormatter().Serialize(stream, new Version(1, 2));
			Assert.Equal(string.Empty, LicenseKeys.Load().LicenseKey);
		}
	}
}
