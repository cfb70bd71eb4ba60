/*
 * Runs the joist plug-in from the command line in place of the host. It fills a StructuresData
 * from NAME=value arguments, and with --dialog also from the plug-in's form, then builds the
 * plug-in on that data. DefineInput must succeed before Run is called, and its
 * ApplicationException ends the program with exit code 1. Describe then prints each object in the
 * shared model list on one line, and its Format overloads write numbers with a decimal point.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Assembly = Tekla.Structures.Model.Assembly;

namespace Dynamic_Joist.Example
{
    /// <summary>
    /// Does the host's part when a user runs the plug-in: sets StructuresData from NAME=value
    /// arguments, and with --dialog from the plug-in's dialog, picks the two points from standard
    /// input, runs the plug-in and prints every object it left in the open model.
    /// </summary>
    public class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            StructuresData data = new StructuresData();
            // Each argument except --dialog is split at its first '=', so "J_SDL=63.5" sets
            // attribute J_SDL from the text "63.5", and a value may itself hold '='. An argument
            // with no '=' gives IndexOf -1, and Substring then throws.
            foreach (string argument in args)
            {
                if (argument != "--dialog")
                {
                    int equals = argument.IndexOf('=');
                    SetAttribute(data, argument.Substring(0, equals), argument.Substring(equals + 1));
                }
            }

            // The dialog runs after all arguments are set. A value applied in it replaces the
            // argument for the same attribute, and a box left empty keeps the argument's value.
            if (Array.IndexOf(args, "--dialog") >= 0 && !ShowDialog(data))
            {
                Console.WriteLine("Cancelled: nothing built.");
                return 0;
            }

            Dynamic_Joist plugin = new Dynamic_Joist(data);
            List<InputDefinition> input;
            try
            {
                input = plugin.DefineInput();
            }
            catch (ApplicationException ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
            plugin.Run(input);

            // Model.Objects is one static list, so this prints every object inserted in this
            // process in insertion order, including assemblies inserted by GetAssembly.
            foreach (ModelObject modelObject in Model.Objects)
            {
                Console.WriteLine(Describe(modelObject));
            }
            return 0;
        }

        /// <summary>
        /// Opens the dialog that the plug-in's PluginUserInterface attribute names. After OK, the
        /// values it applied are set as the arguments are.
        /// </summary>
        private static bool ShowDialog(StructuresData data)
        {
            // Description holds the form's full type name, which is looked up in the plug-in's own
            // assembly and created with its parameterless constructor.
            PluginUserInterfaceAttribute userInterface = (PluginUserInterfaceAttribute)Attribute.GetCustomAttribute(typeof(Dynamic_Joist), typeof(PluginUserInterfaceAttribute));
            Form form = (Form)Activator.CreateInstance(typeof(Dynamic_Joist).Assembly.GetType(userInterface.Description));
            if (form.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // Apply clears AppliedValues each time, so after OK it holds only this dialog's
            // non-empty boxes, already parsed to int, double or string.
            foreach (KeyValuePair<string, object> value in PluginFormBase.AppliedValues)
            {
                SetAttribute(data, value.Key, value.Value);
            }
            return true;
        }

        /// <summary>
        /// Sets the field tagged with this attribute name, converted to the field's type.
        /// </summary>
        public static void SetAttribute(StructuresData data, string name, object value)
        {
            // Fields are matched by their StructuresField name, not their own name, and the search
            // stops at the first match. Convert.ChangeType with the invariant culture turns
            // "127.5" into 127.5 for a double field and throws FormatException on text that does
            // not parse. A name that no field carries throws ArgumentException.
            foreach (FieldInfo field in typeof(StructuresData).GetFields())
            {
                StructuresFieldAttribute attribute = (StructuresFieldAttribute)Attribute.GetCustomAttribute(field, typeof(StructuresFieldAttribute));
                if (attribute != null && attribute.AttributeName == name)
                {
                    field.SetValue(data, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                    return;
                }
            }
            throw new ArgumentException("StructuresData has no attribute " + name);
        }

        private static string Describe(ModelObject modelObject)
        {
            // Any Part adds its name, profile, class and finish, then at most one shape or bolt
            // branch adds geometry, and every user property follows as key=value.
            string text = modelObject.GetType().Name;
            if (modelObject is Part)
            {
                Part part = (Part)modelObject;
                text += " " + part.Name + " profile " + part.Profile.ProfileString + " class " + part.Class + " finish " + part.Finish;
            }
            if (modelObject is Beam)
            {
                text += " start " + Format(((Beam)modelObject).StartPoint) + " end " + Format(((Beam)modelObject).EndPoint);
            }
            else if (modelObject is PolyBeam)
            {
                text += Format(((PolyBeam)modelObject).Contour);
            }
            else if (modelObject is ContourPlate)
            {
                text += Format(((ContourPlate)modelObject).Contour);
            }
            else if (modelObject is BoltArray)
            {
                BoltArray boltArray = (BoltArray)modelObject;
                // Sizes are derived: BoltSize 20 with Tolerance 2 prints hole 22, and with
                // SlottedHoleX 10 prints slot 32.
                text += " hole " + Format(boltArray.BoltSize + boltArray.Tolerance) + " slot " + Format(boltArray.BoltSize + boltArray.Tolerance + boltArray.SlottedHoleX);
                text += " from " + Format(boltArray.FirstPosition) + " to " + Format(boltArray.SecondPosition);
                text += " x " + string.Join(" ", boltArray.BoltDistX.ConvertAll(Format)) + " y " + string.Join(" ", boltArray.BoltDistY.ConvertAll(Format));
            }
            else if (modelObject is Assembly)
            {
                Assembly assembly = (Assembly)modelObject;
                text += " " + assembly.Name + " main " + assembly.MainPart.Name + " members " + assembly.Members.Count;
            }
            foreach (KeyValuePair<string, string> property in modelObject.UserProperties)
            {
                text += " " + property.Key + "=" + property.Value;
            }
            return text;
        }

        private static string Format(Contour contour)
        {
            // The text opens with a space because callers append it directly after the part
            // details.
            string text = " points";
            foreach (ContourPoint point in contour.ContourPoints)
            {
                text += " " + Format(point);
                // A point with a null chamfer prints its coordinates alone.
                if (point.Chamfer != null && point.Chamfer.Type == Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT)
                {
                    text += " arc";
                }
            }
            return text;
        }

        private static string Format(Point point)
        {
            return "(" + Format(point.X) + " " + Format(point.Y) + " " + Format(point.Z) + ")";
        }

        private static string Format(double value)
        {
            // "0.###" rounds to three decimals and drops trailing zeros, so 14.2875 prints 14.288
            // and 127.50 prints 127.5.
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
