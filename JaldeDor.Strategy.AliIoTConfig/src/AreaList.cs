/*
 * Persists a list of named URLs as XML: SaveToXml writes the current list to a path, and the
 * static LoadFromXml reads it back into a new instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace JaldeDor
{
    /// <summary>
    /// Root element "AreaList" in namespace "JaldeDor"; each Area pairs a display name with a URL.
    /// </summary>
    [XmlRoot("AreaList", Namespace = "JaldeDor", IsNullable = false)]
    public class AreaList
    {
        public class Area
        {
            public string name;
            public string url;
        }

        public Area[] Areas;

        public AreaList()
        {
        }
        public void SaveToXml(string filePath)
        {
            object entity = this;
            // A null or empty path is skipped silently; otherwise any existing file is replaced.
            if (!string.IsNullOrEmpty(filePath) && entity != null)
            {
                using (StreamWriter writer = new StreamWriter(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(entity.GetType(), new Type[] {typeof(Area)});
                    xml.Serialize(writer, entity);
                }
            }
        }
        public static AreaList LoadFromXml(string filePath)
        {
            AreaList entity = null;
            if (File.Exists(filePath))
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    XmlSerializer xml = new XmlSerializer(typeof(AreaList), new Type[] { typeof(Area) });
                    // A missing file yields null, but malformed content lets XmlSerializer's
                    // InvalidOperationException reach the caller.
                    entity = (AreaList)xml.Deserialize(reader);
                }
            }
            return entity;
        }
    }
}
