/*
 * Holds key lists and groups of commands, finds a command by name, and saves or loads the whole
 * object as XML. Lookup scans groups in list order, so a name repeated in several groups resolves
 * to its first match. Neither file method throws: saving reports failure as -1 and loading as
 * null.
 */
using System;
using System.Collections.Generic;

namespace JaldeDor
{
    public class CSharpConfig
    {
        public List<CSharpKeys> ClassKeys = new List<CSharpKeys>();
        public CSharpKeys StringKeys;
        public CSharpKeys IoKeys;
        public CSharpKeys ValueKeys;
        public List<CSharpCommands> Item = new List<CSharpCommands>();

        /// <summary>
        /// Linear search over each group and then each command; returns null when nothing matches
        /// or Item is empty.
        /// </summary>
        public CSharpCommand GetCSharpCommand(string Name)
        {
            for (int i = 0; i < Item.Count; i++)
            {
                for (int j = 0; j < Item[i].Commands.Count; j++)
                {
                    if (Name == Item[i].Commands[j].Name)
                    {
                        return Item[i].Commands[j];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes this object to XmlFile, creating or overwriting the file; returns 0 on success
        /// and -1 on any exception.
        /// </summary>
        public int XMLSerializer(string XmlFile)
        {
            try
            {
                System.Type[] extraTypes = new Type[] { typeof(CSharpCommands), typeof(CSharpCommand) };

                using (System.IO.Stream OpenFileStream = new System.IO.FileStream(XmlFile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(this.GetType(), extraTypes);

                    serializer.Serialize(OpenFileStream, this);
                }
                return 0;
            }
            catch
            {
                return -1;
            }
        }

        public static CSharpConfig XMLDeserialize(string XmlFile)
        {
            try
            {
                System.Type[] extraTypes = new Type[] { typeof(CSharpCommands), typeof(CSharpCommand) };

                CSharpConfig p = new CSharpConfig();
                using (System.IO.Stream OpenFileStream = new System.IO.FileStream(XmlFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None))
                {
                    System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(CSharpConfig), extraTypes);

                    System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                    // Rejects documents containing a DTD, and with no resolver no external
                    // resources are fetched while parsing.
                    settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    System.Xml.XmlReader reader = System.Xml.XmlReader.Create(OpenFileStream, settings);

                    p = (CSharpConfig)deserializer.Deserialize(reader);
                    return p;
                }
            }
            catch
            {
                // Any failure, such as a missing file or malformed XML, yields null, so callers
                // must check the result.
                return null;
            }
        }
    }
}
