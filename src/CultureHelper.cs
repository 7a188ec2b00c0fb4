/*
 * Keeps a culture name in application settings and applies localized resource text to a Windows
 * Forms form. GetCulture falls back to the current culture when the saved name is empty, and
 * SetCulture saves at once. LocalizeForm builds a ResourceManager for the form's own type and sets
 * the caption. It then walks the private instance fields declared by that type, updating top-level
 * menu item texts, grid column headers and tooltips, or one property, looked up by name, on any
 * other field.
 */
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Exchanger;
using Exchanger.Properties;

[DebuggerNonUserCode]
internal static class CultureHelper
{
    internal static CultureInfo GetCulture()
    {
        var name = Settings.Default.Culture;
        return string.IsNullOrEmpty(name) ? CultureInfo.CurrentCulture : new CultureInfo(name);
    }

    internal static void SetCulture(CultureInfo culture)
    {
        Settings.Default.Culture = culture.ToString();
        Settings.Default.Save();
    }

    internal static void LocalizeForm(Form form)
    {
        var formType = form.GetType();
        var resources = new ResourceManager(formType);
        form.Text = (string)resources.GetObject(StringDecoder.LookupString(354833892));

        foreach (var field in formType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            var value = field.GetValue(form);
            if (value is Menu)
            {
                var menu = (Menu)value;
                foreach (MenuItem item in menu.MenuItems)
                {
                    var text = (string)resources.GetObject(item.Name + StringDecoder.LookupString(354833911));
                    item.Text = text;
                }
            }

            // A Menu field also goes on to the property branch below, because the Menu check is a
            // separate if, while a DataGridView field skips that branch.
            if (value is DataGridView)
            {
                var grid = (DataGridView)value;
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    var headerText = (string)resources.GetObject(column.Name + StringDecoder.LookupString(354833803));
                    var toolTipText = (string)resources.GetObject(column.Name + StringDecoder.LookupString(354833813));
                    column.HeaderText = headerText;
                    column.ToolTipText = toolTipText;
                }
            }
            else
            {
                var property = field.FieldType.GetProperty(StringDecoder.LookupString(354833830));
                if (property is object)
                {
                    // The resource key is the field name, a dot and the property name. Null or
                    // empty text leaves the control unchanged, unlike the menu and grid branches,
                    // which assign whatever is found, null included.
                    var text = (string)resources.GetObject(field.Name + '.' + property.Name);
                    if (!string.IsNullOrEmpty(text) && value is object)
                        property.SetValue(value, text, null);
                }
            }
        }
    }
}
