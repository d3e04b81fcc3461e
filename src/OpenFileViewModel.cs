/*
 * Carries an open-file dialog's inputs, the initial folder and filter, and its results, the chosen
 * file names and a success flag that starts false.
 */
using System.Collections.Generic;

namespace CytaRo
{
    using ManagedInterfaces;

    public class OpenFileViewModel
    {
        public string InitialDirectory { get; set; }

        public string Filter { get; private set; }

        public List<string> FileNames { get; set; }

        public bool IsSuccessfull { get; set; }

        public OpenFileViewModel(string initialDirectory, string filter)
        {
            this.InitialDirectory = initialDirectory;
            this.Filter = filter;
            this.IsSuccessfull = false;
        }
    }
}
