#region Using Statements
using System;
#endregion

namespace Paradigm
{
    /// <summary>
    /// Thrown when a type in a plugin assembly implements IParadigmPlugin without what the editor needs to list it.
    /// </summary>
    public class PluginNotValidException : Exception
    {
        /// <summary>
        /// The message reads "Plugin &lt;full type name&gt; is not valid: &lt;message&gt;". type
        /// must not be null.
        /// </summary>
        public PluginNotValidException(Type type, string message)
            : base("Plugin " + type.FullName + " is not valid: " + message)
        {
        }
    }
}
