/*
 * Checks that MainForm binds one text box and one label for each StructuresField of
 * StructuresData, in field order, with matching type names and the Text property. It also checks
 * that OK applies the typed values, which SetAttribute turns back into typed fields, while empty
 * boxes leave their fields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Plugins;
using Xunit;

namespace Dynamic_Joist.Tests
{
    public class DialogTests
    {
        [Fact]
        public void TheDialogBindsEveryAttributeAndOKAppliesWhatIsTyped()
        {
            // A field of any other type makes this lookup throw KeyNotFoundException.
            Dictionary<Type, string> typeNames = new Dictionary<Type, string> { { typeof(string), "String" }, { typeof(int), "Integer" }, { typeof(double), "Double" } };
            List<string> attributes = new List<string>();
            foreach (FieldInfo field in typeof(StructuresData).GetFields())
            {
                StructuresFieldAttribute attribute = (StructuresFieldAttribute)Attribute.GetCustomAttribute(field, typeof(StructuresFieldAttribute));
                if (attribute != null)
                {
                    attributes.Add(attribute.AttributeName + " " + typeNames[field.FieldType] + " Text");
                }
            }

            MainForm form = new MainForm();
            // Showing the form makes OK selectable, which PerformClick needs before it raises
            // Click.
            form.Show();
            // Boxes come in control order, which is AddField's call order, and are compared
            // element by element with the field list.
            List<TextBox> boxes = form.Controls.OfType<TextBox>().ToList();
            Assert.Equal(attributes, boxes.Select(box => StructuresExtender.Bindings[box]).Select(binding => binding.AttributeName + " " + binding.AttributeTypeName + " " + binding.BindPropertyName));
            Assert.Equal(boxes.Count, form.Controls.OfType<Label>().Count());

            // Each box is found by its attribute's position in the field list, which the first
            // assertion has shown to match the box order.
            boxes[attributes.IndexOf("J_JOIST_DESCRIPTION String Text")].Text = "28LH";
            boxes[attributes.IndexOf("J_SDL Double Text")].Text = "127.5";
            boxes[attributes.IndexOf("J_JDS Integer Text")].Text = "1";
            form.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();

            StructuresData data = new StructuresData();
            foreach (KeyValuePair<string, object> value in PluginFormBase.AppliedValues)
            {
                Example.Program.SetAttribute(data, value.Key, value.Value);
            }
            Assert.Equal("28LH", data.JJOIST_DESCRIPTION);
            Assert.Equal(127.5, data.JSDL);
            Assert.Equal(1, data.JJDS);
            Assert.Null(data.JMARK);
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
    }
}
