/*
 * Loads embedded manifest resources from the executing assembly or from one named by the caller,
 * and adds helpers for an icon, the assembly's short name and a per-user local data path.
 * GetResourceStream and GetIcon pass no assembly name to LoadResourceStream, so they read from the
 * executing assembly.
 */
using System;
using System.IO;
using System.Reflection;

internal static class ResourceLoader
{
	private static string assemblyName;

	public static Stream GetResourceStream(string resourceName)
	{
		return ResourceLoader.LoadResourceStream(null, resourceName);
	}

	public static string GetAssemblyName()
	{
		if (ResourceLoader.assemblyName == null)
		{
			ResourceLoader.assemblyName = Assembly.GetExecutingAssembly().FullName.Split(new char[]
			{
				','
			})[0];
		}
		return ResourceLoader.assemblyName;
	}

	public static string GetLocalDataFolder()
	{
		return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppInfo.DataFolderName);
	}

	public static Stream LoadResourceStream(string assemblyName, string resourceName)
	{
		Stream result;
		try
		{
			Assembly assembly;
			if (assemblyName != null)
			{
				assembly = Assembly.Load(assemblyName);
			}
			else
			{
				assembly = Assembly.GetExecutingAssembly();
			}
			// The StringTable prefix is prepended here, so callers pass only the part of the
			// resource name that follows it.
			Stream manifestResourceStream = assembly.GetManifestResourceStream(StringTable.fb(1693668122) + resourceName);
			if (manifestResourceStream == null)
			{
				throw new Exception(StringTable.fb(1693668200) + resourceName + StringTable.fb(1693668179) + assemblyName + StringTable.fb(1693668321));
			}
			result = manifestResourceStream;
		}
		catch (Exception ex)
		{
			// This also catches the not-found exception thrown above, so every failure surfaces as
			// a new Exception that carries the assembly name and the original message.
			throw new Exception(assemblyName + StringTable.fb(1693661944) + ex.Message);
		}
		return result;
	}

	public static System.Drawing.Icon GetIcon(string resourceName)
	{
		return new System.Drawing.Icon(ResourceLoader.GetResourceStream(resourceName));
	}
}
