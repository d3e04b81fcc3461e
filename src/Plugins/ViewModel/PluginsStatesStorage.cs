/*
 * Storage mapping plugin names to saved connection flags.
 */
using BelsaTra.Utils;

namespace CytaRo.Plugins.ViewModel
{
    public class PluginsStatesStorage : DictionaryStorage<string, bool> { }
}
