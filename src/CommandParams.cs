/*
 * Bundles an event's sender and arguments into one object that can be passed on as a single value.
 */
using System;

namespace CytaRo
{
    public class CommandParams
    {
        public CommandParams(object sender, EventArgs e)
        {
            this.sender = sender;
            this.e = e;
        }

        public object sender { get; set; }
        public EventArgs e { get; set; }
    }
}
