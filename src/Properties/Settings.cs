namespace F4_PRO.Properties
{
    internal sealed partial class Settings
    {
        // Mono's settings provider loads every setting as empty text when one is written before any is read, and saves a
        // setting that still holds its default as empty text: read them all before a write, and write each default back before a save.
        public Settings()
        {
            this.SettingChanging += (sender, e) =>
            {
                foreach (System.Configuration.SettingsProperty property in this.Properties)
                {
                    object value = this[property.Name];
                }
            };
            this.SettingsSaving += (sender, e) =>
            {
                foreach (System.Configuration.SettingsPropertyValue value in this.PropertyValues)
                {
                    if (value.UsingDefaultValue)
                    {
                        value.PropertyValue = value.PropertyValue;
                    }
                }
            };
        }
    }
}
