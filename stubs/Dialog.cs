// Stand-in for Tekla Structures (Tekla.Structures.Dialog): a plug-in dialog hands the values of
// its bound controls to the host when it applies them.
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog
{
    /// <summary>
    /// How one control is bound: the attribute, the attribute's type ("String", "Integer" or
    /// "Double") and the control's property that holds the value.
    /// </summary>
    public class AttributeBinding
    {
        public string AttributeName;
        public string AttributeTypeName;
        public string BindPropertyName;
    }

    public class StructuresExtender
    {
        /// <summary>
        /// The binding of every control that was given one.
        /// </summary>
        public static readonly Dictionary<Control, AttributeBinding> Bindings = new Dictionary<Control, AttributeBinding>();

        public void SetAttributeName(Control control, string attributeName)
        {
            GetBinding(control).AttributeName = attributeName;
        }

        public void SetAttributeTypeName(Control control, string attributeTypeName)
        {
            GetBinding(control).AttributeTypeName = attributeTypeName;
        }

        public void SetBindPropertyName(Control control, string bindPropertyName)
        {
            GetBinding(control).BindPropertyName = bindPropertyName;
        }

        private static AttributeBinding GetBinding(Control control)
        {
            if (!Bindings.ContainsKey(control))
            {
                Bindings[control] = new AttributeBinding();
            }
            return Bindings[control];
        }
    }

    public class PluginFormBase : Form
    {
        /// <summary>
        /// The values of the last Apply by attribute name, where the host reads them.
        /// </summary>
        public static readonly Dictionary<string, object> AppliedValues = new Dictionary<string, object>();

        /// <summary>
        /// Hands the value of each bound control on the form to the host, converted to the
        /// attribute's type. An empty control leaves its attribute unset.
        /// </summary>
        public void Apply()
        {
            AppliedValues.Clear();
            Apply(Controls);
        }

        private static void Apply(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (StructuresExtender.Bindings.ContainsKey(control))
                {
                    AttributeBinding binding = StructuresExtender.Bindings[control];
                    string text = (string)control.GetType().GetProperty(binding.BindPropertyName).GetValue(control, null);
                    if (text != "" && binding.AttributeTypeName == "Integer")
                    {
                        AppliedValues[binding.AttributeName] = int.Parse(text, CultureInfo.InvariantCulture);
                    }
                    else if (text != "" && binding.AttributeTypeName == "Double")
                    {
                        AppliedValues[binding.AttributeName] = double.Parse(text, CultureInfo.InvariantCulture);
                    }
                    else if (text != "")
                    {
                        AppliedValues[binding.AttributeName] = text;
                    }
                }
                Apply(control.Controls);
            }
        }
    }
}
