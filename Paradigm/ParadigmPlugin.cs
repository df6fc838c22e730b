/*
 * Pairs a loaded plugin object with the name and description shown for it, and Activate hands off
 * to the plugin's own activation.
 */
#region Using Statements
using ParadigmCommon;
#endregion

namespace Paradigm
{
    public class ParadigmPlugin
    {
        private IParadigmPlugin plugin;
        private string name;
        private string description;

        public string Name
        {
            get { return name; }
        }
        public string Description
        {
            get { return description; }
        }
        
        public ParadigmPlugin(IParadigmPlugin plugin, string name, string description)
        {
            this.plugin = plugin;
            this.name = name;
            this.description = description;
        }

        public void Activate(WinFormsContentManager contentManager)
        {
            plugin.ActivatePlugin();
        }
    }
}
