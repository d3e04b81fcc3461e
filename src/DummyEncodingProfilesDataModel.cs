/*
 * Gives designers a model whose two selected-profile properties return fixed sample text, so bound
 * views show something without loading any profiles. Every action override throws
 * NotImplementedException, so this type serves display only. A window handed it through
 * setDataModel would throw on save, delete, rename, edit or select.
 */
using System;

using BelsaTra.ManagedInterfaces.Tormera;
using BelsaTra.Utils;
using TormeraComponents;
using TormeraComponentsInterfaces;
using EncodingProfiles;
using BelsaTra.MvvmUtils;

namespace CytaRo
{
    /// <summary>
    /// Derived to allow design time support
    /// </summary>
    public class DummyEncodingProfilesDataModel : EncodingProfilesDataModel
    {
        /// <summary>
        /// Fixed text regardless of any state, so a designer always shows this audio selection.
        /// </summary>
        public override String SelectedAudioProfile
        {
            get
            {
                return "MP3, keep original quality";
            }
        }

        /// <summary>
        /// Fixed video selection text, returned on every read.
        /// </summary>
        public override String SelectedVideoProfile
        {
            get
            {
                return "WMV - highest quality WMV7";
            }
        }

        public override void createNewCustomProfile(bool audio, string sourceProfile)
        {
            throw new NotImplementedException();
        }

        public override void deleteProfile(bool audio, string profileName)
        {
            throw new NotImplementedException();
        }

        public override void deleteUserDefinedMetaProfile(EncodingProfiles.IMetaProfile profile)
        {
            throw new NotImplementedException();
        }

        public override void editProfile(bool audio, string profileName)
        {
            throw new NotImplementedException();
        }

        public override void promptUserToSaveCurrentTempMetaProfileIfNeeded()
        {
            throw new NotImplementedException();
        }

        public override void renameUserDefinedMetaProfile(EncodingProfiles.IMetaProfile profile)
        {
            throw new NotImplementedException();
        }

        public override void saveCurrentTempMetaProfile(bool deleteTempProfileAnyway)
        {
            throw new NotImplementedException();
        }

        public override void selectProfile(bool audio, EncodingProfiles.IProfile profile)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Protected, so it is reached only from within the class hierarchy; like the public
        /// actions, it throws.
        /// </summary>
        protected override void selectMetaProfile(IMetaProfile profile)
        {
            throw new NotImplementedException();
        }
    }
}
