namespace Delivery_Label_Printer.Properties
{
	
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	///   The art is missing: Resources.resx holds no bitmaps, so each one reads as null.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("Delivery_Label_Printer.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}
		
		internal static global::System.Drawing.Bitmap Next_24x24
		{
			get
			{
				return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Next_24x24")));
			}
		}
		
		internal static global::System.Drawing.Bitmap Previous_24x24
		{
			get
			{
				return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Previous_24x24")));
			}
		}
		
		internal static global::System.Drawing.Bitmap Print_24x24
		{
			get
			{
				return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Print_24x24")));
			}
		}
		
		internal static global::System.Drawing.Bitmap WarningHS
		{
			get
			{
				return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("WarningHS")));
			}
		}
	}
}
