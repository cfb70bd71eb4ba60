/*
 * Builds the plug-in's dialog in code. Each AddField call places a label and a text box one row
 * lower and registers the box's attribute name, type name and bound property. The type name
 * decides how Apply parses the box, so "Integer" boxes must hold whole numbers. OK runs Apply
 * before closing, so the values are ready for whoever opened the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tekla.Structures.Dialog;

namespace Dynamic_Joist
{
    /// <summary>
    /// The plug-in's dialog: one labelled box for each attribute in StructuresData, bound to the
    /// attribute by name and type. Lengths are in mm.
    /// </summary>
    public class MainForm : PluginFormBase
    {
        /// <summary>
        /// The extender writes into a static Bindings dictionary shared by all forms, not into this
        /// instance.
        /// </summary>
        private StructuresExtender structuresExtender = new StructuresExtender();
        /// <summary>
        /// Each AddField adds 26 to this, so the 28 fields end at 12 + 28 × 26 = 740. The buttons
        /// then sit at 748, below the 600-pixel client area, and are reached through AutoScroll.
        /// </summary>
        private int nextTop = 12;

        public MainForm()
        {
            Text = "PRIBEVEX Dynamic Joist";
            AutoScroll = true;

            // Call order sets box order, which DialogTests compares with the field order of
            // StructuresData. Each name must match a StructuresField name, or SetAttribute throws
            // when the applied values are set.
            AddField("Joist description", "J_JOIST_DESCRIPTION", "String");
            AddField("Mark", "J_MARK", "String");
            AddField("Class", "J_CLASS", "String");
            AddField("Finish", "J_FINISH", "String");
            AddField("Seat depth left", "J_SDL", "Double");
            AddField("Bottom chord extension left", "J_BCXL", "Double");
            AddField("Bottom chord extension type left", "J_BCXL_TYPE", "Integer");
            AddField("Top chord extension type left", "J_TCXL_TYPE", "Integer");
            AddField("Seat depth right", "J_SDR", "Double");
            AddField("Bottom chord extension right", "J_BCXR", "Double");
            AddField("Bottom chord extension type right", "J_BCXR_TYPE", "Integer");
            AddField("Top chord extension type right", "J_TCXR_TYPE", "Integer");
            AddField("Extension left", "J_XL", "Double");
            AddField("Extension right", "J_XR", "Double");
            AddField("Bearing length left", "J_BRGL", "Double");
            AddField("Bearing length right", "J_BRGR", "Double");
            AddField("Slot distance left", "J_HL", "Double");
            AddField("Slot distance right", "J_HR", "Double");
            AddField("Slot length left", "J_HL_SLOT_LENGTH", "Double");
            AddField("Slot length right", "J_HR_SLOT_LENGTH", "Double");
            AddField("Slot width left", "J_HL_SLOT_WIDTH", "Double");
            AddField("Slot width right", "J_HR_SLOT_WIDTH", "Double");
            AddField("Slot gauge left", "J_HL_GAUGE", "Double");
            AddField("Slot gauge right", "J_HR_GAUGE", "Double");
            AddField("Joist rotation", "J_JOIST_ROTATION", "Double");
            AddField("Design sheet mode", "J_JDS", "Integer");
            AddField("Flat seat left", "J_FLAT_SEAT_LEFT", "Integer");
            AddField("Flat seat right", "J_FLAT_SEAT_RIGHT", "Integer");

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Location = new Point(12, nextTop + 8);
            okButton.Click += new EventHandler(okButton_Click);
            Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Location = new Point(100, nextTop + 8);
            cancelButton.Click += new EventHandler(cancelButton_Click);
            Controls.Add(cancelButton);

            // Enter and Escape run the same handlers as clicking OK and Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(420, 600);
        }

        private void AddField(string label, string attributeName, string attributeTypeName)
        {
            Label fieldLabel = new Label();
            fieldLabel.Text = label;
            // The label sits 3 pixels lower than its box so it lines up with the box's text.
            fieldLabel.Location = new Point(12, nextTop + 3);
            fieldLabel.Width = 230;
            Controls.Add(fieldLabel);

            TextBox fieldBox = new TextBox();
            fieldBox.Location = new Point(250, nextTop);
            fieldBox.Width = 140;
            structuresExtender.SetAttributeName(fieldBox, attributeName);
            structuresExtender.SetAttributeTypeName(fieldBox, attributeTypeName);
            // Apply reads this property through reflection and casts it to string.
            structuresExtender.SetBindPropertyName(fieldBox, "Text");
            Controls.Add(fieldBox);

            nextTop += 26;
        }

        /// <summary>
        /// OK applies the values and closes; Cancel closes and applies nothing.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Apply runs before DialogResult is set and the form closes, because the caller reads
            // AppliedValues afterwards. Unparsable text in a numeric box makes Apply throw before
            // the dialog closes.
            Apply();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Cancel leaves AppliedValues as the last Apply left it, so the caller tells the cases
            // apart by DialogResult.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
