/*
 * A named group of CSharpCommand entries with an integer Mode.
 */
using System.Collections.Generic;

namespace JaldeDor
{
    public class CSharpCommands
    {
        public List<CSharpCommand> Commands = new List<CSharpCommand>();
        public string Name = "";
        public int Mode;
    }
}
