/*
 * Holds a list of callbacks and runs each one when any plugin changes state. Adding, removing and
 * notifying all take the same lock.
 */
using System;
using System.Collections.Generic;

namespace CytaRo.Plugins.ViewModel
{
    public class PluginsStateNotifier
    {
        private object lockObject = new object();

        public List<Action> listeners = new List<Action>();

        public PluginsStateNotifier() { }

        public void NotifySomePluginChangedState()
        {
            lock(lockObject)
            {
                foreach (var action in listeners)
                {
                    // Null entries are skipped. A callback added twice runs twice, and
                    // RemoveListener drops one occurrence per call.
                    action?.Invoke();
                }
            }
        }

        public void AddListener(Action action)
        {
            lock(lockObject)
            {
                listeners.Add(action);
            }
        }


        public void RemoveListener(Action action)
        {
            lock(lockObject)
            {
                listeners.Remove(action);
            }
        }
    }
}
