using System.Windows;
using ManagedConfig;


namespace CytaRo
{
	//
	// helper class for designer:

	public class AboutDesignData
	{
		public string AboutTitle { get { return "About Tormera"; } }

		public string FullProductName { get { return "Tormera 2016"; } }
		public string CopyrightYear { get { return "Copyright (c) 2004-2016"; } }
		public string CopyrightCompany { get { return "Tormera AG"; } }
		public string CopyrightLocation { get { return "Sampletown, Country"; } }

		/// <summary>
		/// Newline characters split this block into separate displayed rows.
		/// </summary>
		public string BlockData
		{ get { return "Tormera one version 2020.0.158400.0, built 19.03.2020\nStreaming service 2.0.100.0\nTormera server 1.1.33.1, served from server1.vendor.example"; } }

		public System.Uri HomeURL
		{ get { return new System.Uri("http://www.vendor.example"); } }

		public string HomeURLText
		{ get { return "http://www.vendor.example"; } }

		public System.Uri ReleaseNotesURL
		{ get { return new System.Uri("http://www.vendor.example"); } }
	}
}
