/*
 * Calls a licensing SOAP service over HTTP. GetLicense, ValidateLicense and CheckVersion each send
 * their arguments in order and return the first element of the reply. ValidateLicense and
 * CheckVersion also have Async forms that return at once. Their reply comes back through a private
 * callback, which repackages the framework's completion data into typed event args and raises the
 * matching Completed event. The Result property of those args throws, instead of returning, when
 * the call failed or was cancelled.
 */
namespace Delivery_Label_Printer.net.dratezo
{
	using System.ComponentModel;
	using System.Threading;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	
	/// <summary>
	/// Client of the software licensing web service (SOAP 1.1, document/literal).
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="SoftwareLicensingServiceSoap", Namespace="http://tempuri.org/")]
	public partial class SoftwareLicensingService : System.Web.Services.Protocols.SoapHttpClientProtocol
	{
		
		/// <summary>
		/// Created on the first Async call and reused afterwards; InvokeAsync runs it when the
		/// reply, error or cancellation arrives.
		/// </summary>
		private SendOrPostCallback ValidateLicenseOperationCompleted;
		
		private SendOrPostCallback CheckVersionOperationCompleted;
		
		public SoftwareLicensingService()
		{
			// The address comes from an application setting when the client is built, so a client
			// keeps the Url it was given.
			this.Url = global::Delivery_Label_Printer.Properties.Settings.Default.Delivery_Label_Printer_net_dratezo_SoftwareLicensingService;
		}
		
		public event ValidateLicenseCompletedEventHandler ValidateLicenseCompleted;
		
		public event CheckVersionCompletedEventHandler CheckVersionCompleted;
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLicense", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string GetLicense(string productKey, string licenseKey, string machineName, string osVersion, string exeFilename, int checksum)
		{
			// The array order must match the service operation's parameter order; a SOAP fault or
			// HTTP failure is thrown from Invoke to the caller.
			object[] results = this.Invoke("GetLicense", new object[] {
						productKey,
						licenseKey,
						machineName,
						osVersion,
						exeFilename,
						checksum});
			return ((string)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValidateLicense", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public string ValidateLicense(string productKey, string licenseKey, string machineName, string osVersion, string exeFilename, int checksum)
		{
			object[] results = this.Invoke("ValidateLicense", new object[] {
						productKey,
						licenseKey,
						machineName,
						osVersion,
						exeFilename,
						checksum});
			return ((string)(results[0]));
		}
		
		public void ValidateLicenseAsync(string productKey, string licenseKey, string machineName, string osVersion, string exeFilename, int checksum)
		{
			if ((this.ValidateLicenseOperationCompleted == null))
			{
				this.ValidateLicenseOperationCompleted = new SendOrPostCallback(this.OnValidateLicenseOperationCompleted);
			}
			// InvokeAsync captures the caller's synchronization context, so when called on a UI
			// thread the completion callback runs back on that thread. The null user state reaches
			// the event args as UserState.
			this.InvokeAsync("ValidateLicense", new object[] {
						productKey,
						licenseKey,
						machineName,
						osVersion,
						exeFilename,
						checksum}, this.ValidateLicenseOperationCompleted, null);
		}
		
		private void OnValidateLicenseOperationCompleted(object arg)
		{
			// With no subscriber, the outcome, including any error, is dropped.
			if ((this.ValidateLicenseCompleted != null))
			{
				InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
				this.ValidateLicenseCompleted(this, new ValidateLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public bool CheckVersion(string productKey)
		{
			object[] results = this.Invoke("CheckVersion", new object[] {
						productKey});
			return ((bool)(results[0]));
		}
		
		public void CheckVersionAsync(string productKey)
		{
			if ((this.CheckVersionOperationCompleted == null))
			{
				this.CheckVersionOperationCompleted = new SendOrPostCallback(this.OnCheckVersionOperationCompleted);
			}
			this.InvokeAsync("CheckVersion", new object[] {
						productKey}, this.CheckVersionOperationCompleted, null);
		}
		
		private void OnCheckVersionOperationCompleted(object arg)
		{
			if ((this.CheckVersionCompleted != null))
			{
				InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
				this.CheckVersionCompleted(this, new CheckVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
	}
	
	public delegate void ValidateLicenseCompletedEventHandler(object sender, ValidateLicenseCompletedEventArgs e);
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class ValidateLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal ValidateLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public string Result
		{
			get
			{
				// Throws, wrapping Error, when the call failed, and also throws for a cancelled
				// call, so check Error and Cancelled before reading Result.
				this.RaiseExceptionIfNecessary();
				return ((string)(this.results[0]));
			}
		}
	}
	
	public delegate void CheckVersionCompletedEventHandler(object sender, CheckVersionCompletedEventArgs e);
	
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public partial class CheckVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private object[] results;
		
		internal CheckVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
				base(exception, cancelled, userState)
		{
			this.results = results;
		}
		
		public bool Result
		{
			get
			{
				this.RaiseExceptionIfNecessary();
				// Works as in ValidateLicense's Result; a reply of false comes back as false, not
				// as an error.
				return ((bool)(this.results[0]));
			}
		}
	}
}
