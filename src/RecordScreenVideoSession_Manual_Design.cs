/*
 * Manual variant of the design session: passes false for autoDetectVideo to the shared
 * constructor.
 */
using Capture;


namespace CytaRo

{
    class RecordScreenVideoSession_Manual_Design : RecordScreenVideoSession_Design
    {
        public RecordScreenVideoSession_Manual_Design()
            : base(false)
        {
           
        }                
    }

}
