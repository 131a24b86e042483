using System;
using System.Windows.Forms;
using Licensing;

namespace Delivery_Label_Printer
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Created before the licence check so the background check answers on this thread.
			frmLabelPrinter mainForm = new frmLabelPrinter();
			if (new SoftwareLicense().EnforceLicense())
				Application.Run(mainForm);
		}
	}
}
