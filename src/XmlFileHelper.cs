/*
 * Reads, writes and copies objects through XmlSerializer. SaveXml logs and rethrows any failure,
 * while LoadXml throws for a missing file but turns a deserialization failure into a logged null
 * return after copying the bad file aside. DeepClone serializes to memory and reads back, so only
 * what XmlSerializer writes reaches the copy.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

public static class XmlFileHelper
{
    public static void SaveXml(string file, object obj)
    {
        try
        {
            Nimble.Utils.IOUtils.EnsureDirectory(Path.GetDirectoryName(file));
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (TextWriter writer = new StreamWriter(file))
            {
                serializer.Serialize(writer, obj);
            }
        }
        catch (Exception exception)
        {
            Logger.LogErrorWithContext(exception, "XmlUtils.PrivateWritetoFile(obj,file)" + Environment.NewLine + @"Error Writing File: " + file);
            // Rethrowing after logging keeps the original exception for the caller.
            throw;
        }
    }

    public static object LoadXml(string file, Type objecttype)
    {
        Nimble.Utils.IOUtils.EnsureDirectory(Path.GetDirectoryName(file));
        if (!File.Exists(file))
        {
            throw new FileNotFoundException(@"IO_UTILS:: Can't find specified file of type:" + objecttype, file);
        }
        XmlSerializer serializer = new XmlSerializer(objecttype);
        FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read);
        XmlTextReader reader = new XmlTextReader(stream);
        // Prohibiting DTDs and clearing the resolver stops the reader from processing DTDs or
        // fetching external resources.
        reader.DtdProcessing = DtdProcessing.Prohibit;
        reader.XmlResolver = null;
        try
        {
            return serializer.Deserialize(reader);
        }
        catch (Exception exception)
        {
            // The copy is named BACKUP_ERR, then two-digit year, month, day, hour, minute and
            // second between underscores, then the original name, in the same folder; File.Copy
            // without overwrite throws if that name already exists.
            BackupFileOnError(file, @"BACKUP_ERR");
            Logger.LogErrorWithContext(exception, "Error Reading File: " + file);
            return null;
        }
        finally
        {
            reader.Close();
            stream.Close();
        }
    }

    private static void BackupFileOnError(string path, string prefix)
    {
        var dir = Path.GetDirectoryName(path);
        var suffix = DateTime.Now.ToString("_yyMMdd_HHmmss_");
        var newName = Path.Combine(dir, prefix + suffix + Path.GetFileName(path));
        System.IO.File.Copy(path, newName);
    }

    public static T DeepClone<T>(T s)
    {
        // A null input returns default(T) without creating a serializer.
        if (s == null) return default(T);

        var serializer = new XmlSerializer(typeof(T));

        Stream mem = new MemoryStream();
        TextWriter textWriter = new StreamWriter(mem);
        
        T clone;
        try
        {
            serializer.Serialize(textWriter, s);
            // Rewinding lets the reader start at the beginning of the XML just written.
            mem.Position = 0;
            var xmlTextReader = new XmlTextReader(mem);
            try
            {
                clone = (T)serializer.Deserialize(xmlTextReader);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                xmlTextReader.Close();
            }
        }
        finally
        {
            textWriter.Close();
        }
        return clone;
        
    }
}
