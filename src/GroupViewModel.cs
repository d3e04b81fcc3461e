/*
 * Wraps a group for binding, exposing its description, categories and profiles, and collapsing it
 * when it has neither categories nor profiles. The expanded state is kept in a dictionary keyed by
 * group description, which the caller supplies and can share across view models. A new view model
 * for a known description starts with the stored state, and an unknown description is added as
 * expanded. Each change to IsExpanded is written back to the dictionary before change notification
 * is raised.
 */
using System;
using System.Windows;
using ManagedInterfaces;
using System.Collections.Generic;
using EncodingProfiles;
using BelsaTra;

namespace CytaRo
{
    public class GroupViewModel : BindableObject, IDisposable
    {
        private IGroup group;
        private bool isExpanded = true;
        private Dictionary<string, bool> stateOfGroups;

        public GroupViewModel(IGroup group, Dictionary<string, bool> stateOfGroups)
        {
            this.group = group;
            this.stateOfGroups = stateOfGroups;
            SetInitialIsExpandedStatus();
        }

        private void SetInitialIsExpandedStatus()
        {
            // Groups with equal descriptions share one entry, so they read and overwrite the same
            // stored state.
            if (stateOfGroups.ContainsKey(group.Description)) IsExpanded = stateOfGroups[group.Description];
            else
            {
                stateOfGroups.Add(group.Description, true);
                IsExpanded = true;
            }
        }

        private void UpdateStateOfGroups()
        {
            stateOfGroups[group.Description] = isExpanded;
        }

        public string Description
        {
            get { return group.Description; }
        }

        public IList<ICategory> Categories
        {
            get { return group.Categories; }
        }

        public IList<IProfile> Profiles
        {
            get { return group.Profiles; }
        }

        public Visibility Visibility
        {
            get
            {
                if (group.Categories.Count.Equals(0) && group.Profiles.Count.Equals(0)) return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        public bool IsExpanded { get { return isExpanded; }
            set
            {
                // Only a real change writes back and notifies, so assigning the current value
                // again raises no notification.
                if (!isExpanded.Equals(value))
                {
                    isExpanded = value;
                    UpdateStateOfGroups();
                    Notify(() => IsExpanded);
                }
            }
        }

        public void Dispose()
        {
            // Only the references are dropped; the caller's dictionary keeps its entries. Any
            // property read after this fails on the null group.
            group = null;
            stateOfGroups = null;
        }
    }
}
