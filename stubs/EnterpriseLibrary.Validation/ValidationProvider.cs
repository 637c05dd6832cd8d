// Stand-in for Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms
// (Enterprise Library Validation Application Block, Windows Forms integration): the
// ValidationProvider component as AddUser (007_RenritiaUI) sets it up. A plain stand-in: it keeps
// the settings given to it (error provider, rule set, source type, and per control whether to
// validate, the source property and the validated property) and validates nothing itself.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WinForms
{
    public class ValidationProvider : Component
    {
        private readonly Dictionary<Control, bool> performValidation = new Dictionary<Control, bool>();
        private readonly Dictionary<Control, string> sourcePropertyNames = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> validatedProperties = new Dictionary<Control, string>();

        public ErrorProvider ErrorProvider { get; set; }

        public string RulesetName { get; set; } = string.Empty;

        public string SourceTypeName { get; set; } = string.Empty;

        public void SetPerformValidation(Control control, bool value)
        {
            performValidation[control] = value;
        }

        public void SetSourcePropertyName(Control control, string value)
        {
            sourcePropertyNames[control] = value;
        }

        public void SetValidatedProperty(Control control, string value)
        {
            validatedProperties[control] = value;
        }
    }
}
