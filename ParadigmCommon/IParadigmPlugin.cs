/*
 * Defines the contract an editor plugin implements and two class attributes holding its display
 * name and description, each given back by ToString.
 */
#region Using Statements
using System;
#endregion

namespace ParadigmCommon
{
    /// <summary>
    /// A plugin the editor lists in its Plugins menu.
    /// </summary>
    public interface IParadigmPlugin
    {
        void ActivatePlugin();
    }

    /// <summary>
    /// Allowed on classes only, and once per class since AllowMultiple is left false.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ParadigmPluginDisplayNameAttribute : Attribute
    {
        private string displayName;

        public ParadigmPluginDisplayNameAttribute(string displayName)
        {
            this.displayName = displayName;
        }

        /// <summary>
        /// ToString is the only way to read the name, as no property exposes the field.
        /// </summary>
        public override string ToString()
        {
            return displayName;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ParadigmPluginDescriptionAttribute : Attribute
    {
        private string description;

        public ParadigmPluginDescriptionAttribute(string description)
        {
            this.description = description;
        }

        /// <summary>
        /// Likewise the only way to read the description.
        /// </summary>
        public override string ToString()
        {
            return description;
        }
    }
}
