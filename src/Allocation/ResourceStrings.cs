using System;
using System.Windows.Forms;
using App.Strings;

namespace Allocation
{
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	internal class ResourceStrings
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal ResourceStrings()
		{
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(ResourceStrings.resourceMan, null))
				{
					System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("\u2001.″", typeof(ResourceStrings).Assembly);
					ResourceStrings.resourceMan = resourceManager;
				}
				return ResourceStrings.resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get
			{
				return ResourceStrings.resourceCulture;
			}
			set
			{
				ResourceStrings.resourceCulture = value;
			}
		}

		internal static byte[] ReadPrimaryResource()
		{
			object obj = ResourceStrings.ResourceManager.GetObject(StringTable.GetString614(), ResourceStrings.resourceCulture);
			return (byte[])obj;
		}

		internal static byte[] ReadSecondaryResource()
		{
			object obj = ResourceStrings.ResourceManager.GetObject(StringTable.CachedText1123(), ResourceStrings.resourceCulture);
			return (byte[])obj;
		}
	}
}

namespace Allocation
{
    internal static class ProductVersionHelper
    {
        internal const string Version = "6.03.041";
        internal static string GetProductVersion()
        {
            string[] array = StringTable.GetString72().Split('.');
            string text = array[0] + StringTable.GetString73() + array[1];
            return text;
        }
    }
}
