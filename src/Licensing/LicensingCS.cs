using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Web.Security;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Delivery_Label_Printer;
using Delivery_Label_Printer.net.dratezo;

namespace Licensing
{
	/// <summary>
	/// Checks for proper product key in high-importance software, and contacts server if key is missing or tampered with.
	/// </summary>
	public class SoftwareLicense
	{
		private static string ProductKey = "00000000-0000-0000-0000-000000000000";

		/// <summary>
		/// Stops a second key dialog from opening while one is already shown, e.g. from the
		/// background check during startup.
		/// </summary>
		private bool RequestingKey = false;

		/// <summary>
		/// Checks if user is trying to run old software and asks user to Download new software if software is outdated.
		/// </summary>
		/// <param name="handler">This is the function that gets asynchronously called once the server replies.</param>
		public static void CheckVersion(CheckVersionCompletedEventHandler handler)
		{
			// With no handler no request is sent.
			if (handler != null)
			{
				SoftwareLicensingService service = new SoftwareLicensingService();
				service.CheckVersionCompleted += new CheckVersionCompletedEventHandler(handler);
				service.CheckVersionAsync(ProductKey);
			}
		}

		/// <summary>
		/// EnforceLicense() - Checks and Enforces license, sends data to server for first time, checks server in background.
		/// Should be run each time software starts.
		/// </summary>
		/// <returns>Returns true or false depending on whether it could validate the registration.</returns>
		public bool EnforceLicense()
		{
			bool bReturn = false;
			// Started first so the server check runs while the local check or the key dialog is in
			// progress.
			ServerValidateLicenseAsync();

			if (ValidateLicenseLocal())
			{
				//Check of local computer has stored license keys, and if they are valid
				bReturn = true;
			}
			else if (!RequestingKey)
			{
				RequestingKey = true;
				LicenseKey formSN = new LicenseKey(true);
				if (formSN.ShowDialog() != DialogResult.OK)
				{
					// Kill ends the process at once, so no later line runs.
					Process.GetCurrentProcess().Kill();
				}
				else
				{
					// A confirmed dialog counts as licensed without checking the keys again.
					bReturn = true;
				}
				RequestingKey = false;
			}

			return bReturn;
		}

		/// <summary>
		/// ResyncLicense() - Forces Server to validate machine license key for a machineusername. Only works if the License key is correct.
		/// </summary>
		/// <returns>Will be true if Local and Server thinks key is valid, or false if it doesn't validate.</returns>
		public bool ResyncLicense()
		{
			LicenseKeys lks = LicenseKeys.Load();
			ServerGetLicense(lks.LicenseKey);
			// ServerGetLicense saved the new ServerKey through its own instance, so the copy
			// loaded above is stale.
			lks = LicenseKeys.Load();

			if (lks.ServerKey != string.Empty)
			{
				GenLocalKey(lks.ServerKey);
			}

			return (ValidateLicenseLocal() && ServerValidateLicense(lks.LicenseKey));
		}

