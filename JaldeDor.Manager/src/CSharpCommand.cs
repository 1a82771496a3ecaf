/*
 * Keeps named command groups and keyword lists for C# snippets, finds a command by name, and
 * stores the whole configuration as XML. Usually XMLDeserialize reads a CSharpConfig from a file,
 * GetCSharpCommand searches its groups, and XMLSerializer writes it back. Both file methods catch
 * every exception and report failure through their return value instead.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using JaldeDor;
using System.IO;
using System.Xml;

namespace JaldeDor
{
    /// <summary>
    /// Root of the XML document: XmlSerializer writes each public field, and leaves out the three
    /// CSharpKeys fields while they are null.
    /// </summary>
    public class CSharpConfig
    {
        /// <summary>
        /// 命令列
        /// </summary>
        public List<CSharpCommands> Item = new List<CSharpCommands>();

        /// <summary>
        /// 类类关键字列
        /// </summary>
        public List<CSharpKeys> ClassKeys = new List<CSharpKeys>();

        /// <summary>
        /// 字符串类对象关键字列
        /// </summary>
        public CSharpKeys StringKeys; 

        /// <summary>
        /// IO类对象关键字列
        /// </summary>
        public CSharpKeys IoKeys;
                
        /// <summary>
        /// 数字类对象关键字列
        /// </summary>
        public CSharpKeys ValueKeys;

        /// <summary>
        /// 获取命令
        /// </summary>
        public CSharpCommand GetCSharpCommand(string Name)
        {
            // Groups are searched in list order, then commands within each group, so if two
            // commands share a name the first one found is returned.
            for (int i = 0; i < Item.Count; i++)
                for (int j = 0; j < Item[i].Commands.Count; j++)
                {
                    if (Name == Item[i].Commands[j].Name)                    
                        return Item[i].Commands[j];                    
                }
            // Also reached when Item is empty or when no group has any commands.
            return null;
        }
                           
        /// <summary>
        /// 系列化保存
        /// </summary>
        public int XMLSerializer(string XmlFile)
        {
            try
            {
                // Both element types are passed to the serializer as extra known types, and the
                // same array is used when reading, so the two stay in step.
                Type[] ParameterType = new Type[2] { typeof(CSharpCommands), typeof(CSharpCommand) };
                // FileMode.Create makes a new file or truncates an existing one, and
                // FileShare.None keeps other handles out while it is written.
                using (Stream fStream = new FileStream(XmlFile, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    XmlSerializer xmlFormat = new XmlSerializer(this.GetType(), ParameterType);
                    xmlFormat.Serialize(fStream, this);
                }
                return 0;
            }
            catch
            {
                // Any error, such as a bad path, denied access or a serialization error, gives -1;
                // 0 means the file was written.
                return -1;
            }
        }

        public static CSharpConfig XMLDeserialize(string XmlFile)
        {
            try
            {
                Type[] ParameterType = new Type[2] { typeof(CSharpCommands), typeof(CSharpCommand) };
                CSharpConfig Data = new CSharpConfig();

                // FileMode.Open throws when the file is missing, and the catch below turns that
                // into null.
                using (Stream fStream = new FileStream(XmlFile, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    XmlSerializer xmlFormat = new XmlSerializer(typeof(CSharpConfig), ParameterType);
                    Data = (CSharpConfig)xmlFormat.Deserialize(fStream);
                }

                return Data;
            }
            catch
            {
                // Callers must check for null: a missing file, unreadable XML or a type mismatch
                // all end here.
                return null;
            }
        }                       
    }

    /// <summary>
    /// 关键字类
    /// </summary>
    public class CSharpKeys
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name = "";

        /// <summary>
        /// 关键字.成员
        /// </summary>
        public string[] Keys;
    }


    /// <summary>
    /// 命令列
    /// </summary>
    public class CSharpCommands
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name = "";

        /// <summary>
        /// 模式
        /// </summary>
        public int Mode;
        
        /// <summary>
        /// 命令列
        /// </summary>
        public List<CSharpCommand> Commands = new List<CSharpCommand>();
    }

    /// <summary>
    /// 命令
    /// </summary>
    public class CSharpCommand
    {
        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute]
        public string Name = "";

        /// <summary>
        /// 命令
        /// </summary>
        [XmlAttribute]
        public string Command = "";

        /// <summary>
        /// 说明
        /// </summary>
        [XmlAttribute]
        public string Explain = "";

        /// <summary>
        /// 初始化
        /// </summary>
        public CSharpCommand()
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public CSharpCommand(string name, string command, string explain)
        {
            // XmlSerializer builds objects with the parameterless constructor; this one fills all
            // three attribute fields when a command is made in code.
            Name = name;
            Command = command;
            Explain = explain;
        }
    }
}
