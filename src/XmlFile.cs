/*
 * Saves objects to XML files and loads them back with XmlSerializer, writing the file as UTF-16.
 * Loading returns default(T) when the file is missing or cannot be deserialized; in the second
 * case a message box tells the user that a fresh file will be created.
 */
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

public static class XmlFile
{
    public static void SaveXml(object ObjectToSerialize, string TargetFile)
    {
        XmlSerializer xs = new XmlSerializer(ObjectToSerialize.GetType());
        // FileMode.Create overwrites any existing file.
        XmlTextWriter xtw = new XmlTextWriter(new FileStream(TargetFile, FileMode.Create), System.Text.Encoding.Unicode);
        xs.Serialize(xtw, ObjectToSerialize);
        xtw.Close();
    }

    public static T LoadXml<T>(string TargetFile)
    {
        if (!System.IO.File.Exists(TargetFile))
            return default(T);

        T ReturnObject = default(T);

        XmlSerializer xs = new XmlSerializer(typeof(T));
        System.IO.FileStream fs = new FileStream(TargetFile, FileMode.Open);
        System.Xml.XmlTextReader xr = new System.Xml.XmlTextReader(fs);
        // With no resolver, external resources such as DTDs are not fetched while reading.
        xr.XmlResolver = null;
        try
        {
            ReturnObject = (T)xs.Deserialize(xr);
        }
        catch
        {
            // The error is shown but not rethrown, so the caller gets default(T) and creates a new
            // object.
            MessageBox.Show("Error was encountered while opening " + System.IO.Path.GetFileName(TargetFile) + ".\nA fresh data file will be created.");
        }
        fs.Close();
        xr.Close();

        return ReturnObject;
    }


}
