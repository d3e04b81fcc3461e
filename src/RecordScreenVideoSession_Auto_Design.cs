/*
 * Auto-detecting variant of the design session: passes true to the shared constructor.
 */
using Capture;

namespace CytaRo
{
    class RecordScreenVideoSession_Auto_Design : RecordScreenVideoSession_Design
    {
        public RecordScreenVideoSession_Auto_Design() : base(true)
        {
            
        }
    }
}
