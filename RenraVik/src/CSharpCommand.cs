/*
 * Holds one named command with its text and explanation.
 */
namespace JaldeDor
{
    public class CSharpCommand
    {
        public string Name = "";
        public string Command = "";
        public string Explain = "";

        /// <summary>
        /// Public parameterless constructor, which XmlSerializer needs to create instances when
        /// loading.
        /// </summary>
        public CSharpCommand()
        {

        }

        public CSharpCommand(string name, string command, string explain)
        {
            this.Name = name;
            this.Command = command;
            this.Explain = explain;
        }
    }
}
