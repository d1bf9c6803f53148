namespace PointCloudForm.Properties {
    
    /// <summary>
    /// Mono scrive vuote nel file le impostazioni mai cambiate, che poi si rileggono vuote (lo
    /// strato delle curve di livello, le equidistanze, ...): prima di salvare ciascuna e'
    /// riassegnata al suo valore.
    /// </summary>
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += (sender, e) => {
                foreach (global::System.Configuration.SettingsProperty p in this.Properties) {
                    this[p.Name] = this[p.Name];
                }
            };
        }
    }
}
