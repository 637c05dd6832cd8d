/*
 * Defines a configuration section with a string defaultProvider attribute and a providers
 * collection. Both are read through the ConfigurationSection indexer, keyed by
 * ConfigurationProperty objects built in the constructor.
 */
using System.Configuration;


namespace Renritia.DataLink
{
	public class ControllerManagerSectionHandler : ConfigurationSection
	{
		private ConfigurationProperty defaultProvider;
		private ConfigurationProperty providers;

		public ControllerManagerSectionHandler()
		{
			// define a <providers> element in section.
			defaultProvider = new ConfigurationProperty("defaultProvider", typeof(string), null);
			providers = new ConfigurationProperty("providers", typeof(ProviderSettingsCollection), null);
		}

		[ConfigurationPropertyAttribute("defaultProvider")]
		public string DefaultProvider
		{
			get { return (string)base[defaultProvider]; }
			set { base[defaultProvider] = value; }
		}

		[ConfigurationPropertyAttribute("providers")]
		public ProviderSettingsCollection Providers
		{
			// Has no setter, unlike DefaultProvider.
			get { return (ProviderSettingsCollection)base[providers]; }
		}
	}
}
