/*
 * Holds a strategy's header, mode list, file name, explanation, internal name and raw config
 * bytes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace JaldeDor
{
    public class YFIOS_Strategy 
    {
        public StrategyHead head = new StrategyHead();
        public List<StrategyMode> lstMode = new List<StrategyMode>();
        public string FileName = "";
        public string Explanation = "";
        public string InternalName = "";

        public byte[] Config;
        /// <summary>
        /// The iConfig object is left out of XML output and stays null after loading.
        /// </summary>
        [XmlIgnore]
        public IConfig iConfig = null;

        public YFIOS_Strategy()
        {

        }
    }
}
