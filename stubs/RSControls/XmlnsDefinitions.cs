// Stand-in for the product's RSControls library: only the members that this program uses.

[assembly: System.Windows.Markup.XmlnsDefinition("http://tormera.com/rs/wpfcontrols", "BelsaTra.RSControls")]
