using System;

namespace Cross
{
    /// <summary>
    /// The key name that an enum member stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumLabelAttribute : Attribute
    {
        public EnumLabelAttribute(string label)
        {
            Label = label;
        }

        public string Label { get; private set; }
    }
}
