/*
 * Serves assemblies embedded as manifest resources of the executing assembly when the runtime
 * cannot find them. ResolveAssembly is written as an AssemblyResolve handler: it maps the
 * requested simple name to a resource through GetResourceName, loads that resource from bytes and
 * caches the result. ExtractResource and ExtractMissingResources use the same name matching to
 * copy resources to disk and record each path they write. RestartApplication launches a fresh copy
 * of the entry executable.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Diagnostics;

static class AssemblyResolver
    {
        /// <summary>
        /// Keyed by simple assembly name. Only successful lookups are stored, so a name with no
        /// matching resource is searched for again on every request.
        /// </summary>
        private static Dictionary<string, Assembly> resolvedAssemblies;
        /// <summary>
        /// Filled on the first GetResourceName call and reused after that.
        /// </summary>
        private static string[] resourceNames;
        private static List<string> extractedFiles;

        static AssemblyResolver()
        {
            resolvedAssemblies = new Dictionary<string, Assembly>();
            extractedFiles = new List<string>();
        }

        public static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            string name = new AssemblyName(args.Name).Name;
            if (name.EndsWith(".resources"))
                return null;
            if (resolvedAssemblies.ContainsKey(name))
                return resolvedAssemblies[name];
            string resourceName = GetResourceName(name);
            if (resourceName == null)
                return null;
            resolvedAssemblies[name] = LoadAssemblyFromResource(resourceName);
            return resolvedAssemblies[name];
        }

        private static Assembly LoadAssemblyFromResource(String resourceName)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            Assembly returnAssembly;
            using (Stream instream = executingAssembly.GetManifestResourceStream(resourceName))
            {
                BinaryReader reader = new BinaryReader(instream);
                byte[] buffer = reader.ReadBytes((int)instream.Length);
                returnAssembly = Assembly.Load(buffer);
            }
            return returnAssembly;
        }

        /// <summary>
        /// Matches "Foo" against names like "App.Foo.dll" or "App.Foo". The loop does not stop at a
        /// hit, so when several resources match, the last one in manifest order wins; null means
        /// nothing matched.
        /// </summary>
        private static String GetResourceName(String resourceOrAssemblyName)
        {
            if (resourceNames == null)
            {
                resourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            }
            string returnName = null;
            foreach (string resourceName in resourceNames)
            {
                if (resourceName.Contains("." + resourceOrAssemblyName + ".dll") ||
                    resourceName.EndsWith("." + resourceOrAssemblyName))
                {
                    returnName = resourceName;
                }
            }
            return returnName;
        }

    /// <summary>
    /// The resource is looked up by simple name, but the output file is named with the whole
    /// argument. Throws ArgumentException when no resource matches.
    /// </summary>
    internal static string ExtractResource(
        string resourceOrAssemblyName, string directory)
    {
        string fileName;
        Assembly executingAssembly = Assembly.GetExecutingAssembly();
        string resourceName = GetResourceName(new AssemblyName(resourceOrAssemblyName).Name);
        if (resourceName == null)
            throw new ArgumentException("resourceOrAssemblyName" + resourceOrAssemblyName);

        using (Stream resourceStream = executingAssembly.GetManifestResourceStream(resourceName))
        {
            fileName = Path.Combine(directory, resourceOrAssemblyName);
            FileInfo extractedFile = new FileInfo(fileName);
            using (FileStream extractedFileOut = extractedFile.OpenWrite())
            {
                byte[] buffer = new byte[4096];
                int bytesRead;
                while ((bytesRead = resourceStream.Read(buffer, 0, 4096)) > 0)
                {
                    extractedFileOut.Write(buffer, 0, bytesRead);
                }
            }
        }
        extractedFiles.Add(fileName);
        return fileName;
    }

    /// <summary>
    /// Starts the entry assembly's file again with no arguments; this method does not end the
    /// current process.
    /// </summary>
    internal static void RestartApplication()
    {
        Process restart = new Process();
        try
        {
            restart.EnableRaisingEvents = false;
            restart.StartInfo.FileName = Assembly.GetEntryAssembly().Location;
            restart.StartInfo.Arguments = null;
            restart.StartInfo.UseShellExecute = false;
            restart.StartInfo.CreateNoWindow = false;
            restart.Start();
        }
        finally
        {
            restart.Dispose();
        }
    }

    /// <summary>
    /// Names whose file already exists in the directory are skipped and never overwritten. A name
    /// with no matching resource throws and stops the remaining extractions.
    /// </summary>
    internal static void ExtractMissingResources(string directory, string[] dependentAssemblyNames)
    {
        foreach (string dependentAssemblyName in dependentAssemblyNames)
        {
            if (!File.Exists(Path.Combine(directory, dependentAssemblyName))) //if there already not exists
            {
                ExtractResource(dependentAssemblyName, directory);
            }
        }
    }
}
