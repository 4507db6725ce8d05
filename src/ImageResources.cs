/*
 * Exposes bitmap images stored as resources of this assembly through static accessors. A single
 * ResourceManager is created on first use from a base name held in StringTable, and every accessor
 * reuses it. Each GetBitmapNN method asks that manager for one named object, passes the culture
 * stored by SetResourceCulture, and casts the result to Bitmap. Callers that want a particular
 * culture must call SetResourceCulture before fetching images. Until then the culture stays null,
 * and the manager falls back to the current UI culture.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class ImageResources
{
	/// <summary>
	/// Created lazily by GetResourceManager and kept for the life of the process; nothing else in
	/// this class assigns it.
	/// </summary>
	private static ResourceManager resourceManager;

	/// <summary>
	/// Culture passed to every bitmap lookup. It is null until SetResourceCulture is called, and in
	/// that case ResourceManager uses the thread's current UI culture.
	/// </summary>
	private static CultureInfo resourceCulture;

	internal static ResourceManager GetResourceManager()
	{
		// The manager is built only on the first call, so later calls return the same instance and
		// share its cached resource sets.
		if (ImageResources.resourceManager == null)
		{
			// The base name from StringTable must match the name the resources were embedded under
			// in this assembly; otherwise lookups throw MissingManifestResourceException.
			ImageResources.resourceManager = new ResourceManager(StringTable.fb(1693663454), typeof(ImageResources).Assembly);
		}
		return ImageResources.resourceManager;
	}

	internal static CultureInfo GetResourceCulture()
	{
		return ImageResources.resourceCulture;
	}

	internal static void SetResourceCulture(CultureInfo culture)
	{
		// Takes effect for every later GetBitmapNN call, because each one reads the field at call
		// time; passing null restores the UI culture fallback.
		ImageResources.resourceCulture = culture;
	}

	internal static Bitmap GetBitmap01()
	{
		// GetObject returns null when the name is absent, and the cast passes that null through;
		// an object of another type makes the cast throw InvalidCastException. The other accessors
		// follow the same pattern with different resource names.
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693663288), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap02()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693663253), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap03()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693663256), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap04()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693663330), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap05()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693663345), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap06()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693663298), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap07()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693663327), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap08()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665206), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap09()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665211), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap10()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665172), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap11()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665254), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap12()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665277), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap13()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665230), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap14()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665056), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap15()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665079), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap16()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665030), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap17()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665041), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap18()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665130), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap19()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665146), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap20()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665103), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap21()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693665107), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap22()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693664930), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap23()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693664946), ImageResources.resourceCulture);
	}

	internal static Bitmap GetBitmap24()
	{
		return (Bitmap)ImageResources.GetResourceManager().GetObject(StringTable.fb(1693664898), ImageResources.resourceCulture);
	}
}
