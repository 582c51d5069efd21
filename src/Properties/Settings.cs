namespace F4_PRO.Properties
{
    internal sealed partial class Settings
    {
        // Mono's settings provider saves a setting that still holds its default as an empty value; writing each default back before a save keeps it.
        public Settings()
        {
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
