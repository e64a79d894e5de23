using System.Configuration;

namespace FilePageNavigator.Properties {

    internal sealed partial class Settings {

        /// <summary>
        /// Under Mono, Save writes a setting that still holds its default, never assigned in this
        /// run, as an empty value, which the next start reads back. Each setting is given its own
        /// value before the save, so its real value is written.
        /// </summary>
        public Settings() {
            SettingsSaving += (s, e) => {
                foreach (SettingsProperty property in Properties)
                    this[property.Name] = this[property.Name];
            };
        }
    }
}