		/// <summary>
		/// Ask Server for a serverkey, then stores it.
		/// </summary>
		private bool LocalGetLicense()
		{
			LicenseKeys lks = LicenseKeys.Load();
			// Asks the server only when no keys are cached, otherwise returns false without
			// contacting it.
			if ((lks.ServerKey == string.Empty) && (lks.ProductKey == string.Empty))
			{
				string serverKey = ServerGetLicense(lks.LicenseKey);
				if (serverKey != string.Empty)
				{
					lks.ServerKey = serverKey;
					GenLocalKey(serverKey);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Has Local key for local machine.
		/// </summary>
		/// <returns></returns>
		private bool ValidateLicenseLocal()
		{
			LicenseKeys lks = LicenseKeys.Load();
			// An empty ProductKey always fails. Otherwise the stored value, read before
			// GenLocalKey rewrites the file, must equal a key freshly built from this machine and
			// the cached ServerKey.
			return (lks.ProductKey != string.Empty && (lks.ProductKey == GenLocalKey(lks.ServerKey)));
		}

		private string GenLocalKey(string ServerKey)
		{
			LicenseKeys lks = LicenseKeys.Load();
			if (ServerKey != string.Empty)
			{
				// The key depends on adapters, machine name, OS version, exe path and file
				// checksum, so moving or rebuilding the exe or changing adapters gives a different
				// key. SHA1 yields 40 hex characters.
				lks.ProductKey = FormsAuthentication.HashPasswordForStoringInConfigFile(GetMachineName() + GetOSVersion() + GetExeFilename() + CalculateFileChecksum().ToString() + ServerKey, "SHA1");
			}
			else
			{
				lks.ProductKey = "";
			}
			// Every call rewrites the licence file, even when only checking.
			lks.Save();

			return lks.ProductKey;
		}

		/// <summary>
		/// Ask Server for a ServerKey for system.
		/// </summary>
		/// <returns>Returns serverkey, for machinename + username.</returns>
		private string ServerGetLicense(string LicenseKey)
		{
			LicenseKeys lks = LicenseKeys.Load();
			SoftwareLicensingService service = new SoftwareLicensingService();
			lks.ServerKey = service.GetLicense(ProductKey, LicenseKey, GetMachineName(), GetOSVersion(), GetExeFilename(), CalculateFileChecksum());
			lks.Save();
			return lks.ServerKey;
		}

		private bool ServerValidateLicense(string licenseKey)
		{
			LicenseKeys lks = LicenseKeys.Load();
			SoftwareLicensingService service = new SoftwareLicensingService();
			lks.ServerKey = service.ValidateLicense(ProductKey, licenseKey, GetMachineName(), GetOSVersion(), GetExeFilename(), CalculateFileChecksum());
			lks.Save();

			if (!ValidateLicenseLocal())
			{
				if (!RequestingKey)
				{
					RequestingKey = true;
					LicenseKey formSN = new LicenseKey(true);
					if (formSN.ShowDialog() != DialogResult.OK)
					{
						Process.GetCurrentProcess().Kill();
					}
					RequestingKey = false;
				}
			}
			else
			{
				return true;
			}

			return false;
		}

		private void ServerValidateLicenseAsync()
		{
			LicenseKeys lks = LicenseKeys.Load();
			SoftwareLicensingService service = new SoftwareLicensingService();
			service.ValidateLicenseCompleted += new ValidateLicenseCompletedEventHandler(service_ValidateLicenseCompleted);
			service.ValidateLicenseAsync(ProductKey, lks.LicenseKey, GetMachineName(), GetOSVersion(), GetExeFilename(), CalculateFileChecksum());
		}

		void service_ValidateLicenseCompleted(object sender, ValidateLicenseCompletedEventArgs e)
		{
			try
			{
				// Network outages (connect failure, name resolution failure, timeout) skip the
				// whole check, so the program keeps running offline. Any other error, a cancel, or
				// a reply goes on to be judged below.
				if (((e.Error != null) && ((!(e.Error is WebException)) ||
										  (((e.Error as WebException).Status != WebExceptionStatus.ConnectFailure) &&
										   ((e.Error as WebException).Status != WebExceptionStatus.NameResolutionFailure) &&
										   ((e.Error as WebException).Status != WebExceptionStatus.Timeout)))) ||
					(e.Error == null))
				{
					// A cancelled call, any remaining error, or an empty reply counts as a
					// rejected licence.
					if (e.Cancelled || e.Error != null || e.Result == string.Empty)
					{
						if (!RequestingKey)
						{
							RequestingKey = true;
							LicenseKey formSN = new LicenseKey(true);
							if (formSN.ShowDialog() != DialogResult.OK)
							{
								// Clears all cached keys before ending, so the next start finds no
								// keys and asks for one again.
								LicenseKeys lks = LicenseKeys.Load();
								lks.LicenseKey = string.Empty;
								lks.ServerKey = string.Empty;
								lks.ProductKey = string.Empty;
								lks.Save();
								Process.GetCurrentProcess().Kill();
							}
							RequestingKey = false;
						}
					}
					else if (e.Result != string.Empty)
					{
						LicenseKeys lks = LicenseKeys.Load();
						lks.ServerKey = e.Result;
						lks.Save();

						if (!ValidateLicenseLocal())
						{
							//Check of local computer has stored license keys, and if they are valid
							if (!RequestingKey)
							{
								RequestingKey = true;
								LicenseKey formSN = new LicenseKey(true);
								if (formSN.ShowDialog() != DialogResult.OK)
								{
									Process.GetCurrentProcess().Kill();
								}
								RequestingKey = false;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private static string GetMachineName()
		{
			string ClientInfo = string.Empty;

			NetworkInterface[] MyInterfaces = NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface MyInterface in MyInterfaces)
			{
				if (MyInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel
					&& MyInterface.NetworkInterfaceType != NetworkInterfaceType.Unknown
					&& MyInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback
					&& (MyInterface.Description.IndexOf("VPN") < 0) //Hack to ignore VPN cards
					&& (MyInterface.Description.IndexOf("vpn") < 0) //Hack to ignore VPN cards
					)
				{
					// Physical addresses are joined in the order the system lists adapters, e.g.
					// "001A2B3C4D5E.00AA11BB22CC.PC01". With no matching adapter only the machine
					// name is returned.
					ClientInfo += (ClientInfo.Length > 0 ? "." : "") + MyInterface.GetPhysicalAddress().ToString();
				}
			}

			return ClientInfo + (ClientInfo.Length > 0 ? "." : "") + Environment.MachineName;
		}

		private static string GetExeFilename()
		{
			return Process.GetCurrentProcess().MainModule.FileName;
		}

		private static string GetOSVersion()
		{
			// MajorRevision is the high 16 bits of Revision, e.g. "Win32NT.6.0".
			return Environment.OSVersion.Platform + "." +
					Environment.OSVersion.Version.Major + "." +
					Environment.OSVersion.Version.MajorRevision;
		}

		private static int CalculateFileChecksum()
		{
			//using Process is more Secure then Assembly, because Process uses Win32 API and Assembly relies on .Net. So same Win32 API is used for execution, and Checksum
			string filename = Process.GetCurrentProcess().MainModule.FileName;	
			FileStream oFileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
			BinaryReader oFileReader = new BinaryReader(oFileStream);
			int iChecksum = 0;
			// Reads four bytes at a time. The int sum wraps on overflow instead of failing, since
			// arithmetic is unchecked by default.
			while (oFileReader.BaseStream.Length > oFileReader.BaseStream.Position)
			{
				iChecksum += oFileReader.ReadInt32();
			}
			oFileReader.Close();
			return iChecksum;
		}
	}

	/// <summary>
	/// Stores the License Keys in a local file in the data directory.
	/// </summary>
	[Serializable()]
	public class LicenseKeys
	{
		public string ServerKey = string.Empty;	//License key for Server to this computer/product/username
		public string ProductKey = string.Empty;	//local store key for Product/computer
		public string LicenseKey = string.Empty;	//License key for Product

		/// <summary>
		/// Load the License keys from local storage.
		/// </summary>
		/// <returns></returns>
		public static LicenseKeys Load()
		{
            LicenseKeys keys = null;
            // assign the database data directory
            string directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
            //open a read-only file stream
            try
            {
                if (File.Exists(directory + (string)Delivery_Label_Printer.Properties.Settings.Default["LicenseFile"]))
                {
                    Stream stream = new FileStream(directory + (string)Delivery_Label_Printer.Properties.Settings.Default["LicenseFile"], FileMode.Open, FileAccess.Read);
                    //convert stream data to data object
                    BinaryFormatter bonfmt = new BinaryFormatter();
                    bonfmt.Binder = new LicenseKeysBinder();
                    // An empty, missing or unreadable file, or one holding another type, yields a
                    // new instance with empty keys, since every error here is swallowed.
                    if (stream.Length > 0)
                    {
                        object obj = bonfmt.Deserialize(stream);
                        if (obj is LicenseKeys)
                        {
                            keys = obj as LicenseKeys;
                        }
                    }
                    stream.Close();
                }
            }
            catch (Exception) { }

			if (keys == null)
			{
                keys = new LicenseKeys();
			}

			return keys;
		}

		/// <summary>
		/// This Method serializes the License data to the local license file.
		/// </summary>
		public void Save()
		{
            // assign the database data directory
            string directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
			FileStream fStream = new FileStream(directory + Delivery_Label_Printer.Properties.Settings.Default["LicenseFile"], FileMode.OpenOrCreate, FileAccess.Write);
			BinaryFormatter bFormaterator = new BinaryFormatter();
			bFormaterator.Serialize(fStream, this);
			fStream.Flush();
			fStream.Close();
		}

		/// <summary>
		/// Only allows the license keys type to be read from the license file.
		/// </summary>
		private sealed class LicenseKeysBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Any other type throws, which Load catches, so the file is then treated as empty.
				if (typeName == typeof(LicenseKeys).FullName)
				{
					return typeof(LicenseKeys);
				}
				throw new SerializationException("Unexpected type in license file: " + typeName);
			}
		}
	}
}
