// Stand-in for Tekla Structures (Tekla.Structures.Plugins): the base class and attributes that a
// model plug-in is written against.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Plugins
{
    public abstract class PluginBase
    {
        public abstract List<InputDefinition> DefineInput();

        public abstract bool Run(List<InputDefinition> input);

        /// <summary>
        /// A string attribute that was never set, or set empty.
        /// </summary>
        protected bool IsDefaultValue(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }

    /// <summary>
    /// One input of the plug-in, here the picked points.
    /// </summary>
    public class InputDefinition
    {
        private object input;

        public InputDefinition(ArrayList points)
        {
            input = points;
        }

        public object GetInput()
        {
            return input;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute
    {
        public string Name;

        public PluginAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// Names the plug-in's dialog by its full type name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginUserInterfaceAttribute : Attribute
    {
        public string Description;

        public PluginUserInterfaceAttribute(string description)
        {
            Description = description;
        }
    }

    /// <summary>
    /// Binds a field of the plug-in's data to the attribute of that name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StructuresFieldAttribute : Attribute
    {
        public string AttributeName;

        public StructuresFieldAttribute(string attributeName)
        {
            AttributeName = attributeName;
        }
    }
}
