/*
 * Fills a settings object from stored application settings and shows it in a property grid for
 * editing. Each public property of Settings4anlib reads the stored setting of the same name,
 * except PeriodF, which reads tbxPeriodF. A property with no stored setting keeps its default, as
 * does one whose conversion throws FormatException. GetSettings returns the same instance the grid
 * edits.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace F4_PRO
{
    public partial class FormSettings : Form
    {
        private readonly Settings4anlib settings = new Settings4anlib();

        public FormSettings()
        {
            InitializeComponent();
            foreach (PropertyInfo property in typeof(Settings4anlib).GetProperties())
            {
                string name = property.Name == "PeriodF" ? "tbxPeriodF" : property.Name;
                if (Properties.Settings.Default.Properties[name] == null)
                {
                    continue;
                }
                try
                {
                    property.SetValue(settings, Convert.ChangeType(Properties.Settings.Default[name], property.PropertyType));
                }
                catch (FormatException)
                {
                }
            }
            pgSettings.SelectedObject = settings;
        }

        public Settings4anlib GetSettings()
        {
            return settings;
        }
    }
}
